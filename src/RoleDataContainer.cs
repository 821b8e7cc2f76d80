/*
 * Scene component holding partner RoleData entries behind a static Instance that Awake sets, so
 * Instance stays null until one has awoken, and the last one to wake replaces it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 存放伙伴的数据结构
/// </summary>
public class RoleDataContainer : MonoBehaviour
{
    public List<RoleData> mRoleDataList = new List<RoleData>();
    private static RoleDataContainer _instance = null;

    public static RoleDataContainer Instance
    {
        get
        {
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
    }
    public RoleData GetRoleData(int roleID)
    {
        for (int i = 0; i < mRoleDataList.Count; i++)
        {
            if (mRoleDataList[i].m_iRoleID == roleID)
            {
                return mRoleDataList[i];
            }
        }
        return null;
    }
    public void AddRoleData(RoleData roleData)
    {
        // Contains compares references, so two entries with the same m_iRoleID are both kept, and
        // GetRoleData returns the earlier one.
        if (!mRoleDataList.Contains(roleData))
        {
            mRoleDataList.Add(roleData);
        }
    }
}
