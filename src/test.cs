/*
 * Test scene that fills five named containers with 20 prefab instances each, textured with
 * consecutive icons loaded from Resources. Awake finds the containers and the label by name and
 * builds the instances, and Update shows the frame rate in the label every frame.
 */
using UnityEngine;
public class test : MonoBehaviour {

    private GameObject _prefabT = null;
    GameObject _TestObjs0= null;
    GameObject _TestObjs1= null;
    GameObject _TestObjs2= null;
    GameObject _TestObjs3= null;
    GameObject _TestObjs4= null;

    UILabel Label;
    float pT = 0;
    int nF = 0;
	// Use this for initialization
    void Awake()
    {
        // Looks up a scene object named "Label" and uses its UILabel for the frame rate.
        Label = (GameObject.Find("Label")).GetComponent<UILabel>();
        _TestObjs0 = GameObject.Find("TestObjs0");
        _TestObjs1 = GameObject.Find("TestObjs1");
        _TestObjs2 = GameObject.Find("TestObjs2");
        _TestObjs3 = GameObject.Find("TestObjs3");
        _TestObjs4 = GameObject.Find("TestObjs4");

        // Loads the prefab that NGUITools.AddChild instantiates under each container below.
        _prefabT = Resources.Load("UI/Prefab/TestObj") as GameObject;
        // At least 100 textures are needed. Containers 0 to 4 take indices 0–19, 20–39, 40–59,
        // 60–79 and 80–99.
        Texture[] all = Resources.LoadAll<Texture>("UI/Textures/Icon_Skill");
        for (int i = 0; i < 20; i++)
        {
            // Each instance's UITexture gets its icon straight after being added.
            GameObject childT = NGUITools.AddChild(_TestObjs0, _prefabT);
            UITexture texture = childT.GetComponent<UITexture>();
            texture.mainTexture = all[i];
        }

        for (int i = 0; i < 20; i++)
        {
            GameObject childT = NGUITools.AddChild(_TestObjs1, _prefabT);
            UITexture texture = childT.GetComponent<UITexture>();
            texture.mainTexture = all[i+20];
        }

        for (int i = 0; i < 20; i++)
        {
            GameObject childT = NGUITools.AddChild(_TestObjs2, _prefabT);
            UITexture texture = childT.GetComponent<UITexture>();
            texture.mainTexture = all[i+40];
        }

        for (int i = 0; i < 20; i++)
        {
            GameObject childT = NGUITools.AddChild(_TestObjs3, _prefabT);
            UITexture texture = childT.GetComponent<UITexture>();
            texture.mainTexture = all[i+60];
        }

        for (int i = 0; i < 20; i++)
        {
            GameObject childT = NGUITools.AddChild(_TestObjs4, _prefabT);
            UITexture texture = childT.GetComponent<UITexture>();
            texture.mainTexture = all[i+80];
        }
    }
	void Start () {

        pT = Time.time;
	
	}
	
	// Update is called once per frame
	void Update () {
        // Derived from the last frame's deltaTime alone; for example, 0.02 seconds shows
        // "fps:50.0".
        Label.text = "fps:" + string.Format("{0:f1}",  (1.0f / Time.deltaTime));
	}
    
}
