/*
 * Defines the record a replay stores for each action. ActionInfo carries a frame, a type and
 * positional lists of bools, vectors and ints, whose meaning depends on the type. MyVector3 holds
 * positions as doubles and converts implicitly to and from Unity's Vector3.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyVector3
{
    public double x;
    public double y;
    public double z;

    public MyVector3()        
    {
        x = 0;
        y = 0;
        z = 0;
    }

    public MyVector3(float _x,float _y,float _z)
    {
        x = _x; y = _y; z = _z;
    }

    public MyVector3(double _x, double _y, double _z)
    {
        x = _x; y = _y; z = _z;
    }

    public static implicit operator MyVector3(Vector3 v3)
    {
        return new MyVector3(v3.x, v3.y, v3.z);
    }

    /// <summary>
    /// Converting back narrows each component to float; a value that came from a Vector3 returns
    /// unchanged.
    /// </summary>
    public static implicit operator Vector3(MyVector3 v3)
    {
        return new Vector3((float)v3.x, (float)v3.y, (float)v3.z);
    }
}

public enum ActionType
{
    CreateRole,
    Attack,
    ChaseTarget,
    Move,
    UseActiveSkill,
    Death,
    GameOver,
    BecomeMonster,
}

public class ActionInfo
{    
    /// <summary>
    /// Battle ID of the acting role, looked up in GameWorld.Roles during replay.
    /// </summary>
    public int m_iBattleID;
    /// <summary>
    /// 第几帧发生得
    /// </summary>
    public int m_iFrame;
    /// <summary>
    /// 发生那一种操作
    /// </summary>
    public ActionType mType;
    /// <summary>
    /// 布尔值放list,节约序列化
    /// </summary>
    public List<bool> mBoolList = new List<bool>();
    /// <summary>
    /// VECTOR3放list,节约序列化
    /// </summary>
    public List<MyVector3> mVector3List = new List<MyVector3>();
    /// <summary>
    /// 行为类 关于Int相关的号码，为了压缩XML大小，将这些号码放Int的List集合里，看那种浪费内存
    /// </summary>
    public List<int> mIntList = new List<int>();

    public ActionInfo()
    {

    }
}
