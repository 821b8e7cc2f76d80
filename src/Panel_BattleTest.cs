/*
 * Drives a battle test screen where up to four partner slots and four enemy slots each take
 * comma-separated text. The start button validates every non-blank slot, fills the public partner
 * and enemy lists, sets static record and replay flags, and loads the test scene. The replay
 * button only requires a non-empty ID before setting the replay flag and loading the same scene.
 * Any rejected input shows the error label, which is hidden again when a tween on it finishes.
 * Awake publishes the panel through a static Instance, so other code can read the collected lists
 * after the scene changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗测试
/// </summary>
public class Panel_BattleTest : BaseItem 
{

    public GameObject Btn_BattleStart;
    public GameObject Btn_Replay;

    public GameObject Partners;
    public GameObject Enemies;

    public UILabel Lab_ErrorContent;
    public UIInput ReplayID;

    /// <summary>
    /// Assigned in Awake, so the most recently awakened panel wins and the value stays null before
    /// any panel has awakened.
    /// </summary>
    private static Panel_BattleTest _instance = null;
    public static Panel_BattleTest Instance
    {
        get
        {
            return _instance;
        }
    }

    public List<string> mPartnerInfoList = new List<string>();
    public List<string> mEnemyInfoList = new List<string>();

    protected override void Awake()
    {
        _instance = this;

        base.Awake();

        Lab_ErrorContent.gameObject.SetActive(false);
    }

    protected override void Start()
    {
        base.Start();

        Partners.GetChild("Partner1").GetComponent<UIInput>().value = "1064,50,5";
        Partners.GetChild("Partner2").GetComponent<UIInput>().value = "1059,5,5";
        Partners.GetChild("Partner3").GetComponent<UIInput>().value = String.Empty;

        Enemies.GetChild("Enemy1").GetComponent<UIInput>().value = "1001,5,5";
        Enemies.GetChild("Enemy2").GetComponent<UIInput>().value = "1001,5,5";
        Enemies.GetChild("Enemy3").GetComponent<UIInput>().value = "1001,5,5";
        Enemies.GetChild("Enemy4").GetComponent<UIInput>().value = "1001,5,5";
    }

    public override void OnItemClick(GameObject go, string pathInHierarchy)
    {
        if (go == Btn_BattleStart)
        {
            // The lists are cleared first so a retry after an error does not keep entries from the
            // earlier attempt.
            mPartnerInfoList.Clear();
            mEnemyInfoList.Clear();
            // Slots 1 through 4 are read for both sides in one pass. Whitespace-only slots are
            // skipped, and the first invalid slot stops the whole check with a message naming its
            // index.
            for (int i = 1; i < 5; i ++)
            {
                string partnerValue = Partners.GetChild("Partner" + i).GetComponent<UIInput>().value;
                if (!String.IsNullOrEmpty(partnerValue.Trim()))
                {
                    if (!CheckValidation(partnerValue))
                    {
                        Lab_ErrorContent.text = "第" + i + "个伙伴的格式错误！";
                        Lab_ErrorContent.gameObject.SetActive(true);                        
                        return;
                    }

                    mPartnerInfoList.Add(partnerValue);
                }

                string enemyValue = Enemies.GetChild("Enemy" + i).GetComponent<UIInput>().value;
                if (!String.IsNullOrEmpty(enemyValue.Trim()))
                {
                    if (!CheckValidation(enemyValue))
                    {
                        Lab_ErrorContent.text = "第" + i + "个敌人的格式错误！";
                        Lab_ErrorContent.gameObject.SetActive(true);                        
                        return;
                    }

                    mEnemyInfoList.Add(enemyValue);
                }
            }

            if (mPartnerInfoList.Count == 0)
            {
                Lab_ErrorContent.text = "请选择至少一个伙伴！";
                Lab_ErrorContent.gameObject.SetActive(true);                               
                return;
            }

            if (mEnemyInfoList.Count == 0)
            {
                Lab_ErrorContent.text = "请选择至少一个敌人！";
                Lab_ErrorContent.gameObject.SetActive(true);                              
                return;
            }

            // Record mode uses 1 here, while the replay branch below uses 2. Both branches set the
            // same TollgateAI type before loading the scene.
            GameReplayDataManager.sm_iRecordOrReplay = 1;
            TollgateAI.sm_iType = 8;
            Application.LoadLevel("TestBeforeGame");
        }
        else if (go == Btn_Replay)
        {
            // Only emptiness is checked, and the ID text is not parsed or trimmed here.
            if (String.IsNullOrEmpty(ReplayID.value))
            {
                Lab_ErrorContent.text = "请输入回放ID！";
                Lab_ErrorContent.gameObject.SetActive(true);                              
                return;
            }

            GameReplayDataManager.sm_iRecordOrReplay = 2;
            TollgateAI.sm_iType = 8;
            Application.LoadLevel("TestBeforeGame");
        }
    }

    protected override void TweenFinish(UITweener tweener)
    {
        // Only a tween on the object named Lab_ErrorContent hides its target. Other tweens just
        // fall through to the base handler.
        if (tweener.gameObject.name == "Lab_ErrorContent")
        {
            tweener.gameObject.SetActive(false);
        }

        base.TweenFinish(tweener);
    }

    /// <summary>
    /// A value passes when parsing succeeds and yields exactly three integers. For example,
    /// "1064,50,5" gives three values and returns true, while "1,2" gives two and returns false. A
    /// null or empty parse result also returns true, and any exception thrown while parsing returns
    /// false.
    /// </summary>
    private bool CheckValidation(string value)
    {
        try
        {
            int[] array = bsStrAnsy.strTrans_Dot_Int(value, ',');
            if (array != null && array.Length > 0)
            {
                if (array.Length != 3)
                {
                    return false;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

}
