// Stand-in for Unity (UnityEngine): WWW and WWWForm, doing the real request in the background (http/https through HttpClient,
// file:// and jar:file://<dataPath>!/assets/<file> read from disk); isDone turns true when it completes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Collects form fields to post URL-encoded and runs each WWW's request on a background task,
	/// whose results the getters show only once isDone is true.
	/// </summary>
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}

	public sealed class WWW
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.m_Fields)) { }

		WWW(string url, HttpContent post)
		{
			Task.Run(async () =>
			{
				try { m_Bytes = await Fetch(url, post); }
				catch (Exception e) { m_Error = e is HttpRequestException h && h.StatusCode != null ? (int)h.StatusCode + " " + h.StatusCode : e.Message; }
				finally { m_Done = true; }
			});
		}

		static async Task<byte[]> Fetch(string url, HttpContent post)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				using (HttpResponseMessage r = post == null ? await s_Client.GetAsync(url) : await s_Client.PostAsync(url, post))
				{
					r.EnsureSuccessStatusCode();
					return await r.Content.ReadAsByteArrayAsync();
				}
			}
			return File.ReadAllBytes(LocalPath(url));
		}

		static string LocalPath(string url)
		{
			int bang = url.IndexOf("!/", StringComparison.Ordinal);
			if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase) && bang >= 0)
				return Path.Combine(Application.dataPath, url.Substring(bang + 2));
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return Uri.UnescapeDataString(url.Substring(7));
			return url;
		}

		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Only 0 or 1 in this stub; Unity reports partial progress in between.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public string text
		{
			get
			{
				if (!m_Done) return "";
				byte[] b = m_Bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
	}
}
