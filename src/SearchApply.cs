/*
 * Holds one zone object's path through the grid and advances it along that path.
 * BuildPathSegmentList turns mPathGridList into straight PathSegments with running lengths.
 * GoAheadOnPath then moves a given distance per call, using m_fWalkedLength and
 * m_iCurrentSegmentIndex as shared progress, and stops early before a grid that cannot hold the
 * object. AnalyseThroughGrid separately tests the grids a straight line crosses, reusing
 * mCrossLineList as scratch storage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SearchApply
{
	public List<PathSegment> mPathSegmentList=new List<PathSegment>( 0 );              // 机器已经形成的路线,每个片断包含了相关格子的信息
	public float m_fWalkedLength=0;                                                   // 已经走的长度
	public int m_iCurrentSegmentIndex=0;                                               // mPathSegmentList索引
	public float m_fTotalLength=0;                                                    // 以mPathSegmentList建立的
	public int rs;

	public int m_iTargetGrid_X=0;
	public int m_iTargetGrid_Y=0;
	public Vector3 mTargetPosition;

	public ZoneObject mZoneObject;
	public List<Grid> mPathGridList=new List<Grid>( 0 );

	public bool m_bInSearchList=false;

	public class CrossLine
	{
		/// <summary>
		/// One vertical grid boundary crossed in AnalyseThroughGrid: valid is 1 when the crossing
		/// exists and 0 for parallel lines, lineGridsHeight the row where it crosses, clamped to
		/// the endpoints' row span.
		/// </summary>
		public int valid=0;
		public int lineGridsHeight=0;
		public Vector3 mCrossPoint=Vector3.zero;
	}

	public ZoneObject destZo=null;
	public ZoneObject collidZoObject=null;
	public List< CrossLine > mCrossLineList = new List<CrossLine>( 0 );


	public SearchApply ()
	{
		// Six entries are allocated up front; AnalyseThroughGrid appends more when a line crosses
		// more columns and keeps them for later calls.
		for( int i = 0; i < 6; ++i ) {
			CrossLine st = new CrossLine();
			mCrossLineList.Add( st );
		}
	}

	public void OnDestroy()
	{
		mZoneObject = null;
		destZo = null;
		collidZoObject = null;

		for ( int i = 0; i < mPathGridList.Count; ++i ) {
			mPathGridList [ i ].OnDestroy ();
		}
		for ( int i = 0; i < mPathSegmentList.Count; ++i ) {
			mPathSegmentList [ i ].OnDestroy ();
		}
		mPathGridList.Clear ();
		mPathSegmentList.Clear ();
		mCrossLineList.Clear ();
	}

	public void Reset()
	{
		m_fTotalLength = 0.0f;
		m_iCurrentSegmentIndex = 0;
		m_fWalkedLength = 0;
		mPathGridList.Clear ();
		mPathSegmentList.Clear();
	}
	
	private void AddPathSegment( PathSegment segment )
	{
		// Fills only derived fields, so the caller adds the segment to the list itself and must do
		// so in path order. Example: lengths 3 then 4 give prefixes 0 and 3 and a total of 7.
		segment.mDirection = segment.mEndPosition - segment.mStartPosition;
		segment.m_fTotalLengthBeforeMe = m_fTotalLength;
		m_fTotalLength += segment.mDirection.magnitude;
	}

	/// <summary>
	/// Returns -1 when there is nothing to do (rtPos = goPos), 1 when staying inside the current
	/// segment, 0 when stopped before an unplaceable grid, and 2 when advancing to later segments
	/// or clamping at the path end.
	/// </summary>
	public int GoAheadOnPath( ZoneObject zo, float goLen, out Vector3 rtPos, Vector3 goPos )
	{
		// The exact float test works because reaching the end assigns m_fTotalLength to
		// m_fWalkedLength directly, so later calls return -1.
		if( mPathSegmentList.Count < 1 || goLen == 0 || m_fWalkedLength == m_fTotalLength) {
			rtPos = goPos;
			return -1;
		}

		int oldSegmentIndex = m_iCurrentSegmentIndex;
		PathSegment segment = mPathSegmentList[oldSegmentIndex];
		
		float toWalkLen = m_fWalkedLength + goLen;
		float thisEdgeWalkedLength = m_fWalkedLength - segment.m_fTotalLengthBeforeMe;
		
		// Fast path when the step fits in the current segment's remainder: with lengths 3 and 4,
		// walked 2 and goLen 0.5, lp is 2.5 / 3 on segment 0; a zero-length segment uses lp 1.
		if( goLen < ( segment.mDirection.magnitude - thisEdgeWalkedLength ) ) {
			m_fWalkedLength = toWalkLen;
			float lp = segment.mDirection.magnitude< 0.000001f? 1:( thisEdgeWalkedLength + goLen ) / segment.mDirection.magnitude;
			rtPos = Vector3.Lerp( segment.mStartPosition, segment.mEndPosition, lp );
			return 1;
		}
		
		bool canPassable = false;
		// Each segment's grid is checked before testing whether the target distance ends inside
		// it. Example: walked 2 and goLen 2 give toWalkLen 4; segment 0 ends at 3 and segment 1 at
		// 7, so the loop stops at index 1 with lp = (4 - 3) / 4 = 0.25.
		for(int i = oldSegmentIndex; i< mPathSegmentList.Count; ++i)
		{
			PathSegment preSegment = segment;
			segment = mPathSegmentList[i];
			
			float totalLen = segment.m_fTotalLengthBeforeMe + segment.mDirection.magnitude;
			m_iCurrentSegmentIndex = i;
			
			//判断一下是否有可通过
			if ( !AIGridPathFind.Instance.IsGridCanPutZoneObject( segment.mGrid, zo, out collidZoObject ) ) {
				//不让他等太久
				segment = preSegment;
				m_iCurrentSegmentIndex = Mathf.Max( i - 1, oldSegmentIndex );
				canPassable = true;
				break;
			}
			
			if( toWalkLen < totalLen ) {
				break;
			}
		}
		
		if( canPassable ) {
			m_fWalkedLength = segment.m_fTotalLengthBeforeMe + segment.mDirection.magnitude;
			// lp is 1 on both sides of the test, so rtPos is the end point of the chosen segment.
			float lp = segment.mDirection.magnitude<0.000001f?1: segment.mDirection.magnitude / segment.mDirection.magnitude;
			rtPos = Vector3.Lerp( segment.mStartPosition, segment.mEndPosition, lp );
			return 0;
		}
		
		// Beyond the whole path, the walker clamps to the last visited segment's end and marks the
		// path fully walked.
		if( m_fTotalLength < toWalkLen) {
			m_fWalkedLength = m_fTotalLength;
			rtPos = segment.mEndPosition;
		} else {
			m_fWalkedLength = toWalkLen;
			float lp = segment.mDirection.magnitude<0.000001f ? 1 : ( m_fWalkedLength - segment.m_fTotalLengthBeforeMe ) / segment.mDirection.magnitude;
			rtPos = Vector3.Lerp( segment.mStartPosition, segment.mEndPosition, lp );
		}
		return 2;
	}

	int intersectionPoint( Vector3 u1, Vector3 u2, Vector3 v1, Vector3 v2, out Vector3 crPt )
	{
		// Intersects the infinite lines through u1-u2 and v1-v2 in the XZ plane without clamping r
		// to either segment, and crPt keeps u1's y; |denom| below 1e-8 counts as parallel.
		var denom = ( u1.x - u2.x ) * ( v1.z - v2.z ) - ( u1.z - u2.z ) * ( v1.x - v2.x );
		
		var absVal = denom > 0 ? denom : -denom;
		if ( absVal < 1e-8 )
		{
			// Lines are parallel.
			crPt = Vector3.zero;
			return 0;
		}
		crPt = u1;
		
		var r = ( ( u1.x - v1.x ) * ( v1.z - v2.z ) - ( u1.z - v1.z ) * ( v1.x - v2.x ) ) / denom;
		crPt.x += ( u2.x - u1.x ) * r;
		crPt.z += ( u2.z - u1.z ) * r;

		return 1;
	}
	
	/// <summary>
	/// Tests every grid the line s to e crosses, column by column, and returns e if all can hold
	/// zo. Otherwise it sets isBlock and returns s when the block is at the start grid or just
	/// after it, else the center of the last grid that passed. Endpoints in the same grid return e
	/// unchecked.
	/// </summary>
	public Vector3 AnalyseThroughGrid( ZoneObject zo, Vector3 s, Vector3 e, out bool isBlock, bool isKickLiveLive )
	{
		//确认有效目的地
		isBlock = false;
		Vector3 p = Vector3.zero;
		
		Vector2 gs = AIGridPathFind.Instance.TransWorldPositionToGridIndex( s );
		Grid gSGrid = AIGridPathFind.Instance.grids[ ( int )gs.x, ( int )gs.y ];
		
		Vector2 ge = AIGridPathFind.Instance.TransWorldPositionToGridIndex( e );
		Grid gEGrid = AIGridPathFind.Instance.grids[ ( int )ge.x, ( int )ge.y ];
		s.y = 0;
		e.y = 0;

		//起点 终点在同 一个grid
		if ( gSGrid == gEGrid ){
			return e;
		}
		
		//起点与终点的相对关系，是以s为相对原点
		int min_x, min_y;
		int max_x, max_y;
		bool left2Right = false;
		// left2Right is set when the start column is greater than the end column, and decides
		// which endpoint gives the first and last crossing rows and which way columns are walked.
		if ( gSGrid.m_iXIndex > gEGrid.m_iXIndex ){
			left2Right = true;
			min_x = gEGrid.m_iXIndex;
			max_x = gSGrid.m_iXIndex;
		}else{
			min_x = gSGrid.m_iXIndex;
			max_x = gEGrid.m_iXIndex;
		}
		if ( gSGrid.m_iYIndex > gEGrid.m_iYIndex ){
			min_y = gEGrid.m_iYIndex;
			max_y = gSGrid.m_iYIndex;
		}else{
			min_y = gSGrid.m_iYIndex;
			max_y = gEGrid.m_iYIndex;
		}
		
		int row_count = 1;
		CrossLine crossLine = mCrossLineList[ 0 ];
		crossLine.valid = 1;
		crossLine.lineGridsHeight = left2Right ? gEGrid.m_iYIndex : gSGrid.m_iYIndex;
		int m_map_wd = AIGridPathFind.Instance.mMapWd - 1;
		int m_map_ht = AIGridPathFind.Instance.mMapHt - 1;
		int k2 = max_x;
		Grid curGrid = null;
		Grid prevGrid = null;
		Grid destGrid = AIGridPathFind.Instance.grids[ 0, 0 ];
		// One CrossLine per boundary on the right edge of column i, from row 0 to one grid past
		// the top row, intersected with s to e and turned into a row index measured from
		// grids[0,0]; a parallel result stops the scan.
		for( int i = min_x; i < k2; ++i ) {
			if ( row_count < mCrossLineList.Count ){
				crossLine = mCrossLineList[ row_count ];
			}else{
				crossLine = new CrossLine();
				mCrossLineList.Add( crossLine );
			}
			row_count++;
			
			curGrid = AIGridPathFind.Instance.grids[ i, 0 ];
			prevGrid = AIGridPathFind.Instance.grids[ i, m_map_ht ];
			var pg = curGrid.mWorldRightDownPosition;
			var pg2 = prevGrid.mWorldRightDownPosition;
			pg2.z += AIGridPathFind.Instance.gridSize;
			
			crossLine.mCrossPoint = Vector3.zero;
			crossLine.valid = intersectionPoint( pg, pg2, s, e, out crossLine.mCrossPoint );
			if( crossLine.valid > 0 ) {
				crossLine.lineGridsHeight = Mathf.FloorToInt( ( crossLine.mCrossPoint.z - destGrid.mWorldLeftUpPosition.z ) / AIGridPathFind.Instance.gridSize );
				crossLine.lineGridsHeight = Mathf.Min( Mathf.Max( crossLine.lineGridsHeight, min_y ), max_y );
			}
			else {
				break;
			}
		}
		// The closing entry holds the rightmost endpoint's row; start column 2 and end column 4
		// give 1 + 2 + 1 = 4 lines.
		if ( row_count < mCrossLineList.Count ){
			crossLine = mCrossLineList[ row_count ];
		}else{
			crossLine = new CrossLine();
			mCrossLineList.Add( crossLine );
		}
		row_count++;
		crossLine.valid = 1;
		crossLine.lineGridsHeight = left2Right ? gSGrid.m_iYIndex : gEGrid.m_iYIndex;
		
		CrossLine nextLine = null;
		Grid grid1 = gSGrid;
		int offset_value1 = left2Right ? -1 : 1;
		int min_width_index = gSGrid.m_iXIndex;
		k2 = left2Right ? 0 : row_count - 1;
		int row_idx = left2Right ? row_count - 1 : 0;
		// Starting at the start column, each column is checked from one boundary's row to the
		// next, inclusive. For start (2,5) and end (4,3) this covers column 2 from row 5 to the
		// first crossing, column 3 between the two crossings, then column 4 down to row 3.
		while( row_idx != k2 ) {
			//提高一些速度
			crossLine = mCrossLineList[ row_idx ];
			nextLine = mCrossLineList[ row_idx + offset_value1 ];
			int idx_1 = crossLine.lineGridsHeight;
			int idx_2 = nextLine.lineGridsHeight;
			int offset_value2 = idx_2 > idx_1 ? 1 : -1;
			while ( true ) {
				curGrid = AIGridPathFind.Instance.grids[ min_width_index, idx_1 ];
				bool grid_block = AIGridPathFind.Instance.IsGridCanPutZoneObject( curGrid, zo, out collidZoObject );
				if ( !grid_block ) {
					isBlock = true;
					if ( grid1 == gSGrid ) {
						p = s;
					}else {
						p = grid1.mWorldCenterPosition;
					}
					return p;
				}
				grid1 = curGrid;
				if ( idx_1 == idx_2 ) {
					break;
				}
				idx_1 += offset_value2;
			}
			min_width_index += offset_value1;
			row_idx += offset_value1;
		}
		
		// Final check on the end column at lines[k2]'s row; with the loop above it also covers s
		// and e in the same column.
		curGrid = AIGridPathFind.Instance.grids[ gEGrid.m_iXIndex, mCrossLineList [ k2 ].lineGridsHeight ];
		bool grid_block2 = AIGridPathFind.Instance.IsGridCanPutZoneObject( curGrid, zo, out collidZoObject );
		if ( !grid_block2 ) {
			isBlock = true;
			if ( grid1 == gSGrid ) {
				p = s;
			}else {
				p = grid1.mWorldCenterPosition;
			}
			return p;
		}
		p = e;
		return p;
	}
	
	/// <summary>
	/// Reads mPathGridList from its last entry down to index 0, the destination, and needs
	/// mZoneObject set. The first segment starts at the object's position with y 0, and each
	/// segment ends at its grid's center shifted by HALFGRIDSIZE per unit of index difference
	/// toward the next grid. For example, grid (3,4) followed by (4,4) adds HALFGRIDSIZE to x only.
	/// </summary>
	public void BuildPathSegmentList()
	{
		mPathSegmentList.Clear();
		m_fTotalLength = 0.0f;
		m_iCurrentSegmentIndex=0;
		m_fWalkedLength=0;
		
		
		int count = mPathGridList.Count;
		// An empty grid list leaves no segments, so GoAheadOnPath then returns -1.
		if ( count < 1 ){
			return;
		}

		int last_idx = count - 1;
		int curr_x_offset = 0;
		int curr_y_offset = 0;

		PathSegment segment1 = new PathSegment();
		mPathSegmentList.Add( segment1 );
		segment1.mStartPosition = mZoneObject.mGameObject.transform.position;
		segment1.mStartPosition.y = 0;
		segment1.mGrid = mPathGridList[ last_idx ];
		//只有一个节点
		if ( last_idx > 0 )
		{
			curr_x_offset = mPathGridList[ last_idx - 1 ].m_iXIndex - segment1.mGrid.m_iXIndex;
			curr_y_offset = mPathGridList[ last_idx - 1 ].m_iYIndex - segment1.mGrid.m_iYIndex;
		}else{
			// With a single grid there is no next grid to offset toward, so one segment runs to
			// mTargetPosition or the grid center.
			if ( ( mPathGridList[ 0 ].m_iXIndex == m_iTargetGrid_X ) && ( mPathGridList[ 0 ].m_iYIndex == m_iTargetGrid_Y ) ){
				segment1.mEndPosition = mTargetPosition;
				segment1.mEndPosition.y = 0;
			}else{
				segment1.mEndPosition = segment1.mGrid.mWorldCenterPosition;
			}
			AddPathSegment( segment1 );
			return;
		}
		
		segment1.mEndPosition = mPathGridList[ last_idx ].mWorldCenterPosition;
		segment1.mEndPosition.x += curr_x_offset * AIGridPathFind.HALFGRIDSIZE;
		segment1.mEndPosition.z += curr_y_offset * AIGridPathFind.HALFGRIDSIZE;
		AddPathSegment( segment1 );

		PathSegment preSegment = segment1;
		// Covers middle grids only; index 0 is handled below so its end can be mTargetPosition,
		// and each start reuses the previous end to keep the path continuous.
		for ( int i = last_idx - 1; i > 0; --i ){
			curr_x_offset = mPathGridList[ i - 1 ].m_iXIndex - mPathGridList[ i ].m_iXIndex;
			curr_y_offset = mPathGridList[ i - 1 ].m_iYIndex - mPathGridList[ i ].m_iYIndex;
			PathSegment segment2 = new PathSegment();
			mPathSegmentList.Add( segment2 );
			segment2.mGrid = mPathGridList[ i ];
			
			segment2.mStartPosition = preSegment.mEndPosition;
			
			segment2.mEndPosition = segment2.mGrid.mWorldCenterPosition;
			segment2.mEndPosition.x += curr_x_offset * AIGridPathFind.HALFGRIDSIZE;
			segment2.mEndPosition.z += curr_y_offset * AIGridPathFind.HALFGRIDSIZE;
			
			AddPathSegment( segment2 );
			
			preSegment = segment2;
		}
		
		//最后一个点
		PathSegment lastSegment = new PathSegment();
		mPathSegmentList.Add( lastSegment );
		
		lastSegment.mGrid = mPathGridList[ 0 ];
		lastSegment.mStartPosition = preSegment.mEndPosition;
		if ( ( mPathGridList[ 0 ].m_iXIndex == m_iTargetGrid_X ) && ( mPathGridList[ 0 ].m_iYIndex == m_iTargetGrid_Y ) ){
			lastSegment.mEndPosition = mTargetPosition;
			lastSegment.mEndPosition.y = 0;
		}else{
			lastSegment.mEndPosition = lastSegment.mGrid.mWorldCenterPosition;
		}
		AddPathSegment( lastSegment );
	}
}
