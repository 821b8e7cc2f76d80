/*
 * Scene singleton for the battle HUD. Awake registers the instance. Start finds the loading,
 * skill, progress and movie panels and the sibling GUI object, then hides the panels. Callers
 * switch the panels through setUIBattle, setPlayMoving and playLoading. The static playAnimShow
 * slides a panel in or out by playing its edge animation and position tweens forwards or
 * backwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
	public int uiHideState = 1; //1 show ; 0 hide 
	//单例，便于直接获取UI界面对象
	private static UIManager _instance = null;
	/// <summary>
	/// Holds the last UIManager whose Awake ran, and is null before any Awake.
	/// </summary>
	public static UIManager Instance
	{
		get
		{
			return _instance;
		}
	}
    private GameObject sub_loading;
	public GameObject _GUI;
	private GameObject sub_Panel_Skill;				//技能组件
	private GameObject sub_Panel_Progress; 			//金色倒计时组件
	private GameObject sub_MainGameCover;
	private GameObject sub_MoviePlaying;			//裁切电影
    
    
    List<Animation> animGroup = new List<Animation>(0);
    private void Awake()
    {
		_instance = this;
		uiHideState = 1;
        // sub_MoviePlaying is assigned only in Start, so during Awake this call returns at once.
        setPlayMoving(false);
    }
	private void Start()
	{
		#region 界面界面初始化
		// These lookups must succeed, because playLoading has no null check and must not be called
		// before Start. The other setters skip panels that are missing.
		_GUI = transform.parent.Find("GUI").gameObject;
		sub_loading = transform.Find("Loading").gameObject;
		sub_Panel_Skill = transform.Find("Panel_Skill").gameObject;
		sub_Panel_Progress = transform.Find("Panel_Progress").gameObject;
		sub_MoviePlaying = transform.Find("MoviePlaying").gameObject;

		sub_Panel_Skill.SetActive(false);
		sub_Panel_Progress.SetActive(false);
		sub_loading.SetActive(false);
		sub_MoviePlaying.SetActive(false);
		#endregion

	}
	public void setUIBattle(bool set_b)
	{
		if(sub_Panel_Skill != null)
			sub_Panel_Skill.SetActive(set_b);

		// In Guide tollgates the progress panel is left as it is.
		if(sub_Panel_Progress != null && TollgateAI.Instance.mTollgateType != TollgateType.Guide )
			sub_Panel_Progress.SetActive(set_b);
		
		if(sub_MainGameCover != null)
        	sub_MainGameCover.SetActive(set_b);
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { set_b, set_b });
	}
    public void setPlayMoving(bool play)
    {
        if (sub_MoviePlaying == null) return;
        sub_MoviePlaying.SetActive(play);
    }
    public bool isPlayLoading()
    {
        if (sub_loading == null) return false;
        return sub_loading.activeInHierarchy;
    }
    public void playLoading(bool play)
    {
        sub_loading.SetActive(play);
    }
	public static Animation playAnimShow(GameObject obj, bool isShow)
    {

		Animation [] mAnimationArray = obj.GetComponentsInChildren<Animation>();
		for (int i = 0; i < mAnimationArray.Length; i++) {
			Animation anim = mAnimationArray[i];
		
			AnimationState state = null;
			// When several edge clips exist, the later check wins: L over B, and B over T.
			if (anim["Ani_EdgeMove_T"] != null) {
				state = anim["Ani_EdgeMove_T"];
			}
			if (anim["Ani_EdgeMove_B"] != null) {
				state = anim["Ani_EdgeMove_B"];
			}
			
			if (anim["Ani_EdgeMove_L"] != null) {
				state = anim["Ani_EdgeMove_L"];
			}
			
			
			if (state != null) {
					if(!isShow){
						// Hiding plays the edge clip in reverse from its end.
						state.time = state.length;
						state.speed = -1;
					}else{
						state.time = 0;
						state.speed = 1;
					}
				anim.Play(state.name);
			}
		}

		TweenPosition[] mPositionTweenArray = obj.GetComponentsInChildren<TweenPosition>();
		for (int i = 0; i < mPositionTweenArray.Length; i++) {
			TweenPosition tween = mPositionTweenArray[i];
			// The finish callback is attached only when obj itself carries a Panel_Progress.
			Panel_Progress panel = obj.GetComponent<Panel_Progress>();
			if (panel != null)
			{
				tween.SetOnFinished(new EventDelegate.Callback(panel.onTweenFinish));
			}
			// Set the direction, then rewind so repeated shows and hides start from that direction's beginning;
			// Play(false) runs it backwards.
			if(!isShow){
				tween.Play(false);
			}else{
				tween.Play();
			}
			tween.ResetToBeginning();
		}
		// Returns the first Animation among obj and its children, or null when there is none. This
		// is not necessarily the one that played a clip.
		if (mAnimationArray.Length > 0) {
			return mAnimationArray[0];
		}		
		return null;
    }

	public void playUIOut()
	{
	}
	void Update()
	{
		
	}
	public void SetActive(bool isVisible) {
		this.gameObject.SetActive(isVisible);
	}
}
