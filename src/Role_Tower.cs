/*
 * Tower role that moves its parent object and rotates the parent's TowerBody child, with the AOE
 * transform placed under that body in Start. It accepts only buffs whose first control parameter
 * is "Tower". When qizichijineng is false, it also refuses heals and hits from any skill whose
 * type isn't Auto.
 */
using UnityEngine;

using ZendaVo.Util;

public class Role_Tower : RoleLogic
{
    public bool qizichijineng = true;
    public Role_Tower()
    {

    }

    protected override void BindMoveObject()
    {
        // Movement acts on the parent, so this component must sit on a child of the tower root
        // that has a TowerBody child.
        mFootMan = GetComponent<Transform>().parent.gameObject;
        _walkGameObject = GetComponent<Transform>().parent.gameObject;
        _rotateGameObject = mFootMan.GetChild("TowerBody").gameObject;
    }
    
    public override void Start()
    {
        base.Start ();
        // With a zeroed local transform, the AOE origin sits on the body and turns with it.
        mAoeTransform.transform.parent = _rotateGameObject.transform;
        mAoeTransform.transform.localPosition = Vector3.zero;
        mAoeTransform.transform.localScale = Vector3.one;
        mAoeTransform.transform.localRotation = Quaternion.identity;
    }

    public override bool AddBuff(RoleBuff buff)
    {
        //城防血塔只接收控制类型为Tower的buff
        if (buff.mBuffRunData.controlParamStr_od[0] == "Tower")
            return base.AddBuff(buff);
        else
            return false;
    }
	
	public override bool notifyHitMe (DamageInfo di, RoleLogic whoHitMe, SkillBase skill,bool isNetwork = false)
	{
		if (!qizichijineng) {
			if (di.mDmgType == DamageType.Heal) {
				return false;
			}
			// A hit with no skill passes this check.
			if (skill != null && skill.Type != SkillType.Auto) {
				return false;
			}
		}
		return base.notifyHitMe (di, whoHitMe, skill,isNetwork);
	}
}
