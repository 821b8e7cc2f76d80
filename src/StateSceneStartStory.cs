/*
 * Scene state that pauses monster waves and opens the plot UI for the agent's first start-story
 * id, which must exist.
 */
using UnityEngine;


public class StateSceneStartStory : StateBase<SceneAI>
{
    public StateSceneStartStory(int iStateID)
        : base(iStateID)
    {
    }
    public override void OnActive(int iFromStateID, params object[] param)
    {
        MonsterWaveCreator.Instance.Pause();
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_PlotStart, mAgent.mStartStoryIDList[0]);
    }
}
