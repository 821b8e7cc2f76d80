/*
 * Three codes 0 to 2; GmServerMessageType_Info is 0 and so the default value.
 */
namespace Evtarel
{
  public enum GmServerMessageType
  {

    GmServerMessageType_Info = 0,
    GmServerMessageType_Warning = 1,
    GmServerMessageType_Error = 2
  }

}
