/*
 * Plays named legacy Animation clips on a GameObject: walk or run looped, root looped for idle,
 * and root2 once with its length returned. With a null object it logs an error and leaves the
 * Animation reference null, so later calls would throw.
 */
using UnityEngine;

class fsAnimationControler
{
    Animation _a = null;
    GameObject gameObject;
    public fsAnimationControler( GameObject go )
    {
        if( go == null ) 
        {
            Debuger.LogError( "fsRoleControler_0" );
            return;
        }
        
        gameObject = go;

        // Stays null when the object has no Animation component.
        _a = gameObject.GetComponent<Animation>();
    }

    /// <summary>
    /// 是否有跑动动作
    /// </summary>
    /// <returns></returns>
    public bool CanWalk()
    {
       if(_a.GetClip("walk") != null)
       {
           return true;
       }
       return false;
    }
    public void Run()
    {
        // Prefers walk, falls back to run, and does nothing when neither clip exists.
        if( _a.GetClip( "walk" ) != null ) {
            _a[ "walk" ].wrapMode = WrapMode.Loop;
            _a.CrossFade( "walk" );
        }
        else if( _a.GetClip( "run" ) != null ) {
            _a[ "run" ].wrapMode = WrapMode.Loop;
            _a.CrossFade( "run" );
        }
    }

    public void StandBy()
    {
        if( _a.GetClip( "root" ) == null )
            return;
        _a[ "root" ].wrapMode = WrapMode.Loop;
        _a.CrossFade( "root" );
    }

    public float Show()
    {
        if( _a.GetClip( "root2" ) == null )
            return 0.0f;
        _a[ "root2" ].wrapMode = WrapMode.Once;
        _a.CrossFade( "root2" );
        // Returns the clip length in seconds; 0 means there is no root2 clip.
        return _a[ "root2" ].clip.length;
    }

    public bool IsPlaying()
    {
        return _a.isPlaying;
    }
}
