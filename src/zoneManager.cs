/*
 * Splits the terrain under the mainMap object into square zones of side SCENEZONE_RANGESIZE_MAX
 * and tracks which zone each ZoneObject sits in. InitTerrainZone runs before placement: it
 * registers the children of Obstacles as static blocking objects, builds mZoneList column by
 * column, then files every known object. AddZoneObjToZone and RemoveZoneObjFromZone keep a zone's
 * list and the object's mZone in step, and the recycle list holds objects taken out of their
 * zones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZoneManager :MonoBehaviour
{
	public static readonly float MAPFRAME;
	public static readonly float SCENEZONE_RANGESIZE_MAX = 10f;
	public static readonly int APPLYRBCHECK_NUM = 1;
	public static readonly int APPLYRBUPDATECHECK_NUM = 5;

	public delegate void funcByDeleteZoneObject( ZoneObject zo );

	private static ZoneManager _instance;
	/// <summary>
	/// Looks up ZoneManager on mainMap; if there is none it is added there, the path-finding and
	/// effects singletons are read, and the terrain zones are built.
	/// </summary>
	public static ZoneManager Instance
	{
		get
		{
			if ( !_instance )
			{
				GameObject go = GameObject.Find( "mainMap" );
				if ( go )
				{
					ZoneManager._instance = go.GetComponent<ZoneManager>();
				}

				if ( !_instance )
				{
					ZoneManager._instance = go.gameObject.AddComponent<ZoneManager>();

					AIGridPathFind pathFind = AIGridPathFind.Instance;
					_instance.InitTerrainZone();
					FxManager fxMgr = FxManager.Instance;
				}

			}

			return ZoneManager._instance;
		}

		private set
		{
			ZoneManager._instance = value;
		}
	}

	private GameObject _terrainObject;
	public GameObject TerrainObject
	{
		get
		{
			return this._terrainObject;
		}

		private set
		{
			this._terrainObject = value;
		}
	}

	private int mZoneSizeX;
	private int mZoneSizeZ;
	public int createInstCount;

	public Vector2 m_v2TerrainRangeX;
	public Vector2 m_v2TerrainRangeZ;

	private List<ZoneObject> mZoneRBObjList = new List<ZoneObject>( 0 );
	public List<ZoneObject> zoneRBObjList
	{
		get
		{
			return this.mZoneRBObjList;
		}
	}
	private List<ZoneObject> mRecycleObjList = new List<ZoneObject>( 0 );
	public List<ZoneObject> recycleObjList
	{
		get
		{
			return this.mRecycleObjList;
		}
	}

	public  List<ZoneObject> mZoneObjectList = new List<ZoneObject>( 0 );
	public  List<Zone> mZoneList = new List<Zone>( 0 );

	public void InitTerrainZone()
	{
		if ( TerrainObject )
		{
			return;
		}

		// The terrain is the manager's own GameObject, and its local scale gives the map size in x
		// and z.
		this.TerrainObject = _instance.gameObject;

		this.m_v2TerrainRangeX.x = MAPFRAME;
		this.m_v2TerrainRangeX.y = TerrainObject.transform.localScale.x - MAPFRAME;
		this.m_v2TerrainRangeZ.x = MAPFRAME;
		this.m_v2TerrainRangeZ.y = TerrainObject.transform.localScale.z - MAPFRAME;

		GameObject rootObject = GameObject.Find( "Obstacles" );
		if ( rootObject != null )
		{
			int childCount = rootObject.transform.childCount;
			for ( int i = 0; i < childCount; i++ )
			{
				GameObject prefab = rootObject.transform.GetChild( i ).gameObject;
				ZoneObject zo = new ZoneObject();
				zo.mGameObject = prefab;
				zo.mType = ZoneObjectType.Obstacle;
				// Radius is half the collider's x size; the cast requires the collider on lbi to
				// be a BoxCollider.
				zo.m_fRadius = ( ( BoxCollider ) zo.Collider ).size.x / 2.0f;
				this.mZoneObjectList.Add( zo );
				AIGridPathFind.Instance.SetGridBlockByStaticZoneObj( zo, true );
			}
		}

		// Zone counts round up: a scale of 25 by 35 gives 3 by 4, so 12 zones.
		this.mZoneSizeX = Mathf.CeilToInt( TerrainObject.transform.localScale.x / ZoneManager.SCENEZONE_RANGESIZE_MAX );
		this.mZoneSizeZ = Mathf.CeilToInt( TerrainObject.transform.localScale.z / ZoneManager.SCENEZONE_RANGESIZE_MAX );

		Vector3 vec3Terrain = TerrainObject.transform.position;


		float maxX = vec3Terrain.x;
		float maxZ = vec3Terrain.z;
		int index = 0;
		for ( int x = 0; x < this.mZoneSizeX; x++ )
		{
			float minX = maxX;
			// The last zone in a column is cut at the scale, so a scale of 25 from a start of 0
			// yields x ranges 0 to 10, 10 to 20 and 20 to 25.
			maxX = Mathf.Min( maxX + ZoneManager.SCENEZONE_RANGESIZE_MAX, TerrainObject.transform.localScale.x );

			for ( int z = 0; z < this.mZoneSizeZ; z++ )
			{
				float minZ = maxZ;
				maxZ = Mathf.Min( maxZ + ZoneManager.SCENEZONE_RANGESIZE_MAX, TerrainObject.transform.localScale.z );

				Zone zone = new Zone();
				zone.m_iZoneID = index;
				zone.m_v2RangeInX.x = minX;
				zone.m_v2RangeInX.y = maxX;
				zone.m_v2RangeInZ.x = minZ;
				zone.m_v2RangeInZ.y = maxZ;
				this.mZoneList.Add( zone );

				index++;
			}

			// Resets z for the next column, which makes a zone's index x * mZoneSizeZ + z, the
			// formula AddZoneObjToZone relies on.
			maxZ = vec3Terrain.z;
		}

		ZoneObject zo_temp = null;
		for ( int i = 0; i < this.mZoneObjectList.Count; i++ )
		{
			zo_temp = this.mZoneObjectList[ i ];
			this.AddZoneObjToZone( zo_temp, true );
		}
	}

	void Awake()
	{
		this.createInstCount = 0;
	}

	public void addZoneObjectToRecycleList( ZoneObject _obj )
	{
		// Takes the object out of its zone first; adding the same object twice is ignored by the
		// scan below.
		this.RemoveZoneObjFromZone( _obj );

		{
			ZoneObject zonObj;
			for ( int i = 0; i < this.recycleObjList.Count; i++ )
			{
				zonObj = this.recycleObjList[ i ];

				if ( zonObj == _obj )
				{
					return;
				}
			}
		}


		this.recycleObjList.Add( _obj );
	}

	public void removeZoneOjbectFromRcList( ZoneObject _obj )
	{
		// Clears the group number as the object leaves the recycle list.
		_obj.m_iGroupNumber = 0;
		this.recycleObjList.Remove( _obj );
	}

	public void AddZoneObjToZone( ZoneObject _obj, bool mustUpdate )
	{
		if ( _obj == null )
		{
			return;
		}
		if ( TerrainObject == null )
		{
			InitTerrainZone();
		}
		Vector3 roleVec3 = _obj.mGameObject.transform.position;

		// Positions below MAPFRAME are raised to it and indices past the last zone are clamped, so
		// an object beyond the terrain lands in an edge zone.
		Vector2 roleVec2 = new Vector2( Mathf.Max( roleVec3.x, MAPFRAME ), Mathf.Max( roleVec3.z, MAPFRAME ) );
		int xIndex = Mathf.FloorToInt( roleVec2.x / ZoneManager.SCENEZONE_RANGESIZE_MAX );
		int zIndex = Mathf.FloorToInt( roleVec2.y / ZoneManager.SCENEZONE_RANGESIZE_MAX );

		if ( xIndex >= this.mZoneSizeX )
		{
			xIndex = this.mZoneSizeX - 1;
		}
		if ( zIndex >= this.mZoneSizeZ )
		{
			zIndex = this.mZoneSizeZ - 1;
		}

		// An unchanged zone skips the work unless mustUpdate is set; a new object's indices start
		// at 0, so one placed in zone 0,0 needs mustUpdate to be filed.
		if ( xIndex == _obj.m_iZoneXIndex
			 && zIndex == _obj.m_iZoneZIndex
			 && !mustUpdate )
		{
			return;
		}

		this.RemoveZoneObjFromZone( _obj );

		// With 4 zones in z, a position of (23, 7) gives xIndex 2, zIndex 0 and k 8.
		int k = xIndex * this.mZoneSizeZ + zIndex;
		Zone zone = this.mZoneList[ k ];
		zone.mZoneObjectList.Add( _obj );
		_obj.mZone = zone;

		_obj.m_iZoneXIndex = xIndex;
		_obj.m_iZoneZIndex = zIndex;
	}

	public void RemoveZoneObjFromZone( ZoneObject _obj )
	{
		// Objects that are in no zone are left untouched.
		if ( _obj.mZone == null )
		{
			return;
		}

		_obj.mZone.mZoneObjectList.Remove( _obj );
		_obj.mZone = null;
	}
}
