/*
 * Single-bit values 1 to 16 plus Bitmask_None at 0, so several combine into one mask, e.g.
 * Bitmask_Compress|Bitmask_Encrypt is 3.
 */
namespace Evtarel
{
  public enum FrameHeader
  {

    Bitmask_None = 0,
    Bitmask_Compress = 1,
    Bitmask_Encrypt = 2,
    Bitmask_Header = 4,
    Bitmask_NoHeadLen = 8,
    Bitmask_Reconnect = 16
  }

}
