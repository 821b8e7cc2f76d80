/// <summary>
/// 存放人物数据
/// </summary>
public class RoleData
{
    public int m_iRoleID;
    public RoleLogic mRole;
}
