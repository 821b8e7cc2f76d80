using UnityEngine;

/// <summary>
/// Holds tuning values only; the empty Start and Update do nothing.
/// </summary>
public class Altar_Param : MonoBehaviour {
	public float min_disappearA_time_diamond = 1; // 在获取钻石的特效动画的时候动态改变
	public float min_disappearA_time_stone = 1; // 在获取灵石的特效动画的时候动态改变
	public float min_disappearA_time_scroll = 1; // 在获取古卷的特效动画的时候动态改变
	public float disappearB_elapsed_time = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
