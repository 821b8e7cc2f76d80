/*
 * Role state machine that builds one instance of each role state and registers it under its
 * StateEnum ID. The constructor then records allowed transitions with LinkState, which writes into
 * the inherited relation table and uses key 0 for no previous state. OnFSMEvent is overridden
 * empty, so events sent to this machine do not reach the current state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 角色状态机
/// </summary>
public class FSMRole : FSMBase<RoleLogic>
{
    /// <summary>
    /// These values are both state IDs and dictionary keys. No state uses 3. NULL = 0 matches the
    /// source ID passed on a first activation and the relation key for the entry state.
    /// </summary>
    public enum StateEnum
    {
        NULL = 0,
        IDLE = 1,
        WALK = 2,
        ATTACK = 4,
        ALERT = 5,
        SKILL = 6,
        EXIDLE = 7,
        DEAD = 8,
        LOSECONTROL=9, 
    };

    #region data member
    private StateRoleIdle _idleState;
    private StateRoleExIdle _exIdleState;
    private StateRoleWalk _walkState;
    private StateRoleAttack _attackState;
    private StateRoleAlert _alertState;
    private StateRoleSkill _skillState;
    private StateRoleDead _deadState;
    private StateRoleLoseControl _loseControlState;

    #endregion

    #region methods
    public FSMRole(RoleLogic agent)
        : base(agent)
    {
        // With a null agent the base has already stored it, but no states are built, so every
        // ChangeState by ID logs an error and returns.
        if (agent == null)
        {
            Debuger.LogError("状态机无法适用目标智能体： " + typeof(RoleLogic));
            return;
        }

        _idleState = new StateRoleIdle((int)StateEnum.IDLE);
        _exIdleState = new StateRoleExIdle((int)StateEnum.EXIDLE);
        _walkState = new StateRoleWalk((int)StateEnum.WALK); ;
        _attackState = new StateRoleAttack((int)StateEnum.ATTACK); ;
        _alertState = new StateRoleAlert((int)StateEnum.ALERT);
        _skillState = new StateRoleSkill((int)StateEnum.SKILL); 
        _deadState = new StateRoleDead((int)StateEnum.DEAD);
        _loseControlState = new StateRoleLoseControl((int)StateEnum.LOSECONTROL) ; 
        AddState(_idleState, this);
        AddState(_exIdleState, this); 
       

        AddState(_walkState, this);

        AddState(_alertState, this);
        AddState(_attackState, this);
        AddState(_skillState, this);
        AddState(_deadState, this);
        AddState(_loseControlState, this) ; 
        

       

        // Idle is the only state linked from no previous state.
        LinkState(null, _idleState);


        // ExIdle, Dead and LoseControl are registered but appear in no link, either as source or
        // as target.
        LinkState(_idleState, _walkState);
        LinkState(_idleState, _alertState);
        LinkState(_idleState, _skillState);
      


        LinkState(_walkState, _idleState);
        LinkState(_walkState, _attackState);
        LinkState(_alertState, _walkState);
        LinkState(_alertState, _attackState);
        LinkState(_alertState, _skillState);


        LinkState(_attackState, _walkState);
        LinkState(_attackState, _skillState);
        LinkState(_skillState, _attackState);
        LinkState(_skillState, _walkState);
        LinkState(_skillState, _alertState);
    }

    protected void LinkState(StateBase<RoleLogic> from, StateBase<RoleLogic> to)
    {
        // A null target is ignored, and repeated pairs are stored only once.
        if (to == null)
        {
            return;
        }


        if (from == null)
        {
            if (_listStateRelation.ContainsKey(0) == false)
            {
                _listStateRelation[0] = new List<int>();
            }

            if (true == _listStateRelation[0].Contains(to.StateID))
            {
                return;
            }

            _listStateRelation[0].Add(to.StateID);
            return; 
        }

        if (_listStateRelation.ContainsKey(from.StateID) == false)
        {
            _listStateRelation[from.StateID] = new List<int>();
        }


        if (true == _listStateRelation[from.StateID].Contains(to.StateID))
        {
            return;
        }

        _listStateRelation[from.StateID].Add(to.StateID);
    }


    /// <summary>
    /// 系统发送通知
    /// </summary>
    public override void OnFSMEvent(FSMEvent aEvent)
    {
        

    }
    #endregion
}
