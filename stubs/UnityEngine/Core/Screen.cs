// Stand-in for Unity (UnityEngine): Screen, Resolution and QualitySettings, keeping the values set on them.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class QualitySettings
	{
		static int s_Level;
		public static int GetQualityLevel() { return s_Level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = index; }
	}
}
