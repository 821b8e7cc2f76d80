/*
 * Exposes a read-only static load-finished flag and holds a scroll bar with timing and progress
 * values.
 */
using UnityEngine;
using ZendaVo.Util;

public class Loading : MonoBehaviour 
{
    public static bool LoadOver
    {
        get { return _bLoadOver; }
    }
    private static bool _bLoadOver = false;
	
	UIScrollBar	bar ;
	
	public	float	time,
				lastPrc ;
	float	firstPrc = 0.0f ;
	public float	timeTime	= 3.0f;
}
