// Stand-in for Unity (UnityEngine): Gizmos, editor drawing aids; nothing is drawn, the colour is kept.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
