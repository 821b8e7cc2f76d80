// Stand-in for Unity (UnityEngine): Resources, TextAsset and AssetBundle. Files under UnityHost.ResourcesPath load as TextAssets,
// prefabs come from builders registered with UnityHost.RegisterPrefab, assets registered with UnityHost.RegisterAsset load as
// blank ones of their type, and other asset types load as blank placeholders named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes = new byte[0];
		public TextAsset() { }
		internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes; }
		public byte[] bytes { get { return m_Bytes; } }
		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
	}

	public static class Resources
	{
		static readonly string[] s_Extensions = { "", ".bytes", ".txt", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".lua" };
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			path = path.Replace('\\', '/').Trim('/');
			Type asset = UnityHost.AssetType(path);
			if (asset != null && type.IsAssignableFrom(asset)) return Placeholder(path, asset);
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = UnityHost.Prefab(path);
				if (prefab != null) return type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponent(type);
				if (type != typeof(Object)) return null;
			}
			string file = FindFile(UnityHost.ResourcesPath, path);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset))) return LoadText(file, Path.GetFileNameWithoutExtension(path));
			if (type == typeof(Object) || type == typeof(TextAsset)) return null;
			return Placeholder(path, type);
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			path = path.Replace('\\', '/').Trim('/');
			List<Object> r = new List<Object>();
			HashSet<string> names = new HashSet<string>();
			foreach (string p in UnityHost.PrefabPaths())
				if (p.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase) || path.Length == 0)
				{
					Object o = Load(p, systemTypeInstance);
					if (o != null && names.Add(p)) r.Add(o);
				}
			string dir = Path.Combine(UnityHost.ResourcesPath, path);
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
				{
					string rel = Path.GetRelativePath(UnityHost.ResourcesPath, f).Replace('\\', '/');
					// The extension is stripped, and Load then tries only the extensions in
					// s_Extensions, so an image such as a .png loads as null for Object or
					// TextAsset and as a placeholder for other types, unlike Unity, which loads it
					// as a texture.
					rel = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
					if (!names.Add(rel)) continue;
					Object o = Load(rel, systemTypeInstance);
					if (o != null) r.Add(o);
				}
			return r.ToArray();
		}

		internal static string FindFile(string root, string path)
		{
			foreach (string ext in s_Extensions)
			{
				string f = Path.Combine(root, path + ext);
				if (File.Exists(f)) return f;
			}
			return null;
		}

		internal static TextAsset LoadText(string file, string name)
		{
			string key = "file:" + Path.GetFullPath(file);
			if (s_Cache.TryGetValue(key, out Object o) && Object.Alive(o)) return (TextAsset)o;
			TextAsset t = new TextAsset(name, File.ReadAllBytes(file));
			s_Cache[key] = t;
			return t;
		}

		// A blank asset of the asked type (Texture2D, Material, AudioClip, ...) named after the path, one per path and type.
		internal static Object Placeholder(string path, Type type)
		{
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
			string key = type.FullName + ":" + path;
			if (s_Cache.TryGetValue(key, out Object o) && Object.Alive(o)) return o;
			o = (Object)GameObject.CreateInstance(type);
			o.m_Name = Path.GetFileName(path);
			s_Cache[key] = o;
			return o;
		}

		internal static void Clear() { s_Cache.Clear(); }
	}

	// A bundle is a folder of files, or a zip archive, at the given path; its files load as TextAssets named after the file.
	public sealed class AssetBundle : Object
	{
		readonly List<Object> m_Assets = new List<Object>();

		public static AssetBundle LoadFromFile(string path)
		{
			AssetBundle b = new AssetBundle { m_Name = Path.GetFileNameWithoutExtension(path) };
			if (Directory.Exists(path))
			{
				foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
					b.m_Assets.Add(new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f)));
			}
			else if (File.Exists(path))
			{
				try
				{
					using (ZipArchive zip = ZipFile.OpenRead(path))
						foreach (ZipArchiveEntry e in zip.Entries)
						{
							if (e.FullName.EndsWith("/")) continue;
							using (Stream s = e.Open()) using (MemoryStream m = new MemoryStream())
							{
								s.CopyTo(m);
								b.m_Assets.Add(new TextAsset(Path.GetFileNameWithoutExtension(e.Name), m.ToArray()));
							}
						}
				}
				catch (InvalidDataException) { b.m_Assets.Add(new TextAsset(b.m_Name, File.ReadAllBytes(path))); }
			}
			else
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return b;
		}

		public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
		public Object[] LoadAllAssets(Type type)
		{
			if (m_Destroyed) return new Object[0];
			if (type.IsAssignableFrom(typeof(TextAsset))) return m_Assets.ToArray();
			return (Object[])Array.CreateInstance(type, 0);
		}
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in m_Assets) o.m_Destroyed = true;
			m_Destroyed = true;
		}
	}
}
