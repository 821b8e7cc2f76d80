// Stand-in for Unity (UnityEngine): ScriptableObject, the base of data assets that are not on a GameObject.
namespace UnityEngine
{
	public class ScriptableObject : Object { }
}
