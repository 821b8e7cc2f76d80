/*
 * Plain record of a role's ID, level, star count and position.
 */
using UnityEngine;

public class RoleReplayData
{
    public int m_iRoleID;
    public int m_iLevel;
    public MyVector3 mPosition = Vector3.zero;
    public int m_iStar;
    public RoleReplayData()
    {

    }
}
