using UnityEngine;

public class RandomTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    for (int i = 0; i < 10; i++)
	    {
	        // The seed is reset on every iteration, so all ten logged values are the same.
	        Random.seed = -490755124;
	        Debuger.Log("第" + i + "个随机数为： " + Random.Range(0,10));
	    }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
