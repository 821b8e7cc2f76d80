/*
 * Wraps a scene GameObject so ZoneManager can file it into a terrain zone and the path-finding
 * grid can count it as blocking. Lbi, Collider and BoxCollider lazily find or create a child named
 * lbi and a collider on it. AddZoneObject hands the object to the manager, while AddBlockedGrids
 * and RemoveBlockedGrids keep mBlockedGridList matched to the grids that hold it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZoneObject
{
	public GameObject mGameObject;
	public MovableEntity mRole;
	public Fx mFx;
	public ZoneManager mZoneMgr;
	public ZoneObjectType mType;
	public float m_fRadius;
	public Zone mZone;
	public int m_iZoneXIndex;
	public int m_iZoneZIndex;
	/// <summary>
	/// Grids this object currently blocks, so RemoveBlockedGrids can undo exactly what
	/// AddBlockedGrids did.
	/// </summary>
	public List<Grid> mBlockedGridList = new List<Grid>(0);
	public int m_iBlockedGridsXIndexMin = -1;
	public int m_iBlockedGridsZIndexMin = -1;
	public int m_iBlockedGridsXIndexMax = -1;
	public int m_iBlockedGridsZIndexMax = -1;
	public int m_iGroupNumber;
	public bool m_bIsAlive = false;
	public bool m_bIsCreature = false;

	private BoxCollider _boxCollider;
	public BoxCollider BoxCollider
	{
		get
		{
			if ( !this.Collider )
			{
				this.Collider = this.Lbi.GetComponent<Collider>();
				this.BoxCollider = this.Collider.GetComponent<BoxCollider>();
			}

			if ( !this.Collider )
			{
				this.Collider = this.Lbi.AddComponent<BoxCollider>();
				this.BoxCollider = this.Collider.GetComponent<BoxCollider>();
			}

			return this._boxCollider;
		}

		private set
		{
			this._boxCollider = value;
		}
	}
	
	private Collider _collider;
	/// <summary>
	/// Caches the collider on Lbi, adding a BoxCollider when Lbi has none; when that collider is a
	/// box, BoxCollider is cached from the same GameObject.
	/// </summary>
	public Collider Collider
	{
		get
		{
			if ( !this._collider )
			{
				this._collider = this.Lbi.GetComponent<Collider>();
				if ( this._collider )
				{
					this.BoxCollider = this._collider.GetComponent<BoxCollider>();
				}
			}

			if ( !this._collider )
			{
				this._collider = this.Lbi.AddComponent<BoxCollider>();
				this.BoxCollider = this._collider.GetComponent<BoxCollider>();
			}

			return this._collider;
		}

		private set
		{
			this._collider = value;
		}
	}
	
	public GameObject _lbi;
	/// <summary>
	/// Finds the child named lbi under mGameObject, or creates an empty one at its local origin;
	/// mGameObject must be set before the first read.
	/// </summary>
	public GameObject Lbi
	{
		get
		{
			if ( !this._lbi )
			{
				Transform temp = this.mGameObject.transform.Find( "lbi" );
				if ( temp )
				{
					this._lbi = temp.gameObject;
				}
			}

			if ( !this._lbi )
			{
				this._lbi = new GameObject();
				this._lbi.name = "lbi";
				this._lbi.transform.parent = this.mGameObject.transform;
				this._lbi.transform.localPosition = Vector3.zero;
			}

			return this._lbi;
		}

		private set
		{
			this._lbi = value;
		}
	}

	public void Destroy()
	{
		this.mGameObject = null;
		this.mRole = null;
		this.mFx = null;
		this.Collider = null;
		this.Lbi = null;
		this.BoxCollider = null;
		this.mZone = null;
		this.mZoneMgr = null;
		this.mBlockedGridList.Clear();
	}

	/// <summary>
	/// Looks up the ZoneManager on the object named mainMap when none is set, then lets it place
	/// this object in a zone.
	/// </summary>
	public void AddZoneObject( bool mustUpdate )
	{
		if( !this.mZoneMgr )
		{
			GameObject temp = GameObject.Find( "mainMap" );
			this.mZoneMgr = temp.GetComponent<ZoneManager>();
		}
		mZoneMgr.AddZoneObjToZone( this, mustUpdate );
	}

	public void AddBlockedGrids( Grid centerGrid )
	{
		// Releases the previous footprint first, so moving the centre leaves no stale blocks
		// behind.
		this.RemoveBlockedGrids();

		// The enum value serves as the half-width of the blocked square: a value of 1 covers the 3
		// by 3 block of 9 grids around centerGrid, and cells off the map are skipped.
		int xyRange = ( int ) mType;

		for ( int i = -xyRange; i <= xyRange; i++ )
		{
			for ( int j = -xyRange; j <= xyRange; j++ )
			{
				int indexX = centerGrid.m_iXIndex + i;
				int indexY = centerGrid.m_iYIndex + j;

				if ( indexX > -1
					 && indexX < AIGridPathFind.Instance.mMapWd
					 && indexY > -1
					 && indexY < AIGridPathFind.Instance.mMapHt )
				{
					AIGridPathFind.Instance.grids[ indexX, indexY ].AddBlockZoneObject( this, false );
					this.mBlockedGridList.Add( AIGridPathFind.Instance.grids[ indexX, indexY ] );
				}
			}
		}
	}

	public void RemoveBlockedGrids()
	{
		for ( int i = 0; i < this.mBlockedGridList.Count; i++ )
		{
			Grid grid = this.mBlockedGridList[ i ];
			grid.RemoveBlockZoneObject( this );
		}

		this.mBlockedGridList.Clear();
	}
}
