using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace ZendaVo.Util
{
	public enum LogLevel
	{
		INFO,
		WARNING,
		CRITICAL
	}

	/// <summary>
	/// The battle trace: lines stamped with the level, written to files under the persistent data
	/// path so two clients' logs of one lock-step battle can be compared frame by frame.
	/// WriteLog is the main trace (random draws and decisions), WriteMsgLog the message trace
	/// (moves, speed changes) and WriteMsgLog2 the per-frame state trace.
	/// </summary>
	public class LogWriter
	{
		private StreamWriter _log;
		private StreamWriter _msgLog;
		private StreamWriter _msgLog2;

		public void WriteLog(string message, LogLevel level, bool flush)
		{
			Write(ref _log, "battle.log", message, level, flush);
		}

		public void WriteMsgLog(string message, LogLevel level, bool flush)
		{
			Write(ref _msgLog, "battle_msg.log", message, level, flush);
		}

		public void WriteMsgLog2(string message, LogLevel level = LogLevel.INFO, bool flush = false)
		{
			Write(ref _msgLog2, "battle_msg2.log", message, level, flush);
		}

		private static void Write(ref StreamWriter writer, string fileName, string message, LogLevel level, bool flush)
		{
			try
			{
				if (writer == null)
				{
					string dir = Path.Combine(Application.persistentDataPath, "log");
					Directory.CreateDirectory(dir);
					writer = new StreamWriter(Path.Combine(dir, fileName), false, Encoding.UTF8);
				}
				writer.WriteLine(string.Format("[{0:HH:mm:ss.fff}][{1}] {2}", DateTime.Now, level, message));
				if (flush)
				{
					writer.Flush();
				}
			}
			catch (Exception e)
			{
				// A log that cannot be written must not stop the battle.
				Debug.LogWarning("LogWriter: " + e.Message);
			}
		}

		public void Close()
		{
			if (_log != null) { _log.Close(); _log = null; }
			if (_msgLog != null) { _msgLog.Close(); _msgLog = null; }
			if (_msgLog2 != null) { _msgLog2.Close(); _msgLog2 = null; }
		}
	}

	/// <summary>
	/// The game's own logger: Info/Warning/Critical go to Unity's console and to the main log
	/// file; m_logWriter is the battle trace. Release closes the files when the game quits.
	/// </summary>
	public static class LoggerHelper
	{
		public static LogWriter m_logWriter = new LogWriter();

		public static void Info(object message)
		{
			Debug.Log(message);
			m_logWriter.WriteLog(Convert.ToString(message), LogLevel.INFO, false);
		}

		public static void Warning(object message)
		{
			Debug.LogWarning(message);
			m_logWriter.WriteLog(Convert.ToString(message), LogLevel.WARNING, true);
		}

		public static void Critical(object message)
		{
			Debug.LogError(message);
			m_logWriter.WriteLog(Convert.ToString(message), LogLevel.CRITICAL, true);
		}

		public static void Release()
		{
			m_logWriter.Close();
		}
	}
}
