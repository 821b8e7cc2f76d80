using UnityEngine;

public class GuideBegin : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Switches scenes on the first frame. The scene must be listed in the build settings.
        Application.LoadLevel("GuideBeforeScene");
	}

}
