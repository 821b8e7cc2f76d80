/*
 * Each right is a separate bit from 1 to 8192, so a set of rights ORs them together, e.g.
 * RightKey_Login|RightKey_Broadcast is 5, and a single right is tested with AND.
 */
namespace Evtarel
{
  public enum GMToolRightKey
  {

    RightKey_Login = 1,
    RightKey_AccountManage = 2,
    RightKey_Broadcast = 4,
    RightKey_ChatMonitor = 8,
    RightKey_ShutDownNotify = 16,
    RightKey_Punish = 32,
    RightKey_PlayerInfo = 64,
    RightKey_LogQuery = 128,
    RightKey_OnlineQA = 256,
    RightKey_ProductionCenter = 512,
    RightKey_Namecontrol = 1024,
    RightKey_SetRecvQuestion = 2048,
    RightKey_NewVersion = 4096,
    RightKey_GMCommand = 8192
  }

}
