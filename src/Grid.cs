/*
 * Represents one cell of the path-finding map: its indices, world center and corners, search
 * bookkeeping, and the zone objects currently blocking it. Blockers live in a growable array with
 * a separate count, and every query scans only the first m_iBlockZoneObjCount slots.
 * AddBlockZoneObject and RemoveBlockZoneObject keep m_bIsBlocked true while that count is above
 * zero.
 */
using UnityEngine;


public class Grid
{
	public int m_iXIndex;
	public int m_iYIndex;
	public int fv;
	public int hv;
	public int gv;
	public int opFlag;
	public Grid parent;
	public bool m_bIsBlocked=false;
	public int m_iBlockZoneObjCount=0;
	/// <summary>
	/// Slots past m_iBlockZoneObjCount may still hold old references; the array grows by 4 when
	/// full, e.g. a fifth blocker copies four entries into a new 8-slot array.
	/// </summary>
	public ZoneObject[] mBlockZoneObjArray=new ZoneObject[ 4 ];
	public int onObjListTableSize=4;

	public Vector3 mWorldCenterPosition;                            // grid的中心点位置
	public Vector3 mWorldLeftUpPosition;                            // grid的左上点位置
	public Vector3 mWorldRightDownPosition;                         // grid的右下点位置

	public bool m_bIsBattleAreaGrid = false;

	public bool m_bIsBlockAreaGrid2 = false;

	public Grid()
	{
	}

	public Grid(int index_x, int index_y)
	{
		m_iXIndex = index_x;
		m_iYIndex = index_y;
	}

	public void OnDestroy()
	{
		parent = null;
		mBlockZoneObjArray[0] = null;
		mBlockZoneObjArray[1] = null;
		mBlockZoneObjArray[2] = null;
		mBlockZoneObjArray[3] = null;
	}

	public Grid Clone()
	{
		// MemberwiseClone is shallow, so the clone shares mBlockZoneObjArray and parent with this
		// grid until either one reallocates its array.
		return this.MemberwiseClone() as Grid;
	}

	/// <summary>
	/// Duplicates are not stored again, but m_bIsBlockAreaGrid2 is overwritten by every call, so it
	/// reflects the latest caller's battle2Block.
	/// </summary>
	public void AddBlockZoneObject( ZoneObject zo, bool battle2Block= false )
	{
		//条件1:
		bool isNotIn = true;
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			if ( zo == mBlockZoneObjArray[ i ] ){
				isNotIn = false;
				break;
			}
		}
		if ( isNotIn ){
			if ( m_iBlockZoneObjCount >= onObjListTableSize ){
				onObjListTableSize += 4;
				ZoneObject[] tmp = new ZoneObject[ onObjListTableSize ];
				for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
					tmp[ i ] = mBlockZoneObjArray[ i ];
				}
				mBlockZoneObjArray = tmp;
			}
			mBlockZoneObjArray[ m_iBlockZoneObjCount ] = zo;
			m_iBlockZoneObjCount++;
		}

		//条件2
		if ( m_iBlockZoneObjCount > 0 ){
			m_bIsBlockAreaGrid2 = battle2Block;
			m_bIsBlocked = true;
		}
	}

	public void RemoveBlockZoneObject( ZoneObject zo )
	{
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			if ( zo == mBlockZoneObjArray[ i ] ){
				--m_iBlockZoneObjCount;
				// Swap-remove: the last used slot fills the freed one, so blocker order is not
				// preserved; an absent object leaves the list unchanged.
				mBlockZoneObjArray[ i ] = mBlockZoneObjArray[ m_iBlockZoneObjCount ];
				break;
			}
		}

		if ( m_iBlockZoneObjCount < 1 ){
			m_bIsBlocked = false;
			m_bIsBlockAreaGrid2 = false;
		}
	}

	public bool IsBlockedByStaticZoneObject()
	{
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			if ( mBlockZoneObjArray[ i ].m_bIsCreature == false ){
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 获取阻挡该格子的体积较大的ZoneObject
	/// 体积较大的会阻挡寻路,体积小一些的算不到阻挡
	/// </summary>
	/// <returns>The bigest block zone object.</returns>
	public ZoneObject GetBigestBlockZoneObject()
	{
		// Static blockers rank by mBlockedGridList.Count and any creature counts as 9; ties keep
		// the earlier entry. Example: statics of 6 and 12 grids plus a creature return the 12-grid
		// object, while a creature alone outranks a 6-grid static.
		int maxBlockedGirdCount = 0;
		ZoneObject result = null;

		//先逐个查找静态阻挡类
		ZoneObject zo;
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			zo = mBlockZoneObjArray[ i ];
			if ( !zo.m_bIsCreature )
			{
				if ( zo.mBlockedGridList.Count > maxBlockedGirdCount )
				{
					maxBlockedGirdCount = zo.mBlockedGridList.Count;
					result = zo;
				}
			}else if ( maxBlockedGirdCount < 9 )
			{
				maxBlockedGirdCount = 9;
				result = zo;
			}
		}

		return result;
	}

	public bool IsBlockedByZoneObject(ZoneObject zo)
	{
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			if ( zo == mBlockZoneObjArray[ i ] ){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True as soon as any blocker other than ignorer is found; false for an empty list.
	/// </summary>
	public bool IsBlockedWithIngoreZoneObject(ZoneObject ignorer)
	{
		for ( int i = 0; i < m_iBlockZoneObjCount; i++ ){
			if ( ignorer == mBlockZoneObjArray[ i ] ){
				continue;
			}
			return true;
		}
		return false;
	}
}
