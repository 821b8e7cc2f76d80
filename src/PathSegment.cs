/*
 * Stores one path segment's endpoints, direction, grid and the path length before it.
 */
using UnityEngine;
public class PathSegment 
{
	public Vector3 mStartPosition;
	public Vector3 mEndPosition;
	public Vector3 mDirection;
	public Grid mGrid;//格子		
	
	public float m_fTotalLengthBeforeMe;//在我之前的总长度
    public PathSegment()
    {
        
    }

    /// <summary>
    /// Clears only the grid reference; positions and length keep their values.
    /// </summary>
    public void OnDestroy()
    {
        mGrid = null;
    }
}
