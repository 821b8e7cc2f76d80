/*
 * Runs a skill that, once triggered, shakes the camera on a fixed 0.2-second beat and counts each
 * shake. It ends when the count goes past m_iZaDiNum. Init reads strike settings from the first
 * custom JSON parameter of the skill template. Updates do nothing outside the scene's FIGHT state.
 */
using System.Collections.Generic;
using LitJson;
using ZendaVo.Util;
using UnityEngine;
using Events;

public class SkillBaoNu : SkillBase
{
    public int                      m_iZaDiNum      = 8;              // 震地次数，多少次之后技能结束
    public GameObject               bengTaFx;
    public float                    m_fBengTaInterval;

    private float                   _zadiTime = 0.2f;                   // 怒吼震地的间隔时间
    private int                     _iHaveZaDiNum;                      // 当前已经震地的次数
    private float                   _zadiAge;                           // 已经震地的时间
    private int                     _iMinBengTaNum;
    private int                     _iMaxBengTaNum;
    private int                     _iBengTaWarning;
    private List<Fx>                _bengTaFxList   = new List<Fx>();
    private List<int>               _iBengTaPositionList = new List<int>();
    /// <summary>
    /// True from SkillTriggered until the shake count exceeds m_iZaDiNum; it gates the counting in
    /// DoUpdate.
    /// </summary>
    private bool                    jinengkaishi;

    public override void onCopyData(SkillBase cpSkb)
    {
        // The cast requires the template to be a SkillBaoNu; only the inspector fields are copied.
        SkillBaoNu curSKB = (SkillBaoNu)cpSkb;
        m_iZaDiNum = curSKB.m_iZaDiNum;
        m_fBengTaInterval = curSKB.m_fBengTaInterval;
        bengTaFx = curSKB.bengTaFx;
    }

    protected override void Init(string justForOverride)
    {
        // Expects a JSON object with MaxNumber, LastNumber, BengTaWarning and an integer array
        // under Drop.
        var jsonData = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        _iMaxBengTaNum = (int) jsonData["MaxNumber"];
        _iMinBengTaNum = (int) jsonData["LastNumber"];
        _iBengTaWarning = (int) jsonData["BengTaWarning"];
        _iBengTaPositionList = JsonMapper.ToObject<List<int>>(jsonData["Drop"].ToJson());
        jinengkaishi = false;
    }

    protected override bool IsSkillOver()
    {
        // The comparison is strict, and the first shake comes on the first update because _zadiAge
        // starts at 0. Example: m_iZaDiNum 8 gives 9 shakes spaced 0.2 apart, about 1.6 seconds in
        // total.
        if (_iHaveZaDiNum > m_iZaDiNum)
        {
            jinengkaishi = false;
            return true;
        }
        return false;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        _iHaveZaDiNum = 0;
        _zadiAge = 0;
        jinengkaishi = true;
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();
        if (!jinengkaishi)
        {
            return;
        }
        // Countdown: each time it reaches zero it is refilled with the interval and one more shake
        // is counted.
        _zadiAge -= GameDriver.Instance.deltaTime;
        if (_zadiAge <= 0)
        {
            _zadiAge = _zadiTime;
            _iHaveZaDiNum++;
            CameraShakeManager.Instance.DoShake();
        }

        if (_iHaveZaDiNum > m_iZaDiNum)
        {
            jinengkaishi = false;
        }
    }
}
