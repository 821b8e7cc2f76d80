using UnityEngine;

public class netWorkFrame : MonoBehaviour 
{
	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update () 
	{
        // Ticks the web request manager, then the socket manager, once per frame.
        bsWebRequestManager.GetInstance().Update();
        TcpManager.instance().Update();
	}
}
