/*
 * Two codes, 0 and 1; MessageType_Box is 0 and so the default value.
 */
namespace Evtarel
{
  public enum GameClientMessageType
  {

    MessageType_Box = 0,
    MessageType_MiniSize = 1
  }

}
