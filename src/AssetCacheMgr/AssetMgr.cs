using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace AssetCacheMgr
{
    /// <summary>
    /// The asset cache, keyed by file name with its extension ("Btn_Skill.prefab", "icon.png",
    /// "body.mat", "shake.asset"). An asset loads once, through Resources under its name without the
    /// extension, and stays cached; instances are copies of it. A prefab that Resources does not have
    /// is made as a blank object that carries the game component whose class has the prefab's name:
    /// skills and other logic classes are found by their prefab name ("SkillZibao.prefab").
    /// Recycled instances are kept per name and handed out again before new copies are made.
    /// </summary>
    public static class AssetMgr
    {
        private static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Stack<GameObject>> _pool = new Dictionary<string, Stack<GameObject>>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, Type> _componentTypes;

        public static Object SynLoadAsset(string fileName)
        {
            Object asset;
            if (_assets.TryGetValue(fileName, out asset) && asset != null)
            {
                return asset;
            }
            int dot = fileName.LastIndexOf('.');
            string path = dot > 0 ? fileName.Substring(0, dot) : fileName;
            string ext = dot > 0 ? fileName.Substring(dot).ToLowerInvariant() : string.Empty;
            if (ext == ".prefab")
            {
                asset = Resources.Load(path, typeof(GameObject)) ?? MakePrefab(path);
            }
            else if (ext == ".png" || ext == ".tga" || ext == ".jpg")
            {
                asset = Resources.Load(path, typeof(Texture2D));
            }
            else if (ext == ".mat")
            {
                asset = Resources.Load(path, typeof(Material));
            }
            else
            {
                asset = Resources.Load(path);
            }
            if (asset == null)
            {
                Debuger.LogError("AssetMgr: no asset " + fileName);
                return null;
            }
            _assets[fileName] = asset;
            return asset;
        }

        public static Object LoadLocalAsset(string fileName)
        {
            return SynLoadAsset(fileName);
        }

        /// <summary>
        /// An active copy of the asset, or a recycled one.
        /// </summary>
        public static Object SynLoadInstance(string fileName)
        {
            Stack<GameObject> pool;
            if (_pool.TryGetValue(fileName, out pool))
            {
                while (pool.Count > 0)
                {
                    GameObject recycled = pool.Pop();
                    if (recycled != null)
                    {
                        recycled.SetActive(true);
                        return recycled;
                    }
                }
            }
            Object asset = SynLoadAsset(fileName);
            if (asset == null)
            {
                return null;
            }
            Object copy = Object.Instantiate(asset);
            GameObject go = copy as GameObject;
            if (go != null)
            {
                go.SetActive(true);
            }
            return copy;
        }

        public static Object LoadLocalInstance(string fileName)
        {
            return SynLoadInstance(fileName);
        }

        /// <summary>
        /// Loads at once and calls back with the name, the instance id and the instance.
        /// </summary>
        public static void LoadInstance(string fileName, Action<string, int, Object> callback)
        {
            Object obj = SynLoadInstance(fileName);
            if (callback != null)
            {
                callback(fileName, obj != null ? obj.GetInstanceID() : 0, obj);
            }
        }

        /// <summary>
        /// Hides the instance and keeps it for the next SynLoadInstance of the same name.
        /// </summary>
        public static void RecycleInstance(string fileName, GameObject go)
        {
            if (go == null)
            {
                return;
            }
            go.SetActive(false);
            Stack<GameObject> pool;
            if (!_pool.TryGetValue(fileName, out pool))
            {
                pool = new Stack<GameObject>();
                _pool.Add(fileName, pool);
            }
            if (!pool.Contains(go))
            {
                pool.Push(go);
            }
        }

        /// <summary>
        /// A blank prefab named path, kept inactive (so its component does not wake) and across scenes.
        /// </summary>
        private static GameObject MakePrefab(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            GameObject go = new GameObject(name);
            go.SetActive(false);
            Object.DontDestroyOnLoad(go);
            Type type = ComponentType(name);
            if (type != null)
            {
                go.AddComponent(type);
            }
            return go;
        }

        /// <summary>
        /// The game's component class of that name; a global one before one in a namespace.
        /// </summary>
        private static Type ComponentType(string name)
        {
            if (_componentTypes == null)
            {
                _componentTypes = new Dictionary<string, Type>();
                foreach (Type t in typeof(AssetMgr).Assembly.GetTypes())
                {
                    if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsNested && !t.IsGenericTypeDefinition
                        && (!_componentTypes.ContainsKey(t.Name) || t.Namespace == null))
                    {
                        _componentTypes[t.Name] = t;
                    }
                }
            }
            Type type;
            _componentTypes.TryGetValue(name, out type);
            return type;
        }
    }
}
