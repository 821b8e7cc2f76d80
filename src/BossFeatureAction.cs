/*
 * Plays a timed list of animation clips on the boss object. Start sorts the entries by time and
 * records the start moment. Update then plays the entries in order as the time since start passes
 * each entry's time.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossFeatureAction : MonoBehaviour 
{
	[HideInInspector][SerializeField]
	List<BFAction> _listAction = new List<BFAction>(0);
	public List<BFAction> listAction
	{
		get
		{
			return _listAction; 
		}
		set
		{
			_listAction = value;
		}
	}

	[HideInInspector]
	[SerializeField]
	public GameObject boss = null;

	[System.Serializable]
	public class BFAction
	{
		public float time;
		public string name;
	}

	float startTime;
	float passTime;
	int actionIndex;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
		actionIndex = 0;
		//按时间排序
		listAction.Sort(new System.Comparison<BFAction>((a, b) => {
			if (a.time < b.time) return -1;
			if (a.time > b.time) return 1;
			return 0;
		}));
	}
	
	// Update is called once per frame
	void Update () {
		passTime = Time.time - startTime;
		if (listAction.Count > actionIndex) {
			// The test is strictly greater-than, and Update moves at most one entry per frame, so
			// two entries at time 1.0 play on consecutive frames. The index still advances when
			// boss or its Animation is missing, so that entry is skipped rather than retried.
			if (passTime > listAction [actionIndex].time) {
				if (boss != null) {
					Animation anim = boss.GetComponent<Animation> ();
					if (anim != null) {
						anim.CrossFade (listAction [actionIndex].name);
					}
				}
				actionIndex ++;
			}
		} 
	}
}
