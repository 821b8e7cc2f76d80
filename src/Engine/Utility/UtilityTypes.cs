/*
 * A timer callback contract that takes a timer ID, and log levels numbered 1 to 4.
 */
namespace Engine.Utility
{
	public interface ITimer
	{
		void OnTimer(uint uTimerID);
	}

	public enum LogLevel : int
	{
		LogLevel_Info = 1,
		LogLevel_Error = 2,
		LogLevel_Warning = 3,
		LogLevel_Trace = 4,
	}
}
