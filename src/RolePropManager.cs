/*
 * Computes a role's property values from three layers: a base set, any number of stacked additive
 * sets, and a per-index fractional modifier. A separate current-value ("age") set holds
 * health-like entries. Every base and age write also stores a shadow copy offset by index + 13.3.
 * Reads recompute that offset; when a value drifts more than 2 from its shadow, they call
 * ask_zuobiReport_battle and restore the value from the shadow. Setters and add/remove calls push
 * changed walk and attack speed to mRole.
 */
using System.Collections.Generic;
using ZendaVo.Util;

public class RolePropManager
{
    public RoleLogic mRole;
    /// <summary>
    /// Scratch state shared by the single-entry final readers; each call overwrites these, so they
    /// hold nothing meaningful between calls.
    /// </summary>
    private int iPropName;
    private float finalValue;
    private int setIndex;
    /// <summary>
    /// Current values for the entries GetAgeProp returns directly; the add/remove methods keep
    /// entry 1 at or above 1.
    /// </summary>
    public RolePropSet mAgePropSet = new RolePropSet();
    public RolePropSet mBasePropSet = new RolePropSet();
    /// <summary>
    /// Additive sets layered on top of the base; they are only summed, so their order does not
    /// affect the result.
    /// </summary>
    public List<RolePropSet> mAddPropSetList = new List<RolePropSet>(0);
    /// <summary>
    /// One fractional multiplier per property index, applied after summing: 0.2 turns 50 into 60.
    /// </summary>
    public List<float> mPropModifyList = new List<float>();
    /// <summary>
    /// Shadow of mBasePropSet holding value + index + 13.3 per entry, seeded with index + 13.3 so
    /// an all-zero base passes the drift check; for example entry 5 holds 18.3 for a base of 0.
    /// </summary>
    private RolePropSet checkBackProp = new RolePropSet(13.3f);
    /// <summary>
    /// Same shadow encoding, kept for mAgePropSet.
    /// </summary>
    private RolePropSet checkBackAgeProp = new RolePropSet(13.3f);

    public RolePropManager()
    {
        // 81 entries, the same length every RolePropSet list is built with, so the same index
        // addresses all of them.
        for (int i = 0; i < 81; i++)
        {
            mPropModifyList.Add(0f);
        }
    }

    /// <summary>
    /// Replaces rather than accumulates the modifier, and pushes nothing to mRole, so a speed
    /// modifier reaches the role only when a later setter recomputes and pushes that speed.
    /// </summary>
    public void SetPropModify(RolePropID id, float value)
    {
        mPropModifyList[(int)id] = value;
    }

    /// <summary>
    /// Drops the role link and the additive sets; base, age and modifier values are left as they
    /// were.
    /// </summary>
    public void OnDestroy()
    {
        mRole = null;
        mAddPropSetList.Clear();
    }

    /// <summary>
    /// Result is (checked base + every additive entry) × (1 + modifier), then clamped per property.
    /// Drift example: a base of 100 at index 5 has shadow 118.3, and 118.3 − 100 − 18.3 = 0 passes;
    /// a base of 110 gives −10, which reports and resets the base to 118.3 − 5 − 13.3 = 100.
    /// </summary>
    public float GetFinalProp(RolePropID propName)
    {
        iPropName = (int)propName;
        finalValue = (float)mBasePropSet.mPropList[iPropName];
        float diff = (float)checkBackProp.mPropList[iPropName] - finalValue;
        diff -= iPropName + 13.3f;
        if (diff > 2f || diff < -2f)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            finalValue = (float)mBasePropSet.mPropList[iPropName];
        }
        // Additive sets are summed before the modifier is applied, so the modifier scales their
        // contribution too.
        setIndex = 0;
        while (setIndex < mAddPropSetList.Count)
        {
            finalValue += (float)mAddPropSetList[setIndex].mPropList[iPropName];
            setIndex++;
        }
        finalValue += finalValue * mPropModifyList[iPropName];
        // Health and level never come out below 1.
        if (propName == RolePropID.rpHealth || propName == RolePropID.rpLevel)
        {
            if (finalValue < 1f)
            {
                finalValue = 1f;
            }
        }
        // Indices 53 to 62 and the two skill-type damage modifiers are capped at 1; there is no
        // lower clamp.
        if ((int)propName >= 53 && (int)propName <= 62 || (propName == RolePropID.rpSkillTypeActiveDamageModify || propName == RolePropID.rpSkillTypeAutoDamageModify))
        {
            if (finalValue > 1f)
            {
                finalValue = 1f;
            }
        }
        // Cooldown reduction is capped at 100 but not floored.
        if (propName == RolePropID.rpSkillCDReducePre && finalValue > 100f)
        {
            finalValue = 100f;
        }
        return finalValue;
    }

    /// <summary>
    /// Same steps as GetFinalProp for index 1, with the whole sum kept in double; only the floor of
    /// 1 is applied.
    /// </summary>
    public double GetFinalHealthProp()
    {
        iPropName = 1;
        double value = mBasePropSet.mPropList[iPropName];
        double diff = checkBackProp.mPropList[iPropName] - value;
        diff -= iPropName + 13.3f;
        if (diff > 2d || diff < -2d)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            value = mBasePropSet.mPropList[iPropName];
        }
        setIndex = 0;
        while (setIndex < mAddPropSetList.Count)
        {
            value += mAddPropSetList[setIndex].mPropList[iPropName];
            setIndex++;
        }
        value += value * mPropModifyList[iPropName];
        if (value < 1d)
        {
            value = 1d;
        }
        return value;
    }

    /// <summary>
    /// Same computation as GetFinalHealthProp, for index 78.
    /// </summary>
    public double GetFinalPvpBossHealthProp()
    {
        iPropName = 78;
        double value = mBasePropSet.mPropList[iPropName];
        double diff = checkBackProp.mPropList[iPropName] - value;
        diff -= iPropName + 13.3f;
        if (diff > 2d || diff < -2d)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mBasePropSet.mPropList[iPropName] = checkBackProp.mPropList[iPropName] - iPropName - 13.3f;
            value = mBasePropSet.mPropList[iPropName];
        }
        setIndex = 0;
        while (setIndex < mAddPropSetList.Count)
        {
            value += mAddPropSetList[setIndex].mPropList[iPropName];
            setIndex++;
        }
        value += value * mPropModifyList[iPropName];
        if (value < 1d)
        {
            value = 1d;
        }
        return value;
    }

    /// <summary>
    /// Builds a fresh set of base + additive sums for all 81 entries; unlike the single-entry
    /// reader it applies neither mPropModifyList nor any clamp.
    /// </summary>
    public RolePropSet GetFinalProp()
    {
        RolePropSet result = new RolePropSet();
        int propCount = 81;
        RolePropSet addSet = null;
        for (int s = 0; s < mAddPropSetList.Count; s++)
        {
            addSet = mAddPropSetList[s];
            for (int p = 0; p < propCount; p++)
            {
                result.mPropList[p] += addSet.mPropList[p];
            }
        }
        // Each base entry is drift-checked and repaired before it is added, so one call can raise
        // one report per drifting index.
        for (int p = 0; p < propCount; p++)
        {
            float diff = (float)checkBackProp.mPropList[p] - (float)mBasePropSet.mPropList[p];
            diff -= p + 13.3f;
            if (diff > 2f || diff < -2f)
            {
                if (gameServerLinker.Ins.chuanZhenque)
                {
                    mBasePropSet.mPropList[p] = checkBackProp.mPropList[p] - p - 13.3f;
                }
                gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
                mBasePropSet.mPropList[p] = checkBackProp.mPropList[p] - p - 13.3f;
            }
            result.mPropList[p] += (float)mBasePropSet.mPropList[p];
        }
        return result;
    }

    /// <summary>
    /// Writes the base value and its shadow together; a write to mBasePropSet that skips
    /// checkBackProp would fail the next read's check.
    /// </summary>
    public void SetBaseProp(RolePropID propName, double _v)
    {
        mBasePropSet.mPropList[(int)propName] = _v;
        checkBackProp.mPropList[(int)propName] = _v + (int)propName + 13.3f;
        if (mRole)
        {
            // Only walk and attack speed are pushed to the role, using the recomputed final value,
            // so active additive sets and modifiers are included.
            if (propName == RolePropID.rpWalkSpeed)
            {
                mRole.setRoleWalkSpeed(GetFinalProp(propName));
                LoggerHelper.m_logWriter.WriteMsgLog(string.Format("角色行走速度改变：角色ID:{0}, 速度：{1:#.000}, 帧数：{2}", mRole.m_iBattleID, GetFinalProp(propName), GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
            }
            if (propName == RolePropID.rpAttackSpeed)
            {
                mRole.setRoleAttackSpeed(GetFinalProp(propName));
            }
        }
    }

    public void SetBaseProp(RolePropSet prop)
    {
        // Speeds are read before the overwrite so the role is told only when a final speed
        // actually changes.
        float oldWalkSpeed = GetFinalProp(RolePropID.rpWalkSpeed);
        float oldAttackSpeed = GetFinalProp(RolePropID.rpAttackSpeed);
        for (int propCount = 81, p = 0; p < propCount; p++)
        {
            mBasePropSet.mPropList[p] = prop.mPropList[p];
            checkBackProp.mPropList[p] = prop.mPropList[p] + p + 13.3f;
        }
        if (mRole)
        {
            float walkSpeed = GetFinalProp(RolePropID.rpWalkSpeed);
            if (oldWalkSpeed != walkSpeed)
            {
                mRole.setRoleWalkSpeed(walkSpeed);
                LoggerHelper.m_logWriter.WriteMsgLog(string.Format("角色行走速度改变：角色ID:{0}, 速度：{1:#.000}, 帧数：{2}", mRole.m_iBattleID, walkSpeed, GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
            }
            float attackSpeed = GetFinalProp(RolePropID.rpAttackSpeed);
            if (oldAttackSpeed != attackSpeed)
            {
                mRole.setRoleAttackSpeed(attackSpeed);
            }
        }
    }

    /// <summary>
    /// Returns the checked base value alone, without additive sets or modifier.
    /// </summary>
    public float GetBaseProp(RolePropID propName)
    {
        int index = (int)propName;
        float diff = (float)checkBackProp.mPropList[index] - (float)mBasePropSet.mPropList[index];
        diff -= index + 13.3f;
        if (diff > 2f || diff < -2f)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mBasePropSet.mPropList[index] = checkBackProp.mPropList[index] - index - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mBasePropSet.mPropList[index] = checkBackProp.mPropList[index] - index - 13.3f;
        }
        return (float)mBasePropSet.mPropList[index];
    }

    /// <summary>
    /// Double-precision base reader for index 1, with the same drift check and repair.
    /// </summary>
    public double GetBaseHealthProp()
    {
        int index = 1;
        double diff = checkBackProp.mPropList[index] - mBasePropSet.mPropList[index];
        diff -= index + 13.3f;
        if (diff > 2d || diff < -2d)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mBasePropSet.mPropList[index] = checkBackProp.mPropList[index] - index - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mBasePropSet.mPropList[index] = checkBackProp.mPropList[index] - index - 13.3f;
        }
        return mBasePropSet.mPropList[index];
    }

    /// <summary>
    /// Also rewrites the age shadow; HealthChanged fires only for rpHealth, only when the stored
    /// value changes, and only when a role is attached.
    /// </summary>
    public void SetAgeProp(RolePropID propName, double _v)
    {
        float oldValue = (float)mAgePropSet.mPropList[(int)propName];
        mAgePropSet.mPropList[(int)propName] = _v;
        checkBackAgeProp.mPropList[(int)propName] = _v + (int)propName + 13.3f;
        if (mRole && propName == RolePropID.rpHealth && oldValue != _v)
        {
            EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.HealthChanged, mRole);
        }
    }

    /// <summary>
    /// Bulk overwrite of age values and their shadows; unlike the single-entry setter it fires no
    /// event.
    /// </summary>
    public void SetAgeProp(RolePropSet prop)
    {
        for (int propCount = 81, p = 0; p < propCount; p++)
        {
            mAgePropSet.mPropList[p] = prop.mPropList[p];
            checkBackAgeProp.mPropList[p] = prop.mPropList[p] + p + 13.3f;
        }
    }

    /// <summary>
    /// Health, reborn and PvP boss health return the stored current value without a drift check;
    /// every other id falls through to the computed final value.
    /// </summary>
    public float GetAgeProp(RolePropID propID)
    {
        int index = (int)propID;
        if (propID == RolePropID.rpHealth || propID == RolePropID.rpReborn || propID == RolePropID.rpPvpBossHealth)
        {
            return (float)mAgePropSet.mPropList[index];
        }
        return GetFinalProp(propID);
    }

    /// <summary>
    /// Checks age entry 78 against its shadow and repairs it on drift before returning it.
    /// </summary>
    public double GetAgePvpBossHealthProp()
    {
        int index = 78;
        double diff = checkBackAgeProp.mPropList[index] - mAgePropSet.mPropList[index];
        diff -= index + 13.3f;
        if (diff > 2d || diff < -2d)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mAgePropSet.mPropList[index] = checkBackAgeProp.mPropList[index] - index - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mAgePropSet.mPropList[index] = checkBackAgeProp.mPropList[index] - index - 13.3f;
        }
        return mAgePropSet.mPropList[index];
    }

    public double GetAgeHealthProp()
    {
        int index = 1;
        double diff = checkBackAgeProp.mPropList[index] - mAgePropSet.mPropList[index];
        diff -= index + 13.3f;
        if (diff > 2d || diff < -2d)
        {
            if (gameServerLinker.Ins.chuanZhenque)
            {
                mAgePropSet.mPropList[index] = checkBackAgeProp.mPropList[index] - index - 13.3f;
            }
            gameServerLinker.Ins.ask_zuobiReport_battle(mRole.footMan.name);
            mAgePropSet.mPropList[index] = checkBackAgeProp.mPropList[index] - index - 13.3f;
        }
        return mAgePropSet.mPropList[index];
    }

    /// <summary>
    /// True when current health from the age set is at least the computed final health: 100 against
    /// 100 is full, 99.5 against 100 is not.
    /// </summary>
    public bool isFullHealthProp()
    {
        double diff = GetAgeHealthProp() - GetFinalHealthProp();
        return !(diff < 0d);
    }

    /// <summary>
    /// A set carrying health in entry 1 also raises current health by that amount, floored at 1:
    /// age 80 plus a +20 set gives 100. The age shadow is rewritten so the next check passes.
    /// </summary>
    public void SetAddProp(RolePropSet prop)
    {
        mAddPropSetList.Add(prop);
        int index = 1;
        if (prop.mPropList[index] != 0d)
        {
            mAgePropSet.mPropList[index] += prop.mPropList[index];
            if (mAgePropSet.mPropList[index] < 1d)
            {
                mAgePropSet.mPropList[index] = 1d;
            }
            checkBackAgeProp.mPropList[index] = mAgePropSet.mPropList[index] + index + 13.3f;
        }
        if (mRole)
        {
            // Entries 8 and 13 of the added set decide whether walk and attack speed are
            // recomputed and pushed; a zero there skips the push.
            float walkSpeed = (float)prop.mPropList[8];
            if (walkSpeed != 0f)
            {
                mRole.setRoleWalkSpeed(GetFinalProp(RolePropID.rpWalkSpeed));
                LoggerHelper.m_logWriter.WriteMsgLog(string.Format("角色行走速度改变：角色ID:{0}, 速度：{1:#.000}, 帧数：{2}", mRole.m_iBattleID, GetFinalProp(RolePropID.rpWalkSpeed), GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
            }
            float attackSpeed = (float)prop.mPropList[13];
            if (attackSpeed != 0f)
            {
                mRole.setRoleAttackSpeed(GetFinalProp(RolePropID.rpAttackSpeed));
            }
        }
    }

    public void SetRemoveProp(RolePropSet prop)
    {
        // Removes by reference; if the set is not in the list, the health and speed updates below
        // still run.
        mAddPropSetList.Remove(prop);
        int index = 1;
        if (prop.mPropList[index] != 0d)
        {
            // Current health is not reduced by the removed amount but clipped to the new final
            // health, read after the removal: age 100 with a new maximum of 80 becomes 80, while
            // age 50 stays 50.
            mAgePropSet.mPropList[index] = GetFinalHealthProp() < mAgePropSet.mPropList[index] ? GetFinalHealthProp() : mAgePropSet.mPropList[index];
            if (mAgePropSet.mPropList[index] < 1d)
            {
                mAgePropSet.mPropList[index] = 1d;
            }
            checkBackAgeProp.mPropList[index] = mAgePropSet.mPropList[index] + index + 13.3f;
        }
        if (mRole)
        {
            float walkSpeed = (float)prop.mPropList[8];
            if (walkSpeed != 0f)
            {
                mRole.setRoleWalkSpeed(GetFinalProp(RolePropID.rpWalkSpeed));
                LoggerHelper.m_logWriter.WriteMsgLog(string.Format("角色行走速度改变：角色ID:{0}, 速度：{1:#.000}, 帧数：{2}", mRole.m_iBattleID, GetFinalProp(RolePropID.rpWalkSpeed), GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
            }
            float attackSpeed = (float)prop.mPropList[13];
            if (attackSpeed != 0f)
            {
                mRole.setRoleAttackSpeed(GetFinalProp(RolePropID.rpAttackSpeed));
            }
        }
    }

    /// <summary>
    /// Removes only the first set whose name matches; with no match nothing changes.
    /// </summary>
    public void SetRemoveProp(string name)
    {
        RolePropSet removed = null;
        RolePropSet current = null;
        for (int i = 0; i < mAddPropSetList.Count; i++)
        {
            current = mAddPropSetList[i];
            if (name == current.name)
            {
                removed = current;
                mAddPropSetList.Remove(current);
                break;
            }
        }
        if (removed != null)
        {
            int index = 1;
            if (removed.mPropList[index] != 0d)
            {
                // Unlike removal by reference, this path subtracts the set's health from current
                // health: age 100 minus a +20 set gives 80, floored at 1.
                mAgePropSet.mPropList[index] -= removed.mPropList[index];
                if (mAgePropSet.mPropList[index] < 1d)
                {
                    mAgePropSet.mPropList[index] = 1d;
                }
                checkBackAgeProp.mPropList[index] = mAgePropSet.mPropList[index] + index + 13.3f;
            }
            if (mRole)
            {
                float walkSpeed = (float)removed.mPropList[8];
                if (walkSpeed != 0f)
                {
                    mRole.setRoleWalkSpeed(GetFinalProp(RolePropID.rpWalkSpeed));
                    LoggerHelper.m_logWriter.WriteMsgLog(string.Format("角色行走速度改变：角色ID:{0}, 速度：{1:#.000}, 帧数：{2}", mRole.m_iBattleID, GetFinalProp(RolePropID.rpWalkSpeed), GameDriver.sm_iValidGameFrameCount), LogLevel.INFO, true);
                }
                float attackSpeed = (float)removed.mPropList[13];
                if (attackSpeed != 0f)
                {
                    mRole.setRoleAttackSpeed(GetFinalProp(RolePropID.rpAttackSpeed));
                }
            }
        }
    }
}
