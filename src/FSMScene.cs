/*
 * Scene state machine for a SceneAI that registers one state for each StateEnum value from INIT to
 * BOSSFEATURE. Unlike the role machine it records no transition links, so each change is governed
 * only by the current state's CanChange.
 */
using UnityEngine;

/// <summary>
/// 关卡状态机
/// </summary>
public class FSMScene : FSMBase<SceneAI>
{
    /// <summary>
    /// NULL = 0 has no state of its own; it is the source ID passed on the first activation.
    /// </summary>
    public enum StateEnum
    {
        NULL = 0,
        INIT = 1,
        ENTER=2,
        STARTSTORY=3,
        FIGHT=4,
        ENDSTORY=5,
        EXIT=6,
        Over=7,
        BOSSFEATURE=8,
    }

    #region data member
    private StateSceneInit _initState;
    private StateSceneEnter _enterState;
    private StateSceneFight _fightState;
    private StateSceneStartStory _startStoryState;
    private StateSceneEndStory _endStoryState;
    private StateSceneExit _exitState;
    private StateSceneOver _overState;
    private StateSceneBossFeature _bossFeatureState;
    #endregion

    #region methods
    /// <summary>
    /// With a null agent it returns before building states, so every later ChangeState by ID logs
    /// an error.
    /// </summary>
    public FSMScene(SceneAI agent)
        : base(agent)
    {
        if (agent == null)
        {
            Debuger.LogError("状态机无法适用目标智能体： " + typeof(SceneAI));
            return;
        }

        _initState = new StateSceneInit((int)StateEnum.INIT);
        _enterState = new StateSceneEnter((int)StateEnum.ENTER);
        _startStoryState = new StateSceneStartStory((int)StateEnum.STARTSTORY);
        _endStoryState = new StateSceneEndStory((int)StateEnum.ENDSTORY);
        _fightState = new StateSceneFight((int)StateEnum.FIGHT);
        _exitState = new StateSceneExit((int)StateEnum.EXIT);
        _overState = new StateSceneOver((int)StateEnum.Over);
        _bossFeatureState = new StateSceneBossFeature((int)StateEnum.BOSSFEATURE);


        AddState(_initState, this);
        AddState(_enterState, this);
        AddState(_startStoryState, this);
        AddState(_endStoryState,this);
        AddState(_fightState, this);
        AddState(_exitState, this);
        AddState(_overState, this);
        AddState(_bossFeatureState ,this) ;  
    }

    #endregion
}
