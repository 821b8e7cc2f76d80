// Stand-in for Unity UI (UnityEngine.UI): InputField, a text entry box keeping its text.
namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
