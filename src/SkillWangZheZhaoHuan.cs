/*
 * Summons monsters when triggered. Init parses a JSON object from the first custom parameter into
 * the count bounds, a list of position IDs and a list of monster IDs. SkillTriggered runs the base
 * trigger, then CallGhostMonster. For each summon it picks a random position ID and reads its
 * coordinates from TollgateAI's born-position list. It then picks a random monster ID, creates
 * that monster in the caster's camp at the caster's level, and scales its health and attack by the
 * caster's intensity values. The monster is placed facing left with a BT_Auto2 AI and marked as
 * summoned. RoleCreated is raised, plus EnterBattleField when its grid lies in the battle area.
 */
using System.Collections.Generic;
using LitJson;
using BehaviorTree;


public class SkillWangZheZhaoHuan : SkillBase
{
    public SkillWangZheZhaoHuan()
        : base()
    {

    }

    private int _iCallNumMin;
    private int _iCallNumMax;

    private List<int> _positionIDList = new List<int>();

    private List<int> _monsterIDList = new List<int>();

    protected override void Init(string justForOverride)
    {
        /*
         * "customParam":"{\"MaxNumber\":12,\"LastNumber\":8,\"Drop\":[20,21,22,23,24,25,26,27,28,29,30],\"Monster\":[20020177]}"
         */
        JsonData customParam = JsonMapper.ToObject(mSkillRunData.tplData.customParam_od[0]);
        // LastNumber becomes the lower bound and MaxNumber the upper bound of the summon count;
        // (int) casts throw if a key is missing or not an integer.
        _iCallNumMax = (int)customParam["MaxNumber"];
        _iCallNumMin = (int)customParam["LastNumber"];
        // Drop and Monster go back to JSON and are parsed as List<int>. CallGhostMonster indexes
        // both with random indices, so each needs at least one entry.
        _positionIDList = JsonMapper.ToObject<List<int>>(customParam["Drop"].ToJson());
        _monsterIDList = JsonMapper.ToObject<List<int>>(customParam["Monster"].ToJson());
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        CallGhostMonster();
    }

    private void CallGhostMonster()
    {
        // With LastNumber 8 and MaxNumber 12, the count is drawn from Range(8, 13).
        int iCallNum = GameWorld.Instance.Range(_iCallNumMin, _iCallNumMax + 1);
        for (int i = 0; i < iCallNum; ++i)
        {
            int iPositionIndex = GameWorld.Instance.Range(0, _positionIDList.Count);
            int iCurPositionID = _positionIDList[iPositionIndex];
            UnityEngine.Vector3 v3NewMonsterPos = UnityEngine.Vector3.zero;

            string po = TollgateAI.Instance.mBornPositionList.Find(data => data.id == iCurPositionID).po;
            // Coordinates are "x,y,z" text parsed with invariant culture, so "1.5,0,-3" gives
            // (1.5, 0, -3). Any other number of parts logs an error and leaves the monster at the
            // origin.
            string[] po3d = po.Split(',');
            if (po3d.Length != 3)
            {
                Debuger.LogError("怪物生成点位置解析出错！");
                v3NewMonsterPos = UnityEngine.Vector3.zero;
            }
            else
            {
                v3NewMonsterPos = new UnityEngine.Vector3(float.Parse(po3d[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(po3d[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(po3d[2], System.Globalization.CultureInfo.InvariantCulture));
            }

            int monsterIndex = GameWorld.Instance.Range(0, _monsterIDList.Count);
            int monsterId = _monsterIDList[monsterIndex];
            RoleLogic monster = RoleCreator.Instance.CreateRole(monsterId, (int)m_Role.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, m_Role.mRoleCamp, false);

            monster.m_iLifeIntensity = m_Role.m_iLifeIntensity;
            monster.m_iAttackIntensity = m_Role.m_iAttackIntensity;

            {
                var val = monster.mPropIO.GetBaseProp(RolePropID.rpHealth);
                // Intensity is a percentage: base health 1000 with m_iLifeIntensity 150 gives 1000
                // × 150 × 0.01 = 1500. Both the base and the Age health are set to that value.
                monster.mPropIO.SetBaseProp(RolePropID.rpHealth, val * monster.m_iLifeIntensity * 0.01f);
                monster.mPropIO.SetAgeProp(RolePropID.rpHealth, val * monster.m_iLifeIntensity * 0.01f);
            }

            {
                var val = monster.mPropIO.GetBaseProp(RolePropID.rpAttack);
                // Attack is scaled the same way, but only its base value is written.
                monster.mPropIO.SetBaseProp(RolePropID.rpAttack, val * monster.m_iAttackIntensity * 0.01f);
            }

            monster.SetRolePosition(v3NewMonsterPos);
            monster.SetRoleFaceDirectly(UnityEngine.Vector3.left);
            monster.footMan.SetLayer(UnityEngine.LayerMask.NameToLayer("Enemy"));
            monster.m_AI = new BT_Auto2();
            monster.DivideIntoCamp();
            monster.m_bIsSummonedRole = true;

            ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleCreated, monster);

            // The battle-area test uses the grid at the minimum X and Z blocked-grid indices of
            // the monster's zone object.
            Grid g = AIGridPathFind.Instance.grids[monster.MyZoneObject.m_iBlockedGridsXIndexMin, monster.MyZoneObject.m_iBlockedGridsZIndexMin];

            if (AIGridPathFind.Instance.IsGridInBattleArea(g, monster.MyZoneObject))
            {
                monster.m_bIsInBattleArea = true;

                ZendaVo.Util.EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.EnterBattleField, monster);
            }
        }
    }
}
