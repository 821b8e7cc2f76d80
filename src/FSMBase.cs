/*
 * Generic finite state machine for one agent, with its states keyed by their integer ID turned
 * into a string. AddState registers a state and hands it this machine and its agent. ChangeState
 * asks the current state whether it may leave, calls its OnExit, then activates the target with
 * the previous ID and the given parameters. Update, CloseUpdate, init and events go only to the
 * current state, so nothing happens before the first ChangeState. ChangeState does not read
 * _listStateRelation and relies only on CanChange.
 */
using System;
using System.Collections.Generic;

public class FSMBase<T>
{
    #region variables
    private StateBase<T> _curState;
    public readonly T mAgent;
    #endregion

    #region data members

    /// <summary>
    /// 状态字典[ID]
    /// 状态集合
    /// </summary>
    protected Dictionary<string, StateBase<T>> _dicStates = new Dictionary<string, StateBase<T>>();
    /// <summary>
    /// Holds the same states as _dicStates in insertion order, and AddState and DeleteState update
    /// both; ClearParams walks this list.
    /// </summary>
    protected List<StateBase<T>> _lisStates = new List<StateBase<T>>();
    /// <summary>
    /// Maps a source state ID to the IDs linked from it, with key 0 standing for no previous state;
    /// subclasses fill it.
    /// </summary>
    public Dictionary<int, List<int>> _listStateRelation = new Dictionary<int, List<int>>();
    #endregion data members

    #region methods
    public FSMBase(T agent)
    {
        this.mAgent = agent;
    }

    /// <summary>
    /// 获得当前状态机的状态
    /// </summary>
    public StateBase<T> GetCurrentState()
    {
        return _curState;
    }

    /// <summary>
    /// 获取指定ID的状态
    /// </summary>
    /// <param name="iStateID"></param>
    /// <returns></returns>
    public StateBase<T> GetState(int iStateID)
    {
        if (!_dicStates.ContainsKey(iStateID.ToString()))
        {
            Debuger.LogError("不包含指定ID的状态。iStateID: " + iStateID);
            return null;
        }
        return _dicStates[iStateID.ToString()];
    }

    /// <summary>
    /// 增加状态
    /// </summary>
    /// <param name="state"></param>
    public void AddState(StateBase<T> state, FSMBase<T> fsm)
    {
        // A second state with an ID already present is ignored, and the first one stays
        // registered.
        if (_dicStates.ContainsKey(state.StateID.ToString()))
        {
            return;
        }

        // Subclasses pass this, so the state takes this machine's agent.
        state.SetFSM(fsm);
        _dicStates.Add(state.StateID.ToString(), state) ;
        _lisStates.Add(state);
    }

    /// <summary>
    /// 删除状态
    /// </summary>
    public void DeleteState(StateBase<T> state)
    {
        if (!_dicStates.ContainsKey(state.StateID.ToString()))
        {
            return;
        }

        _dicStates.Remove(state.StateID.ToString());
        _lisStates.Remove(state);
    }

    /// <summary>
    /// 切换到指定ID的状态
    /// </summary>
    /// <param name="stateID"></param>
    /// <param name="param"></param>
    public void ChangeState(int stateID, params System.Object[] param)
    {
        if (!_dicStates.ContainsKey(stateID.ToString()))
        {
            Debuger.LogError("状态机没有该状态");
            return;
        }
        // This overload discards the bool result, so its caller cannot see whether CanChange
        // refused.
        ChangeState(_dicStates[stateID.ToString()], param);
    }

    /// <summary>
    /// 切换到指定状态
    /// </summary>
    /// <param name="state"></param>
    /// <param name="param"></param>
    public bool ChangeState(StateBase<T> state, System.Object[] param)
    {
        // Stays 0 on the first activation and when a state is re-entered, so OnActive then
        // receives 0 as the source ID.
        int _curStateID = 0;
        int _toStateID  = state.StateID ; 
        // Changing to the current state skips CanChange and OnExit but still reruns OnActive,
        // which replaces its parameters.
        if (_curState != null && _curState != state)
        {
            if (_curState.CanChange(_toStateID) == false)
            {
                return false ; 
            }


            _curStateID = _curState.StateID;
            _curState.OnExit(_toStateID);
        }

        _curState = state;
        _curState.OnActive(_curStateID, param);

        return true ; 
    }

    public virtual void init()
    {
        if (_curState != null)
        {
            _curState.init();
        }
    }

    public virtual void Update()
    {
        if (_curState != null)
        {
            _curState.Update();
        }
    }
    public virtual void CloseUpdate()
    {
        if (_curState != null)
        {
            _curState.CloseUpdate();
        }
    }

    /// <summary>
    /// 将事件交给当前状态处理
    /// </summary>
    public virtual void OnFSMEvent(FSMEvent aEvent)
    {
        if (_curState != null)
        {
            _curState.OnFSMEvent(aEvent);
        }
    }


    /// <summary>
    /// 清除内存
    /// </summary>
    public void ClearParams()
    {
        // Clears parameters on every registered state, active or not.
        for (int i = 0; i < _lisStates.Count; i++)
        {
            _lisStates[i].ClearParams();
        }
    }

    #endregion methods

}

/// <summary>
/// 发送给状态机的事件类
/// </summary>
public class FSMEvent
{
    public int iEventID ;
    public System.Object[] data ; 
}
