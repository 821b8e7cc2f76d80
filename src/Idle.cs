/*
 * Action leaf that switches the owner to IDLE and always succeeds.
 */
using BehaviorTree;
using UnityEngine;
using ZendaVo.Util;

public class Idle : ActionNode
{
    public Idle() { }
    public override bool Proc(RoleLogic theOwner)
    {
        theOwner.AIProc(FSMRole.StateEnum.IDLE);
        return true;
    }
}
