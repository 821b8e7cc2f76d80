/*
 * Consecutive codes 0 to 4, with AccountNone as the zero and default value.
 */
namespace Evtarel
{
  public enum GMOptKey
  {

    AccountNone = 0,
    AccountCreate = 1,
    AccountDelete = 2,
    AccountPasswordModify = 3,
    AccountPriModify = 4
  }

}
