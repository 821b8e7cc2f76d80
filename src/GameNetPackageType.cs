/// <summary>
/// Lock-step command type ids for GameNetManager.AddToTurnPackage; they are the MsgTypes ids of the
/// same requests.
/// </summary>
public enum GameNetPackageType
{
    GNPT_ChaseTargetReq = MsgTypes.MSG_CHASETARGET_REQ,
    GNPT_PutRoleReq = MsgTypes.MSG_PUTROLE_REQ,
    GNPT_AllFireReq = MsgTypes.MSG_ALLFIRE_REQ,
}

/// <summary>
/// The same ids under the names RoleLogic sends its skill and move requests with.
/// </summary>
public static class P
{
    public enum E_Pro
    {
        PLAYER_MOVE_SYC = MsgTypes.MSG_PLAYERMOVE_REQ,
        SKILL_USE_SYC = MsgTypes.MSG_USESKILL_REQ,
    }
}

/// <summary>
/// Kinds of PVP mirror record for GameDriver.createMirrorData; 0 is a role (as PVPTollgate passes it).
/// </summary>
public enum MIRROR_NTF_ID
{
    ADD_EFFECT = 1,
}
