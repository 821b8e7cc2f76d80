/*
 * Action leaf that switches the owner to EXIDLE and always succeeds.
 */
using BehaviorTree;
using UnityEngine;

public class ExIdle : ActionNode
{
    public ExIdle() { }
    public override bool Proc(RoleLogic theOwner)
    {
        theOwner.AIProc(FSMRole.StateEnum.EXIDLE);

        return true;
    }
}
