// The stand-in's host API (not a Unity type): the host program and tests set the root folder, register scenes and prefabs, and step frames.
// Internally it keeps the live objects and runs the MonoBehaviour lifecycle in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class UnityHost
	{
		static string s_Root = Path.Combine(Path.GetTempPath(), "unity-standin");
		static string s_ResourcesPath;
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Type> s_AssetTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<(Object obj, float time)> s_PendingDestroy = new List<(Object, float)>();
		static List<Component> s_Deferred;
		static int s_DeferDepth;
		static float s_FixedTime;
		static string s_PendingScene;
		static AsyncOperation s_PendingSceneOp;

		/// <summary>Folder under which persistentDataPath, temporaryCachePath, dataPath and (by default) Resources live.</summary>
		public static string Root { get { return s_Root; } set { s_Root = value; PlayerPrefs.Reload(); } }
		/// <summary>Folder searched by Resources.Load for files; defaults to Root/Resources.</summary>
		public static string ResourcesPath { get { return s_ResourcesPath ?? Path.Combine(s_Root, "Resources"); } set { s_ResourcesPath = value; } }
		/// <summary>Game time of one frame before timeScale; default 1/30 s.</summary>
		public static float FrameTime { get; set; } = 1f / 30f;
		public static bool QuitRequested { get; internal set; }
		/// <summary>What Application.platform answers; default WindowsPlayer.</summary>
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.WindowsPlayer;
		internal static bool BuildingPrefab { get; private set; }
		/// <summary>Raised at the start of each frame, after Time advanced (engine components such as input use it).</summary>
		internal static event Action FrameStarted;

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
		public static void RegisterPrefab(string resourcesPath, Func<GameObject> build) { s_PrefabBuilders[Norm(resourcesPath)] = build; s_Prefabs.Remove(Norm(resourcesPath)); }
		/// <summary>An asset other than a prefab (a ScriptableObject, ...): Resources.Load of the path gives a blank one of the type.</summary>
		public static void RegisterAsset(string resourcesPath, Type type) { s_AssetTypes[Norm(resourcesPath)] = type; }
		internal static Type AssetType(string path) { s_AssetTypes.TryGetValue(Norm(path), out Type type); return type; }
		internal static IEnumerable<string> PrefabPaths() { return new List<string>(s_PrefabBuilders.Keys); }
		static string Norm(string p) { return p.Replace('\\', '/').Trim('/'); }

		// The prefab template for a Resources path, built once on first use and kept outside any scene.
		internal static GameObject Prefab(string path)
		{
			path = Norm(path);
			if (s_Prefabs.TryGetValue(path, out GameObject go) && Object.Alive(go)) return go;
			if (!s_PrefabBuilders.TryGetValue(path, out Func<GameObject> build)) return null;
			bool was = BuildingPrefab;
			BuildingPrefab = true;
			try { go = build(); }
			finally { BuildingPrefab = was; }
			if (go != null) s_Prefabs[path] = go;
			return go;
		}

		// The Resources path a prefab template was built for (Network.Instantiate names the prefab so to the other peers).
		internal static string PrefabPath(GameObject prefab)
		{
			foreach (KeyValuePair<string, GameObject> p in s_Prefabs) if (p.Value == prefab) return p.Key;
			return null;
		}

		public static void LoadScene(string name)
		{
			if (!s_Scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder registered."); return; }
			foreach (GameObject go in s_GameObjects.ToArray())
				if (Object.Alive(go) && go.m_InScene && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			Compact();
			Application.s_LoadedLevelName = name;
			Application.s_LoadedLevel = IndexOfScene(name);
			BeginDefer();
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { EndDefer(); }
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (Object.Alive(mb)) Lifecycle(mb, "OnLevelWasLoaded", Application.s_LoadedLevel);
		}
		static int IndexOfScene(string name)
		{
			int i = 0;
			foreach (string k in s_Scenes.Keys) { if (k == name) return i; i++; }
			return -1;
		}
		// Application.LoadLevel(Async): the change happens at the end of the current (or next) frame, as in Unity.
		internal static void RequestScene(string name, AsyncOperation op)
		{
			s_PendingScene = name; s_PendingSceneOp = op;
		}

		/// <summary>One frame: Time, Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end-of-frame coroutines, Destroy, scene change.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			FrameStarted?.Invoke();
			RunStarts();
			while (s_FixedTime + Time.fixedDeltaTime <= Time.time)
			{
				s_FixedTime += Time.fixedDeltaTime;
				Time.s_InFixed = true;
				try { RunAll("FixedUpdate"); }
				finally { Time.s_InFixed = false; }
			}
			RunAll("Update");
			Invokes.Run();
			Coroutines.Resume(Coroutine.Phase.Update);
			RunAll("LateUpdate");
			Coroutines.Resume(Coroutine.Phase.EndOfFrame);
			RunDestroys();
			if (s_PendingScene != null)
			{
				AsyncOperation op = s_PendingSceneOp;
				if (op == null || op.allowSceneActivation)
				{
					string name = s_PendingScene;
					s_PendingScene = null; s_PendingSceneOp = null;
					LoadScene(name);
					if (op != null) { op.m_Progress = 1f; op.m_Done = true; }
				}
				else op.m_Progress = 0.9f;
			}
		}

		/// <summary>Steps frames, one per FrameTime of real time as a player would, until maxFrames have run or
		/// Application.Quit was called; returns the number of frames run.</summary>
		public static int Run(int maxFrames)
		{
			int ran = 0;
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			while (ran < maxFrames && !QuitRequested)
			{
				Step(); ran++;
				int ahead = (int)(ran * FrameTime * 1000 - clock.ElapsedMilliseconds);
				if (ahead > 0) System.Threading.Thread.Sleep(ahead);
			}
			return ran;
		}

		/// <summary>Destroys everything and clears all state (for tests). Registered scenes and prefab builders are kept.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (Object.Alive(go) && (object)go.m_Transform.m_Parent == null) DestroyNow(go);
			s_GameObjects.Clear(); s_Behaviours.Clear(); s_PendingDestroy.Clear(); s_Prefabs.Clear();
			Coroutines.s_All.Clear(); Invokes.Clear(); Resources.Clear();
			s_Deferred = null; s_DeferDepth = 0; s_FixedTime = 0f; s_PendingScene = null; s_PendingSceneOp = null;
			QuitRequested = false;
			Time.Reset();
			Application.s_LoadedLevel = 0; Application.s_LoadedLevelName = "";
		}

		// ----- object registry -----
		internal static void Register(GameObject go) { s_GameObjects.Add(go); }
		internal static IEnumerable<GameObject> LiveGameObjects()
		{
			foreach (GameObject go in s_GameObjects.ToArray()) if (Object.Alive(go) && go.m_InScene) yield return go;
		}
		internal static List<Object> AllLive(Type type, bool includeInactive)
		{
			List<Object> r = new List<Object>();
			bool wantGo = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject go in LiveGameObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (wantGo) r.Add(go);
				foreach (Component c in go.m_Components) if (Object.Alive(c) && type.IsInstanceOfType(c)) r.Add(c);
			}
			return r;
		}
		static void Compact()
		{
			s_GameObjects.RemoveAll(g => g.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		// ----- lifecycle -----
		static bool Live(GameObject go) { return go.m_InScene && go.activeInHierarchy && Object.Alive(go); }

		internal static object Lifecycle(MonoBehaviour mb, string message, object arg = null)
		{
			var m = Messages.Find(mb.GetType(), message);
			return m == null ? null : Messages.Invoke(mb, m, arg);
		}

		static void BeginDefer() { if (s_DeferDepth++ == 0) s_Deferred = new List<Component>(); }
		static void EndDefer()
		{
			if (--s_DeferDepth > 0) return;
			List<Component> list = s_Deferred;
			s_Deferred = null;
			foreach (Component c in list) Awaken(c);
		}
		internal static void RunDeferred(Action build)
		{
			BeginDefer();
			try { build(); }
			finally { EndDefer(); }
		}

		internal static void ComponentAdded(Component c)
		{
			if (!c.m_GameObject.m_InScene) return;
			if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
			if (s_Deferred != null) s_Deferred.Add(c); else Awaken(c);
		}

		// Awake (once) and OnEnable for a component whose object is live.
		static void Awaken(Component c)
		{
			if (!Object.Alive(c) || !c.m_GameObject.m_InScene) return;
			if (!c.m_EngineAwake) { c.m_EngineAwake = true; c.OnEngineAwake(); }
			if (!(c is MonoBehaviour mb) || !Live(c.m_GameObject)) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Lifecycle(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled && Object.Alive(mb) && Live(mb.m_GameObject))
			{
				mb.m_OnEnableCalled = true;
				Lifecycle(mb, "OnEnable");
			}
		}
		static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			Lifecycle(mb, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !b.m_GameObject.m_InScene) return;
			if (b.m_Enabled) { if (s_Deferred == null) Awaken(mb); }
			else Disable(mb);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!go.m_InScene) return;
			List<Component> all = new List<Component>();
			go.Collect(typeof(Component), all, true, true);
			foreach (Component c in all)
			{
				if (!(c is MonoBehaviour mb) || !Object.Alive(mb)) continue;
				if (nowActive) { if (s_Deferred != null) s_Deferred.Add(mb); else Awaken(mb); }
				else if (!mb.m_GameObject.activeInHierarchy) { Disable(mb); Coroutines.StopAll(mb); }
			}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started || !mb.m_Awoken || !Object.Alive(mb) || !mb.m_Enabled || !Live(mb.m_GameObject)) continue;
					mb.m_Started = true; any = true;
					if (Lifecycle(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
				}
				if (!any) break;
			}
		}

		static void RunAll(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Object.Alive(mb) && mb.m_Enabled && Live(mb.m_GameObject)) Lifecycle(mb, message);
		}

		// Application.Quit: OnApplicationQuit on every live behaviour, then the flag the host reads.
		internal static void Quit()
		{
			if (QuitRequested) return;
			foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (Object.Alive(mb)) Lifecycle(mb, "OnApplicationQuit");
			QuitRequested = true;
		}

		// ----- destroying -----
		internal static void ScheduleDestroy(Object obj, float delay) { s_PendingDestroy.Add((obj, Time.time + Math.Max(0f, delay))); }

		static void RunDestroys()
		{
			List<(Object obj, float time)> due = s_PendingDestroy.FindAll(p => p.time <= Time.time);
			s_PendingDestroy.RemoveAll(p => p.time <= Time.time);
			foreach (var p in due) DestroyNow(p.obj);
			Compact();
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is GameObject go)
			{
				List<Component> all = new List<Component>();
				go.Collect(typeof(Component), all, true, true);
				foreach (Component c in all) if (c is MonoBehaviour mb && Object.Alive(mb)) Disable(mb);
				DestroyTree(go);
				go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.m_GameObject.m_Components.Remove(c);
			}
			else obj.m_Destroyed = true;
		}
		static void DestroyTree(GameObject go)
		{
			foreach (Transform t in go.m_Transform.m_Children.ToArray()) if (Object.Alive(t.m_GameObject)) DestroyTree(t.m_GameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			go.m_Destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour mb)
			{
				Disable(mb);
				if (mb.m_Awoken) Lifecycle(mb, "OnDestroy");
				Coroutines.StopAll(mb);
				Invokes.Cancel(mb, null);
			}
			if (c.m_EngineAwake) c.OnEngineDestroy();
			c.m_Destroyed = true;
		}
	}
}
