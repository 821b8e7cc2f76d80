/*
 * Names only the value 2, as ChatType_Map; the default value 0 has no named member.
 */
namespace Evtarel
{
  public enum ChatType
  {

    ChatType_Map = 2
  }

}
