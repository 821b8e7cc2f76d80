/*
 * Lays a uniform square grid over the host terrain object, opens the cells that fall inside a
 * four-point walkable quad, and runs A* path searches over that grid for zone objects. Moving
 * objects reserve a square of side 2*mType+1 around an anchor cell. Static objects reserve the
 * cells whose centers lie inside their box collider. Path requests either run at once through
 * ApplySearchRoad or are queued and drained a few at a time by DoUpdate, and both routes end in
 * StartFind. StartFind reuses the shared open and closed lists and the cost fields stored on each
 * grid, so searches must run one after another. Placement, range and line checks all read the same
 * per-cell blocked and battle-area flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// MonoBehaviour that owns the grid and the search state. The Instance property hands out one
/// shared instance.
/// </summary>
public class AIGridPathFind : MonoBehaviour
{
    /// <summary>
    /// Base number of queued searches handled per DoUpdate batch. DoUpdate adds one more for every
    /// 15 queued requests, so 31 queued gives 1 + 2 = 3.
    /// </summary>
    public static readonly int UPDATE_SEARCH_NUM = 1;
    /// <summary>
    /// Singleton backing field. Awake sets it only when it is unset, and destroySelf clears it.
    /// </summary>
    public static AIGridPathFind _instance;
    /// <summary>
    /// gridSize starts from this value, and TransWorldPositionToGridIndex divides by gridSize, so
    /// changing it changes every index.
    /// </summary>
    public static readonly float GRIDSIZE = 1.0f * 0.3f;      // 格子大小
    public static readonly float HALFGRIDSIZE = GRIDSIZE * 0.5f;      // 半 格子大小
    public static readonly float GRID9TAG = 0.530331f;  // 9块测试格的大小
    /// <summary>
    /// Margin removed from each side of the terrain before gridding. InitAStarData copies it from
    /// ZoneManager.MAPFRAME.
    /// </summary>
    private float mapFrame;

    public float gridSize = GRIDSIZE;                  // 每个格子的尺寸
    public int mMapWd;                               // 地图宽的格子数
    public int mMapHt;                               // 地图高的格子数


    /// <summary>
    /// Start and end indices of the search in progress. FindNextGrid compares against mEX/mEY to
    /// detect the goal and to compute h.
    /// </summary>
    private int mSX;  // 起点
    private int mSY;
    private int mEX;   // 终点
    private int mEY;

    /// <summary>
    /// Indexed as [x, z]. A grid's m_iYIndex holds the world z axis, not height.
    /// </summary>
    public Grid[,] grids;
    /// <summary>
    /// Sentinel with indices -1 that GetGrid returns for negative coordinates.
    /// </summary>
    private Grid mNoGrid = new Grid();
    private GameObject _terrain;
    /// <summary>
    /// Binary min-heap on fv, maintained only by OpenListAdd and myOpenListRemove.
    /// </summary>
    private List<Grid> _openList = new List<Grid>(0);
    /// <summary>
    /// Cells expanded by the last search. They are kept so the next StartFind can reset their
    /// opFlag.
    /// </summary>
    private List<Grid> _closeList = new List<Grid>(0);
    private bool[] mTemp9Flag = new bool[8];
    /// <summary>
    /// Set by FindNextGrid when the search stops on a cell owned by the destination object.
    /// StartFind then starts the path at that cell's parent, so the route ends beside the object
    /// instead of on it.
    /// </summary>
    private bool mBackToPrevGrid = false;
    /// <summary>
    /// First-in, first-out queue of deferred requests. DoUpdate always takes from index 0.
    /// </summary>
    private List<SearchApply> searchList = new List<SearchApply>(0);
    /// <summary>
    /// DoUpdate adds frame time to mSearchAge and runs a batch once the total passes this 0.02 s
    /// interval.
    /// </summary>
    private float mSearchTime = 0.02f;
    private float mSearchAge = 0f;
    private LineRenderer _lineRenderer;

    public AIGridPathFind()
    { }

    public static AIGridPathFind Instance
    {
        // Lazily finds a GameObject named "mainMap", or creates one, and adds this component.
        // AddComponent runs Awake right away, and Awake builds the grid from that object's
        // transform.
        get
        {
            if (!_instance)
            {
                GameObject _GO = GameObject.Find("mainMap");
                if (_GO == null)
                {
                    _GO = new GameObject("mainMap");
                }
                _instance = _GO.AddComponent<AIGridPathFind>();
            }
            return _instance;
        }
    }


    /// <summary>
    /// Corners of the walkable quad. Awake reads them and lifts them to y = 10. They serve the
    /// InRect test and the debug outline.
    /// </summary>
    public Vector3 mLeftDown = Vector3.zero;
    public Vector3 mRightDown = Vector3.zero;
    public Vector3 mRightUp = Vector3.zero;
    public Vector3 mLeftUp = Vector3.zero;

    void InitAStarData()
    {
        // Worked example with assumed numbers: scale.x 10.1 and mapFrame 0.5 give (10.1 - 1) / 0.3
        // = 30.33, which CeilToInt turns into 31 columns. The last column therefore reaches past
        // the trimmed edge.
        mapFrame = ZoneManager.MAPFRAME;
        mNoGrid.m_iXIndex = -1;
        mNoGrid.m_iYIndex = -1;
        // The origin is the terrain's transform position shifted inward by mapFrame on x and z,
        // with y forced to 0. That makes every cell center lie at y = 0.
        Vector3 _leftUp = _terrain.transform.position;
        _leftUp.y = 0;
        _leftUp.x += mapFrame;
        _leftUp.z += mapFrame;
        mMapWd = Mathf.CeilToInt((_terrain.transform.localScale.x - mapFrame * 2) / gridSize);// 计算宽、高方向上可以的格子数量
        mMapHt = Mathf.CeilToInt((_terrain.transform.localScale.z - mapFrame * 2) / gridSize);
        grids = new Grid[mMapWd, mMapHt];

        for (int i = 0; i < mMapWd; ++i)
        {
            for (int j = 0; j < mMapHt; ++j)
            {
                grids[i, j] = new Grid();
                grids[i, j].m_iXIndex = i;
                grids[i, j].m_iYIndex = j;
                // Cell (i, j) spans origin + i*gridSize to origin + (i+1)*gridSize on each axis.
                grids[i, j].mWorldLeftUpPosition = _leftUp;
                grids[i, j].mWorldLeftUpPosition.x += i * gridSize;
                grids[i, j].mWorldLeftUpPosition.z += j * gridSize;
                grids[i, j].mWorldRightDownPosition = _leftUp;
                grids[i, j].mWorldRightDownPosition.x += (i + 1) * gridSize;
                grids[i, j].mWorldRightDownPosition.z += (j + 1) * gridSize;
                // Midpoint of the two corners. With gridSize 0.3 and origin x 0, cell i = 2 spans
                // 0.6 to 0.9, so its center is 0.75.
                grids[i, j].mWorldCenterPosition = Vector3.Lerp(grids[i, j].mWorldLeftUpPosition, grids[i, j].mWorldRightDownPosition, 0.5f);
            }
        }
    }

    public void destroySelf()
    {
        // Releases every grid, empties the lists and clears the singleton. Methods that index
        // grids or touch the lists cannot be used on this instance afterward.
        for (int i = 0; i < mMapWd; ++i)
        {
            for (int j = 0; j < mMapHt; ++j)
            {
                grids[i, j].OnDestroy();
                grids[i, j] = null;
            }
        }
        grids = null;
        mNoGrid.OnDestroy();
        _openList.Clear();
        _closeList.Clear();
        _openList = null;
        _closeList = null;
        _terrain = null;
        _instance = null;
    }

    // 通过格子X,Y索引获取格子
    public Grid GetGrid(int x, int y)
    {
        // Only negative indices map to the sentinel. Indices at or beyond mMapWd or mMapHt go
        // straight to the array, which throws IndexOutOfRangeException.
        if (x < 0 || y < 0)
        {
            return mNoGrid;
        }
        return grids[x, y];
    }

    // 搜索离目标格子比较近的空白格子
    public Grid SearchNearestArea(ZoneObject tgZo, ZoneObject selfZo)
    {
        // Searches square rings around the target's anchor cell for the nearest spot where selfZo
        // fits. It returns null if either object has no anchor, or if no ring has a fit.
        if (tgZo.m_iBlockedGridsXIndexMin < 0 || tgZo.m_iBlockedGridsZIndexMin < 0
            || selfZo.m_iBlockedGridsXIndexMin < 0 || selfZo.m_iBlockedGridsZIndexMin < 0)
        {
            return null;
        }

        Grid ret = null;

        Grid g;
        Grid gst = grids[tgZo.m_iBlockedGridsXIndexMin, tgZo.m_iBlockedGridsZIndexMin];
        ZoneObject anortherZo;  // 在格子上的ZoneObject对象
        int distanceVal;        // 格子和自身的距离
        int minDis = 999999999;
        int maxValue = 26;      // m_iCircleNum 7开始找，每次加2，26最大，2*2*3+1， 可找格子9*9=81
        int[] xrange = new int[2];
        int[] zrange = new int[2];
        int yy;
        int xx;
        int xxmin;
        int xxmax;
        int i;
        // The loop runs while m_iCircleNum is 7, 9, ... 25. That is ten rings, at odd Chebyshev
        // radii 3 through 21 given by circle.
        int m_iCircleNum = 7;

        int circle = 3;
        while (m_iCircleNum < maxValue)
        {
            // The first pass scans the ring's top and bottom rows across the full x span,
            // inclusive. Example: anchor (10,10) at radius 3 covers rows z = 7 and z = 13 for x =
            // 7..13.
            xrange[0] = gst.m_iXIndex - circle;
            xrange[1] = gst.m_iXIndex + circle;
            zrange[0] = gst.m_iYIndex - circle;
            zrange[1] = gst.m_iYIndex + circle;
            for (i = 0; i < 2; ++i)
            {
                if (!(zrange[i] > -1 && zrange[i] < mMapHt))
                {
                    continue;
                }
                yy = zrange[i];
                xxmin = xrange[0];
                xxmax = xrange[1] + 1;
                for (xx = xxmin; xx < xxmax; ++xx)
                {
                    if (!(xx > -1 && xx < mMapWd))
                    {
                        continue;
                    }
                    g = grids[xx, yy];
                    if (IsGridCanPutZoneObject(g, selfZo, out anortherZo))
                    {
                        int dx = selfZo.m_iBlockedGridsXIndexMin - g.m_iXIndex;
                        int dz = selfZo.m_iBlockedGridsZIndexMin - g.m_iYIndex;
                        // Distance is measured from selfZo's own anchor, not from the target, so
                        // within a ring the side facing the mover wins. It is squared to avoid a
                        // root: dx 3 and dz 4 give 25.
                        distanceVal = dx * dx + dz * dz;
                        if (distanceVal < minDis)
                        {
                            ret = g;
                            minDis = distanceVal;
                        }
                    }
                }
            }


            #region  找下一圈
            // Shrinking the z range by one at each end makes the column pass skip the corners
            // already visited. Radius 3 then adds columns x = 7 and x = 13 for z = 8..12, which
            // makes 24 cells in all.
            zrange[0] += 1;
            zrange[1] -= 1;
            for (i = 0; i < 2; ++i)
            {
                if (!(xrange[i] > -1 && xrange[i] < mMapWd))
                {
                    continue;
                }
                xx = xrange[i];
                yy = zrange[0];
                int yymin = yy;
                int yymax = zrange[1] + 1;
                for (yy = yymin; yy < yymax; ++yy)
                {
                    if (!(yy > -1 && yy < mMapHt))
                    {
                        continue;
                    }
                    g = grids[xrange[i], yy];
                    if (IsGridCanPutZoneObject(g, selfZo, out anortherZo))
                    {
                        int dx = selfZo.m_iBlockedGridsXIndexMin - g.m_iXIndex;
                        int dz = selfZo.m_iBlockedGridsZIndexMin - g.m_iYIndex;
                        distanceVal = dx * dx + dz * dz;
                        if (distanceVal < minDis)
                        {
                            ret = g;
                            minDis = distanceVal;
                        }
                    }
                }
            }
            #endregion

            // The search stops at the first ring that yields any fit. A cell in a nearer ring
            // therefore beats a farther cell, even one closer to the mover.
            if (ret != null)
            {
                return ret;
            }
            m_iCircleNum += 2;
            circle += 2;
        }
        return ret;
    }

    /// <summary>
    /// 判断一条线段上是否都有空白格子, 并且线段穿越的格子是空白格子
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public bool isLineHaveBlockGrid(ZoneObject so, Vector3 s, Vector3 e)
    {
        // Walks the segment s to e and returns true as soon as a sampled cell cannot hold so's
        // footprint. It returns false when so has no anchor or when the segment is shorter than
        // half a cell.
        if (so.m_iBlockedGridsXIndexMin < 0 || so.m_iBlockedGridsZIndexMin < 0)
        {
            return false;
        }

        float r = 0;
        float distance = (s - e).magnitude;

        // Samples are taken every HALFGRIDSIZE (0.15), starting one step past s, so s itself is
        // never tested. Distance 1.0 gives floor(6.67) = 6, raised to 7 samples at r = 0.15
        // through 1.05. Vector3.Lerp clamps t, so the last sample lands on e.
        int sampleCount = Mathf.FloorToInt(distance / AIGridPathFind.HALFGRIDSIZE);

        ZoneObject anortherZo;  // 在格子上的ZoneObject对象
        if (sampleCount > 0)
        {
            // The -111 sentinel forces the first sample to be checked. After that, repeated
            // samples in the same cell are checked only once.
            int px = -111;         // 上一次的格子坐标
            int pz = -111;
            sampleCount++;

            for (int i = 0; i < sampleCount; ++i)
            {
                r += AIGridPathFind.HALFGRIDSIZE;
                Vector3 vr = Vector3.Lerp(s, e, r / distance);
                // The index conversion clamps to the map, so points beyond the edge test border
                // cells.
                Vector2 vi = TransWorldPositionToGridIndex(vr);
                int x = (int)vi.x;
                int z = (int)vi.y;
                if (px != x || pz != z)// 如果格子坐标有变化，才进行判断
                {
                    px = x;
                    pz = z;
                    if (!IsGridCanPutZoneObject(grids[x, z], so, out anortherZo))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public bool IsWithInDistance(ZoneObject tgZo, ZoneObject mySelf, float fView)
    {
        // Each side uses its anchor cell when it has one, otherwise the cell under mRole.footMan.
        // The check is inclusive and compares cell centers, so the result snaps to 0.3-unit steps.
        Grid tg = null;
        if (tgZo.m_iBlockedGridsXIndexMin < 0 || tgZo.m_iBlockedGridsZIndexMin < 0)
        {
            Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(tgZo.mRole.footMan.transform.position);
            tg = grids[(int)gridIndex.x, (int)gridIndex.y];
        }
        else
        {
            tg = grids[tgZo.m_iBlockedGridsXIndexMin, tgZo.m_iBlockedGridsZIndexMin];
        }

        Grid src = null;
        if (mySelf.m_iBlockedGridsXIndexMin < 0 || mySelf.m_iBlockedGridsZIndexMin < 0)
        {
            Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mySelf.mRole.footMan.transform.position);
            src = grids[(int)gridIndex.x, (int)gridIndex.y];
        }
        else
        {
            src = grids[mySelf.m_iBlockedGridsXIndexMin, mySelf.m_iBlockedGridsZIndexMin];
        }
        if (tg == null || src == null)
        {
            return false;
        }

        // Every cell center has y = 0, so this magnitude is a distance on the ground plane.
        if ((tg.mWorldCenterPosition - src.mWorldCenterPosition).magnitude <= fView)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断目标(建筑)跟自身的距离是否在一定范围内
    /// </summary>
    /// <param name="tgZo"></param>
    /// <param name="mySelf"></param>
    /// <param name="fView"></param>
    /// <returns></returns>
    public bool IsStaticWithInDistance(ZoneObject tgZo, ZoneObject mySelf, float fView)
    {
        // True if any reserved cell center of the target lies strictly within fView of the mover's
        // GameObject on the XZ plane. A target with an empty mBlockedGridList always yields false.
        Vector3 srcPos = mySelf.mGameObject.transform.position;
        for (int i = 0; i < tgZo.mBlockedGridList.Count; ++i)
        {
            Vector3 targetPos = tgZo.mBlockedGridList[i].mWorldCenterPosition;

            Vector3 srcPos_NoY = srcPos;
            srcPos_NoY.y = 0;

            targetPos.y = 0;

            if ((targetPos - srcPos_NoY).magnitude < fView)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With isblock true, the method moves zo's footprint so it is centred on (_x, _y). It returns
    /// false for a dead object or an off-map cell, and returns true without change if zo is already
    /// anchored there. With isblock false, it drops the footprint and clears the anchor, returning
    /// false if zo had none.
    /// </summary>
    public bool SetGridBlockedByAliveZoneObj(ZoneObject zo, int _x, int _y, bool isblock)
    {
        // 设置为阻塞
        if (isblock)
        {
            if (!zo.m_bIsAlive)
            {
                return false;
            }
            if (_x < 0 || _y < 0 || _x >= mMapWd || _y >= mMapHt)
            {
                return false;
            }
            if (_x == zo.m_iBlockedGridsXIndexMin && _y == zo.m_iBlockedGridsZIndexMin)
            {
                return true;
            }
            Grid g = grids[_x, _y];
            // The old footprint is released only when both anchor indices are non-negative, and
            // this happens before the new square is registered.
            if (zo.m_iBlockedGridsXIndexMin > -1 && zo.m_iBlockedGridsZIndexMin > -1)
            {
                zo.RemoveBlockedGrids();
            }
            SetGridBlockedByAliveZoneObj(g, zo);
            // For moving objects the "Min" fields store the square's center cell, not its lowest
            // corner.
            zo.m_iBlockedGridsXIndexMin = g.m_iXIndex;
            zo.m_iBlockedGridsZIndexMin = g.m_iYIndex;
            return true;
        }
        // 设置为不阻塞
        else
        {
            if (zo.m_iBlockedGridsXIndexMin < 0 || zo.m_iBlockedGridsZIndexMin < 0)
            {
                return false;
            }
            zo.RemoveBlockedGrids();
            zo.m_iBlockedGridsXIndexMin = -1;
            zo.m_iBlockedGridsZIndexMin = -1;
            return true;
        }
    }

    public void SetGridBlockByStaticZoneObj(ZoneObject zo, bool isblock)
    {
        // With isblock true, the method reserves the cells a static object covers. With isblock
        // false, it unregisters zo from each listed cell and resets all four index fields to -1.
        GameObject go = zo.mGameObject;

        if (!go)
        {
            return;
        }

        if (isblock)
        {
            // The search box is centred on the GameObject's position, sized by the world bounds of
            // its collider, and flattened to y = 0.
            Bounds bd = zo.Collider.bounds;

            //左下角的世界坐标
            Vector3 s = new Vector3(go.transform.position.x - bd.size.x * 0.5f, 0, go.transform.position.z - bd.size.z * 0.5f);
            //右上角的世界坐标
            Vector3 e = new Vector3(go.transform.position.x + bd.size.x * 0.5f, 0, go.transform.position.z + bd.size.z * 0.5f);

            Vector2 sIndex = TransWorldPositionToGridIndex(s);
            Vector2 eIndex = TransWorldPositionToGridIndex(e);

            zo.m_iBlockedGridsXIndexMin = (int)sIndex.x;
            zo.m_iBlockedGridsZIndexMin = (int)sIndex.y;

            // The +1 is needed because the loops below use an exclusive upper bound. A corner
            // index of 12 gives Max 13, so column 12 is still scanned.
            zo.m_iBlockedGridsXIndexMax = (int)eIndex.x + 1;
            zo.m_iBlockedGridsZIndexMax = (int)eIndex.y + 1;

            //新增加判断，很多建筑物旋转之后需要算格子是否在collider范围内
            BoxCollider boxCollider = (BoxCollider)zo.Collider;
            // The cast to BoxCollider throws InvalidCastException if the collider is any other
            // kind.
            for (int i = zo.m_iBlockedGridsXIndexMin; i < zo.m_iBlockedGridsXIndexMax; ++i)
            {
                for (int j = zo.m_iBlockedGridsZIndexMin; j < zo.m_iBlockedGridsZIndexMax; ++j)
                {
                    if (i <= -1 || i >= mMapWd || j <= -1 || j >= mMapHt)
                    {
                        continue;
                    }
                    Grid g = grids[i, j];
                    // Moves the cell center into the collider's local space, using the matrix's
                    // rotation and scale part plus its translation column. This equals
                    // MultiplyPoint for an affine matrix. A rotated building then reserves only
                    // cells inside its turned box, not its whole axis-aligned bounds.
                    Vector3 v3 = boxCollider.transform.worldToLocalMatrix.MultiplyVector(g.mWorldCenterPosition)
                        + (Vector3)boxCollider.transform.worldToLocalMatrix.GetColumn(3);
                    Vector3 max = boxCollider.center + boxCollider.size;
                    Vector3 min = boxCollider.center - boxCollider.size;
                    // Only x and z are compared, so the collider's height and the cell's y play no
                    // part.
                    if (v3.x > min.x && v3.x < max.x && v3.z > min.z && v3.z < max.z)
                    {
                        g.AddBlockZoneObject(zo, true);
                        zo.mBlockedGridList.Add(g);
                    }
                }
            }
        }
        else
        {
            Grid g = null;
            for (int i = 0; i < zo.mBlockedGridList.Count; ++i)
            {
                g = zo.mBlockedGridList[i];
                g.RemoveBlockZoneObject(zo);
            }
            zo.m_iBlockedGridsXIndexMin = -1;
            zo.m_iBlockedGridsZIndexMin = -1;
            zo.m_iBlockedGridsXIndexMax = -1;
            zo.m_iBlockedGridsZIndexMax = -1;
            zo.mBlockedGridList.Clear();
        }
    }

    /// <summary>
    /// Floors the offset from cell (0,0)'s corner by gridSize, then clamps the result to the map.
    /// Example: origin x 2.0 and worldPos.x 2.95 give floor(3.17) = 3, while x = -5 clamps to 0.
    /// Returns (0,0) before the grid exists, and the Vector2's y holds the z index.
    /// </summary>
    public Vector2 TransWorldPositionToGridIndex(Vector3 worldPos)
    {
        if (grids != null)
        {
            Grid g = grids[0, 0];
            if (g != null)
            {
                int x = Mathf.Min(Mathf.Max(Mathf.FloorToInt((worldPos.x - g.mWorldLeftUpPosition.x) / gridSize), 0), mMapWd - 1);
                int z = Mathf.Min(Mathf.Max(Mathf.FloorToInt((worldPos.z - g.mWorldLeftUpPosition.z) / gridSize), 0), mMapHt - 1);
                Vector2 gridIndex = new Vector2(x, z);
                return gridIndex;
            }
        }
        return new Vector2(0f, 0f);
    }

    /// <summary>
    /// 判断某格子是否可以放置自身
    /// </summary>
    public bool IsGridCanPutZoneObject(Grid g, ZoneObject zoSelf, out ZoneObject anortherZo)
    {
        // zoSelf fits at g if every on-map cell of its square around g is a battle-area cell and
        // passes IsBlockedWithIngoreZoneObject for zoSelf. Off-map cells are skipped, not
        // rejected. zoSelf must be anchored, otherwise the result is false with a null anortherZo.
        if (zoSelf.m_iBlockedGridsXIndexMin < 0 || zoSelf.m_iBlockedGridsZIndexMin < 0)
        {
            anortherZo = null;
            return false;
        }

        // A null g means the test runs at zoSelf's current anchor.
        if (g == null)
        {
            g = grids[zoSelf.m_iBlockedGridsXIndexMin, zoSelf.m_iBlockedGridsZIndexMin];
        }

        // mType cast to int serves as the radius: 1 gives a 3×3 square and 2 gives 5×5.
        int circle = (int)zoSelf.mType;
        for (int i = -circle; i <= circle; ++i)
        {
            for (int j = -circle; j <= circle; ++j)
            {
                int x = g.m_iXIndex + i;
                int z = g.m_iYIndex + j;
                if (x <= -1 || x >= mMapWd || z <= -1 || z >= mMapHt)
                {
                    continue;
                }
                Grid gd = grids[x, z];
                // The first failing cell decides the result. anortherZo gets that cell's first
                // blocker other than zoSelf, or null when the cell fails only for lying outside
                // the battle area.
                if (!gd.m_bIsBattleAreaGrid || (gd.m_bIsBlocked && gd.IsBlockedWithIngoreZoneObject(zoSelf)))
                {
                    anortherZo = null;
                    for (int k = 0; k < gd.m_iBlockZoneObjCount; ++k)
                    {
                        if (gd.mBlockZoneObjArray[k] != zoSelf)
                        {
                            anortherZo = gd.mBlockZoneObjArray[k];
                            break;
                        }
                    }
                    return false;
                }
            }
        }
        anortherZo = null;
        return true;
    }

    // 判断一个格子周围的格子是否被挡住
    public bool IsSurroundingGridBlocked(Grid g, int circleNum = 1)
    {
        // True if g itself, or any on-map cell within circleNum of it, is blocked or outside the
        // battle area. Unlike IsGridCanPutZoneObject it makes no exception for the caller's own
        // object. StartFind calls RemoveBlockedGrids on the mover before it runs these checks.
        if (g.m_bIsBlocked)
        {
            return true;
        }
        int xx;
        int yy;
        for (int i = -circleNum; i <= circleNum; ++i)
        {
            for (int j = -circleNum; j <= circleNum; j++)
            {
                xx = g.m_iXIndex + i;
                yy = g.m_iYIndex + j;

                if (!(xx > -1 && xx < mMapWd && yy > -1 && yy < mMapHt))
                {
                    continue;
                }
                if ((grids[xx, yy].m_bIsBlocked) || (grids[xx, yy].m_bIsBattleAreaGrid == false))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsGridInBattleArea(Grid g, ZoneObject zoneObject)
    {
        // Checks only the battle-area flag over the mover's square and ignores blocking. Off-map
        // cells are skipped.
        if (!g.m_bIsBattleAreaGrid)
        {
            return false;
        }
        int circleNum = (int)zoneObject.mType;
        for (int i = -circleNum; i <= circleNum; ++i)
        {
            for (int j = -circleNum; j <= circleNum; j++)
            {
                int xx = g.m_iXIndex + i;
                int yy = g.m_iYIndex + j;
                if (xx > -1 && xx < mMapWd && yy > -1 && yy < mMapHt)
                {
                    if (grids[xx, yy].m_bIsBattleAreaGrid == false)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    public bool IsGridInBlock2(Grid g, ZoneObject zoneObject)
    {
        // Returns true only when g and every on-map cell of the mover's square have
        // m_bIsBlockAreaGrid2 false.
        if (g.m_bIsBlockAreaGrid2)
        {
            return false;
        }
        int circleNum = (int)zoneObject.mType;
        for (int i = -circleNum; i <= circleNum; ++i)
        {
            for (int j = -circleNum; j <= circleNum; j++)
            {
                int xx = g.m_iXIndex + i;
                int yy = g.m_iYIndex + j;
                if (xx > -1 && xx < mMapWd && yy > -1 && yy < mMapHt)
                {
                    if (grids[xx, yy].m_bIsBlockAreaGrid2)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    private void SetGridBlockedByAliveZoneObj(Grid g, ZoneObject zo)
    {
        // Rebuilds zo's list from scratch and registers zo on each on-map cell of the square
        // around g. Near the edge the square is clipped: mType 1 anchored at (0,0) owns just 4
        // cells.
        zo.mBlockedGridList.Clear();
        int circle = (int)zo.mType;
        for (int i = -circle; i <= circle; ++i)
        {
            for (int j = -circle; j <= circle; ++j)
            {
                int x = g.m_iXIndex + i;
                int z = g.m_iYIndex + j;
                if (x <= -1 || x >= mMapWd || z <= -1 || z >= mMapHt)
                {
                    continue;
                }
                grids[x, z].AddBlockZoneObject(zo, false);
                zo.mBlockedGridList.Add(grids[x, z]);
            }
        }
    }

    /// <summary>
    /// Buffer reused by each DrawBlockedGrids call.
    /// </summary>
    private List<Grid> _blockGridList = new List<Grid>();
    //显示地图阻塞格子
    private void DrawBlockedGrids()
    {
        // Debug view. It first outlines the walkable quad with 5 vertices, then resets the vertex
        // count to four corners per blocked battle-area cell, drawn at y 10.1. A LineRenderer
        // draws one connected strip, so consecutive cells are joined by lines.
        if (_lineRenderer == null)
        {
            _lineRenderer = gameObject.AddComponent<LineRenderer>();
        }
        _lineRenderer.SetWidth(0.1f, 0.1f);
        _lineRenderer.SetColors(Color.red, Color.red);
        _lineRenderer.SetVertexCount(5);
        _lineRenderer.SetPosition(0, mLeftDown);
        _lineRenderer.SetPosition(1, mRightDown);
        _lineRenderer.SetPosition(2, mRightUp);
        _lineRenderer.SetPosition(3, mLeftUp);
        _lineRenderer.SetPosition(4, mLeftDown);

        _blockGridList.Clear();
        for (int i = 0; i < mMapWd; ++i)
        {
            for (int j = 0; j < mMapHt; ++j)
            {
                if (grids[i, j].m_bIsBlocked && grids[i, j].m_bIsBattleAreaGrid)
                {
                    _blockGridList.Add(grids[i, j]);
                }
            }
        }
        _lineRenderer.SetVertexCount(4 * _blockGridList.Count);

        _lineRenderer.SetColors(Color.red, Color.red);
        for (int i = 0; i < _blockGridList.Count; ++i)
        {
            Grid g = _blockGridList[i];
            _lineRenderer.SetWidth(0.1f, 0.1f);
            _lineRenderer.SetPosition(i * 4, new Vector3(g.mWorldLeftUpPosition.x, 10.1f, g.mWorldLeftUpPosition.z));
            _lineRenderer.SetWidth(0.1f, 0.1f);
            _lineRenderer.SetPosition(1 + i * 4, new Vector3(g.mWorldRightDownPosition.x, 10.1f, g.mWorldLeftUpPosition.z));
            _lineRenderer.SetWidth(0.1f, 0.1f);
            _lineRenderer.SetPosition(2 + i * 4, new Vector3(g.mWorldRightDownPosition.x, 10.1f, g.mWorldRightDownPosition.z));
            _lineRenderer.SetWidth(0.1f, 0.1f);
            _lineRenderer.SetPosition(3 + i * 4, new Vector3(g.mWorldLeftUpPosition.x, 10.1f, g.mWorldRightDownPosition.z));
        }
    }

    /// <summary>
    /// Pushes a cell onto the open list, kept as a binary min-heap on fv, and sifts it up.
    /// Positions are 1-based here: the parent of position i is floor(i/2), so position 5 has parent
    /// 2, which is index 1 in the list. The smallest fv always ends up at index 0, and StartFind
    /// relies on that.
    /// </summary>
    private void OpenListAdd(Grid grid)
    {
        // Ties do not swap, because the comparison is strict. Example: heap fv [10,20,30] plus a
        // new 5 starts at i = 4 and swaps with 20 at position 2, then with 10 at position 1,
        // ending at index 0.
        _openList.Add(grid);
        int i = _openList.Count;
        int j = i / 2;
        Grid gridUp = null;
        Grid gridIndex = null;
        while (i > 1)
        {
            gridUp = _openList[j - 1];
            gridIndex = _openList[i - 1];
            if (gridIndex.fv < gridUp.fv)
            {
                _openList[j - 1] = gridIndex;
                _openList[i - 1] = gridUp;
            }
            else
            {
                break;
            }
            i = j;
            j = i / 2;
        }
    }

    // 优化openlist删除方式
    private void myOpenListRemove()
    {
        // Pops the root by moving the last element to index 0 and sifting it down toward its
        // smaller child. Children of idx are 2idx+1 and 2idx+2, and equal children send it right.
        // The list must be non-empty. Example: [5,10,30,20] becomes [20,10,30], then 20 swaps with
        // 10, giving [10,20,30].
        _openList[0] = _openList[_openList.Count - 1];
        _openList.RemoveAt(_openList.Count - 1);
        int size = _openList.Count;
        if (size > 1)
        {
            int idx = 0;
            int right = 2;
            int left = right - 1;
            Grid gridMax = null;
            Grid gridLeft = null;
            Grid gridRight = null;
            Grid grid = null;
            while (left < size)
            {
                gridMax = _openList[idx];
                gridLeft = _openList[left];
                if (right < size)
                {
                    gridRight = _openList[right];
                    int tagCircle;
                    if (gridLeft.fv < gridRight.fv)
                    {
                        grid = gridLeft;
                        tagCircle = left;
                    }
                    else
                    {
                        grid = gridRight;
                        tagCircle = right;
                    }
                    if (gridMax.fv > grid.fv)
                    {
                        _openList[tagCircle] = gridMax;
                        _openList[idx] = grid;
                        idx = tagCircle;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (gridMax.fv > gridLeft.fv)
                    {
                        _openList[left] = gridMax;
                        _openList[idx] = gridLeft;
                        idx = left;
                    }
                    else
                    {
                        break;
                    }
                }
                right = (idx + 1) * 2;
                left = right - 1;
            }
        }
    }

    /// <summary>
    /// The heuristic is 10 × the squared distance in cells. Three across and four up give 250,
    /// while one straight step costs only 10. Far from the goal, h therefore outweighs the
    /// accumulated g.
    /// </summary>
    private int get_h_value(int posX, int posY, int ePosX, int ePosY)
    {
        int dy = ePosY - posY;
        int dx = ePosX - posX;
        return 10 * (dy * dy + dx * dx);
    }

    // 一些系数和不通过优先级有关，用的*10，*12这种倍数，一般情况下*8，就可以转弯了
    private bool FindNextGrid(ZoneObject searchZoneObj, Grid posGrid, Grid curGrid, int Addg, ZoneObject testZoneObj)
    {
        // 在close队列中删除,close的节点将不在参与OPEN和CLOSE队列的操作过程
        if (posGrid.opFlag == 2)
        {
            // Weighs neighbour posGrid reached from curGrid at step cost Addg. opFlag marks 0 as
            // unseen, 1 as open and 2 as closed, and closed cells are ignored. The goal is
            // detected when it is generated, not when it is expanded, and only if the mover's
            // footprint fits there.
            return false;
        }
        bool isBlocked = IsSurroundingGridBlocked(posGrid, (int)searchZoneObj.mType);
        if (!isBlocked)	// 当前格子周围格子没有被Block
        {
            if (posGrid.m_iXIndex == mEX && posGrid.m_iYIndex == mEY)
            {
                posGrid.parent = curGrid;
                return true;
            }
            // A new cell receives g, h, f and its parent, then is pushed. A cell already open is
            // only re-parented when this route gives a smaller g.
            int g = curGrid.gv + Addg;
            if (posGrid.opFlag < 1)
            {
                posGrid.gv = g;
                posGrid.hv = get_h_value(posGrid.m_iXIndex, posGrid.m_iYIndex, mEX, mEY);
                posGrid.fv = posGrid.gv + posGrid.hv;
                posGrid.parent = curGrid;
                posGrid.opFlag = 1;
                OpenListAdd(posGrid);
            }
            else if (g < posGrid.gv)
            {
                posGrid.parent = curGrid;
                posGrid.gv = g;
                posGrid.fv = posGrid.gv + posGrid.hv;
            }
        }
        else if (testZoneObj != null && testZoneObj.mBlockedGridList.Contains(posGrid))
        {
            // A blocked cell that belongs to the destination object still ends the search. The
            // flag tells StartFind to stop one cell short.
            posGrid.parent = curGrid;
            mBackToPrevGrid = true;
            return true;
        }
        return false;
    }

    #region 寻路核心
    /// <summary>
    /// Runs A* from the mover's anchor to the target indices and writes the route into
    /// apply.mPathGridList. It returns 0 when the mover has no anchor. It returns 1 whenever a full
    /// or fallback route was written.
    /// </summary>
    public int StartFind(SearchApply apply)
    {
        FrameCounter.pathCalNum++;

        int startGridXIndex = apply.mZoneObject.m_iBlockedGridsXIndexMin;
        int startGridYIndex = apply.mZoneObject.m_iBlockedGridsZIndexMin;
        int endGridXIndex = apply.m_iTargetGrid_X;
        int endGridYIndex = apply.m_iTargetGrid_Y;
        List<Grid> findedGridList = apply.mPathGridList;
        ZoneObject testZoneObj = apply.destZo;


        if (startGridXIndex < 0 || startGridYIndex < 0)
        {
            return 0;
        }
        // Flags are reset before the lists are cleared. Grids keep stale gv, hv and parent values,
        // and only opFlag tells FindNextGrid that a cell is fresh. Without this reset, cells from
        // the previous search would look open or closed.
        for (int i = 0; i < _closeList.Count; ++i)
        {
            _closeList[i].opFlag = 0;
        }
        for (int i = 0; i < _openList.Count; ++i)
        {
            _openList[i].opFlag = 0;
        }
        findedGridList.Clear();
        _openList.Clear();
        _closeList.Clear();
        // If start and target are the same cell, the path is that one cell, and the mover's
        // reserved cells are left untouched.
        if (startGridXIndex == endGridXIndex && startGridYIndex == endGridYIndex)
        {
            findedGridList.Add(grids[startGridXIndex, startGridYIndex]);
            return 1;
        }

        // Releases the mover's own cells so its footprint does not block its own neighbours.
        // AddBlockedGrids puts it back at the start cell once a route has been written.
        apply.mZoneObject.RemoveBlockedGrids();

        mSX = startGridXIndex;
        mSY = startGridYIndex;
        mEX = endGridXIndex;
        mEY = endGridYIndex;
        grids[startGridXIndex, startGridYIndex].gv = 0;
        grids[startGridXIndex, startGridYIndex].hv = get_h_value(startGridXIndex, startGridYIndex, mEX, mEY);
        grids[startGridXIndex, startGridYIndex].fv = grids[startGridXIndex, startGridYIndex].gv + grids[startGridXIndex, startGridYIndex].hv;
        grids[startGridXIndex, startGridYIndex].opFlag = 0;
        grids[startGridXIndex, startGridYIndex].parent = null;
        OpenListAdd(grids[startGridXIndex, startGridYIndex]);

        bool isFind = false;
        Grid endGrid = null;
        mBackToPrevGrid = false;
        // Sets the expansion budget: 0.8 × the longer axis distance + 1, squared, then clamped to
        // 500..2300. From (0,0) to (40,10), deltaX is 33 and the budget is 1089. A goal 10 cells
        // away gives 81, which is raised to 500.
        int deltaZ = (int)(Mathf.Abs(mEY - startGridYIndex) * 0.8f + 1);
        int deltaX = (int)(Mathf.Abs(mEX - startGridXIndex) * 0.8f + 1);
        int maxFindNum = deltaZ > deltaX ? deltaZ * deltaZ : deltaX * deltaX;
        maxFindNum = Mathf.Max(500, Mathf.Min(maxFindNum, 2300));

        // An Obstacle destination is not treated as a stopping target, so the route must reach the
        // exact goal cell.
        if (testZoneObj != null && testZoneObj.mType == ZoneObjectType.Obstacle)
        {
            testZoneObj = null;
        }

        // minH and findedGrid track the expanded cell with the lowest h. That cell becomes the
        // fallback endpoint.
        int minH = 99999999;
        int cantFindCount = 0;
        Grid curGrid = grids[startGridXIndex, startGridYIndex];
        Grid findedGrid = null;
        while (_openList.Count > 0)
        {
            Grid posGrid = _openList[0];
            // 如果fv相同，比较当前节点的hv，如果矩阵之差比已有值大，则本次路线的检测没有新路线的必要
            if (posGrid.hv > curGrid.hv)
            {
                // The counter is cumulative: it counts every expansion whose h exceeds the
                // previously expanded cell's h. Passing the budget ends the loop, and the fallback
                // route is used.
                cantFindCount++;
                if (cantFindCount > maxFindNum)
                {
                    isFind = false;
                    break;
                }
            }
            if (posGrid.hv < minH)
            {
                minH = posGrid.hv;
                findedGrid = posGrid;
            }

            curGrid = posGrid;
            // The cell is marked closed before it leaves the heap, so neighbour checks in this
            // round skip it.
            posGrid.opFlag = 2;
            myOpenListRemove();
            _closeList.Add(posGrid);

            // The eight neighbours are visited column by column: x-1, then x, then x+1. Straight
            // steps cost 10 and diagonal steps cost 12. The first neighbour that reports success
            // ends the search.
            int pisX = posGrid.m_iXIndex;
            int pisY = posGrid.m_iYIndex;
            int pX = pisX - 1;
            int pY = pisY - 1;
            // 下一个测试点左右不存在会向下前进
            if (pX > -1 && pY > -1)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 12, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pY = pisY;
            if (pX > -1)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 10, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pY = pisY + 1;
            if (pX > -1 && pY < mMapHt)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 12, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pX = pisX;
            pY = pisY - 1;
            if (pY > -1)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 10, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pY = pisY + 1;
            if (pY < mMapHt)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 10, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pX = pisX + 1;
            pY = pisY - 1;
            if (pX < mMapWd && pY > -1)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 12, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pY = pisY;
            if (pX < mMapWd)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 10, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
            pY = pisY + 1;
            if (pX < mMapWd && pY < mMapHt)
            {
                isFind = FindNextGrid(apply.mZoneObject, grids[pX, pY], posGrid, 12, testZoneObj);
                if (isFind)
                {
                    endGrid = grids[pX, pY];
                    break;
                }
            }
        }
        int rs = 0;
        // 找到返回路线
        if (isFind)
        {
            // The route is built by following parents from the end cell to the start, whose parent
            // is null. The list therefore holds the final cell first and the start cell last.
            for (Grid backGrid = mBackToPrevGrid ? endGrid.parent : endGrid; backGrid != null; backGrid = backGrid.parent)
            {
                findedGridList.Add(backGrid);
            }
            apply.mZoneObject.AddBlockedGrids(grids[startGridXIndex, startGridYIndex]);
            rs = 1;
        }
        else if (findedGrid != null)// 没找到返回最近路线
        {
            isFind = true;
            endGrid = findedGrid;
            for (Grid backGrid = findedGrid; backGrid != null; backGrid = backGrid.parent)
            {
                findedGridList.Add(backGrid);
            }
            apply.mZoneObject.AddBlockedGrids(grids[startGridXIndex, startGridYIndex]);
            rs = 1;
        }
        return rs;
    }
    #endregion

    public void CancelSearchRoad(SearchApply apply)
    {
        // Clears the request and removes it from the queue. List.Remove does nothing if the
        // request is not queued.
        apply.Reset();
        apply.m_bInSearchList = false;
        searchList.Remove(apply);
    }

    public void ApplySearchRoad(SearchApply apply, bool justNow)
    {
        // A request already queued is ignored. The target indices go straight into grids, so they
        // must be on the map.
        if (!apply.m_bInSearchList)
        {
            Grid g = grids[apply.m_iTargetGrid_X, apply.m_iTargetGrid_Y];
            // destZo is the object that GetBigestBlockZoneObject reports for the target cell.
            // StartFind treats its cells as an acceptable stopping point.
            apply.destZo = g.GetBigestBlockZoneObject();
            // justNow runs the search right away and builds the segment list. Otherwise the
            // request joins the end of the queue for DoUpdate.
            if (justNow)
            {
                apply.Reset();
                SearchApply t = apply;
                t.rs = StartFind(t);
                t.BuildPathSegmentList();
                apply.m_bInSearchList = false;
                searchList.Remove(apply);
            }
            else
            {
                apply.m_bInSearchList = true;
                searchList.Add(apply);
            }
        }
    }

    void Awake()
    {
        // The host object is the terrain, so its transform defines the grid.
        _terrain = gameObject;
        if (_instance == null)
        {
            _instance = this;
        }
        InitAStarData();

        // The quad corners come from children point1..point4 of a child named Walkable.
        GameObject walkable = Extensions.GetChild(_terrain, "Walkable").gameObject;
        mLeftDown = Extensions.GetChild(walkable, "point1").position;
        mLeftUp = Extensions.GetChild(walkable, "point2").position;
        mRightUp = Extensions.GetChild(walkable, "point3").position;
        mRightDown = Extensions.GetChild(walkable, "point4").position;

        mLeftDown.y = mLeftUp.y = mRightUp.y = mRightDown.y = 10.0f;
        Vector2 point1 = TransWorldPositionToGridIndex(mLeftDown);
        Vector2 point2 = TransWorldPositionToGridIndex(mRightUp);
        for (int i = 0; i < mMapWd; ++i)
        {
            for (int j = 0; j < mMapHt; ++j)
            {
                // Every cell starts blocked and outside the battle area. Only cells whose centers
                // fall inside the quad are opened.
                grids[i, j].m_bIsBlocked = true;
                grids[i, j].m_bIsBattleAreaGrid = false;

                if (Utils.InRect(grids[i, j].mWorldCenterPosition, mLeftDown, mLeftUp, mRightUp, mRightDown))
                {
                    grids[i, j].m_bIsBlocked = false;
                    grids[i, j].m_bIsBattleAreaGrid = true;
                }
            }
        }
    }

    void Start()
    {
    }

    void Destroy()
    {
        destroySelf();
    }

    public void DoUpdate()
    {
        // Must be called each frame by an outside driver, using GameDriver's deltaTime. The age
        // resets to 0 rather than subtracting the interval, so each call runs at most one batch.
        if (searchList.Count > 0)
        {
            mSearchAge += GameDriver.Instance.deltaTime;
            if (mSearchAge > mSearchTime)
            {
                mSearchAge = 0;
                // Integer division: 14 queued gives 1 + 0 = 1 search, and 15 gives 2.
                int searchCount = UPDATE_SEARCH_NUM + Mathf.FloorToInt(searchList.Count / 15);

                for (int i = 0; i < searchCount; ++i)
                {
                    if (searchList.Count > 0)
                    {
                        // Each handled request is reset, searched, has its segments built, and is
                        // then dequeued from the front.
                        SearchApply sa = searchList[0];
                        sa.Reset();
                        sa.rs = StartFind(sa);
                        sa.BuildPathSegmentList();
                        sa.m_bInSearchList = false;
                        searchList.RemoveAt(0);
                    }
                }
            }
        }
    }
}
