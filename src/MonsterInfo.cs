using UnityEngine;

/// <summary>
/// One monster queued by MonsterWaveCreator.CreateOneWaveMonsters, made when the wave clock passes
/// m_fAppearTime.
/// </summary>
public class MonsterInfo
{
    public int m_iWaveID;
    public int m_iRealID;
    public int m_iLevel;
    public int m_iStar;
    public int m_iCampState;
    public int m_iLifeIntensity;
    public int m_iAttackIntensity;
    public int m_iAIType;
    public int m_iType;
    public int m_iCreatePositionID;
    public int m_iIsCaptain;
    public int m_deadBattleItem;
    public Vector3 mPosition;
    /// <summary>
    /// Wave clock plus the configured interval, which is a double.
    /// </summary>
    public double m_fAppearTime;
    public string m_strAppearType;
    public string m_strSkillID;
    public string m_str;
}
