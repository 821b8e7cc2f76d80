// Stand-in for Unity (UnityEngine): renderers, materials, shaders, textures and meshes, keeping the values set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Shared = new Material[0];
		[NonSerialized] Material[] m_Instances;   // this renderer's own copies; an Instantiate copy makes its own

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
			set { m_Shared = new Material[] { value }; m_Instances = null; }
		}
		// Like Unity, the first read of material/materials gives this renderer its own copies of the shared materials
		// (a renderer with none gets a default one).
		public Material[] materials
		{
			get
			{
				if (m_Instances == null)
				{
					if (m_Shared.Length == 0) m_Shared = new Material[] { new Material() { name = "Default-Material" } };
					m_Instances = new Material[m_Shared.Length];
					for (int i = 0; i < m_Shared.Length; i++)
						if (m_Shared[i] != null) m_Instances[i] = new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
					m_Shared = (Material[])m_Instances.Clone();
				}
				return m_Instances;
			}
			set
			{
				m_Shared = value == null ? new Material[0] : (Material[])value.Clone();
				m_Instances = (Material[])m_Shared.Clone();
			}
		}
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { materials = new Material[] { value }; }
		}
		// World bounds: a unit box moved, turned and scaled by the transform (no mesh data is kept).
		public Bounds bounds { get { return Collider.WorldBox(transform, Vector3.zero, Vector3.one); } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];
		float m_StartWidth = 1f, m_EndWidth = 1f;
		Color m_StartColor = Color.white, m_EndColor = Color.white;

		public void SetWidth(float start, float end) { m_StartWidth = start; m_EndWidth = end; }
		public void SetColors(Color start, Color end) { m_StartColor = start; m_EndColor = end; }
		public void SetVertexCount(int count) { Array.Resize(ref m_Positions, Math.Max(0, count)); }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
	}

	// Only the texture coordinates and the number of sub-meshes are kept.
	public class Mesh : Object
	{
		int m_SubMeshCount = 1;

		public Mesh() { }
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int subMeshCount { get { return m_SubMeshCount; } }

		// Appends the texture coordinates of each distinct mesh; one sub-mesh per instance unless merged.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			List<Vector2> uvs = new List<Vector2>();
			HashSet<Mesh> seen = new HashSet<Mesh>();
			int parts = 0;
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				parts++;
				if (seen.Add(ci.mesh)) uvs.AddRange(ci.mesh.uv);
			}
			uv = uvs.ToArray();
			m_SubMeshCount = mergeSubMeshes ? 1 : Math.Max(1, parts);
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static int globalMaximumLOD { get; set; } = int.MaxValue;

		public Shader() { }
		// Every shader name is known: the same Shader object comes back for the same name.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s) || !s) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	// Properties are kept by name; one not set reads as Unity's default (white colour, zero, no texture).
	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material() : this(Shader.Find("Standard")) { }
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			foreach (KeyValuePair<string, object> p in source.m_Props) m_Props[p.Key] = p.Value;
		}
		// Instantiate gives the copy its own property table.
		internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return Get("_MainTex.offset", Vector2.zero); } set { m_Props["_MainTex.offset"] = value; } }
		public Vector2 mainTextureScale { get { return Get("_MainTex.scale", Vector2.one); } set { m_Props["_MainTex.scale"] = value; } }

		T Get<T>(string name, T fallback) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback; }
		public bool HasProperty(string name) { return m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
		public void SetColor(string name, Color value) { m_Props[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
	}

	public class Texture : Object
	{
		public Texture() { }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Light : Behaviour { }
	public class LensFlare : Behaviour { }

	public static class StaticBatchingUtility
	{
		// Static batching only changes how meshes are drawn: nothing to do here.
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
