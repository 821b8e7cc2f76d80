using System;

/// <summary>
/// The one address setting: the environment variable GAME_SERVER (host:port, e.g. 127.0.0.1:18080) points the addresses the code
/// names (update servers, account server, platform login, chat gate) at that host. Unset, every address stays as written.
/// </summary>
public static class ServerAddress
{
	public static string Setting { get { return Environment.GetEnvironmentVariable("GAME_SERVER"); } }

	/// <summary>Replaces the url's host[:port] with the setting: "http://203.0.113.10/www/ucenter/" gives "http://127.0.0.1:18080/www/ucenter/".</summary>
	public static string Map(string url)
	{
		string s = Setting;
		int start = url == null ? -1 : url.IndexOf("://", StringComparison.Ordinal);
		if (string.IsNullOrEmpty(s) || start < 0)
		{
			return url;
		}
		start += 3;
		int end = url.IndexOfAny(new char[] { '/', '?', '#' }, start);
		return url.Substring(0, start) + s + (end < 0 ? string.Empty : url.Substring(end));
	}

	/// <summary>The setting's host alone, for a connection given host and port apart (the chat gate); else the host unchanged.</summary>
	public static string Host(string host)
	{
		string s = Setting;
		if (string.IsNullOrEmpty(s))
		{
			return host;
		}
		int colon = s.LastIndexOf(':');
		return colon < 0 ? s : s.Substring(0, colon);
	}
}
