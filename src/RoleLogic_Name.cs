/*
 * Declares the role's default values and shared state: animation and attack caches, mount, shoot
 * point and effect lists, buff lists, the static main, controlled and previous roles, and the
 * outline widths and colours used by the highlight code.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏中人的逻辑类.由他控制
/// </summary>
public partial class RoleLogic : MovableEntity
{
    /// <summary>
    /// Clip that PlayRoleAnimation plays for Root and other default states.
    /// </summary>
    public string m_strRootAnimationName = "root";

    // 动态添加攻击动画
    public List<float> attackAnimTimeList = new List<float>(0);

    // fxhit名称，避免重复添加
    public List<string> fxHitNameRepList = new List<string>(0);

    public List<string> fxHitTargetSelfFxNameRepList = new List<string>(0);

    private List<ExtraDamage> _extraDamageList = new List<ExtraDamage>(0);

    private List<ActionInfo> _attackActionInfoList = new List<ActionInfo>();

    /// <summary>
    /// Slot i holds child mount i or null and is filled in Awake. PlayFx and GetMountPoint index it
    /// directly.
    /// </summary>
    public List<GameObject> _mountList = new List<GameObject>(0);

    public List<GameObject> _shootPointList = new List<GameObject>(0);


    //不同的intensity在特效中的状态不同
    public int m_iLifeIntensity = 100;//生命Intensity

    //不同的intensity在特效中的状态不同
    public int m_iAttackIntensity = 100;//攻击Intensity



    //模型变色控制器
    [HideInInspector]
    public List<processAeMaterialColor> pamcList = new List<processAeMaterialColor>(0);

    //模型变色控制器pamtList
    [HideInInspector]
    public List<processAeMaterialTex> pamtList = new List<processAeMaterialTex>(0);

    //主角脚下所有的模型列表
    [HideInInspector]
    public List<Renderer> footManRendererList = new List<Renderer>(0);

    //主角脚下的buff列表
    [HideInInspector]
    public List<RoleBuff> mBufferList = new List<RoleBuff>(0);//一直的buff

    //主角脚下的对自己生效的rolebuff
    [HideInInspector]
    public List<RoleBuff> mStaticBufferList = new List<RoleBuff>(0);//停止的buff

    /// <summary>
    /// Union of the persistent and static lists, filled by AddBuff. The reflect and no-move checks
    /// read it.
    /// </summary>
    [HideInInspector]
    public List<RoleBuff> mAllBufferList = new List<RoleBuff>(0);//所有的buff（mBufferList，mStaticBufferList）

    [HideInInspector]
    public string m_strBornFxName = string.Empty;//出生时特效名称

    [HideInInspector]
    public string m_strDeathFxName = string.Empty;//死亡时特效名称

    private enuBaseRoleAction _roleState = enuBaseRoleAction.braIdle;
    /// <summary>
    /// Starts open. CloseFSM and OpenFSM switch it, and DoUpdate reads it.
    /// </summary>
    private bool _bIsFSMOpen = true;

    public vp_Timer.Handle _mRole_delayHandle = new vp_Timer.Handle();
    private List<FxModifier> roleFxList = new List<FxModifier>(0);

    private List<Material> defaultRoleMaterialList = new List<Material>(0);
    private List<Material> defaultWepMaterialList = new List<Material>(0);


    public List<int> m_immuneBuffCtrlList = new List<int>(0); // 免疫buffcontroltype 不能免疫持续性硬控制的buff ，免疫未免疫持续性控制的buff

    public static readonly float XDBRL_TRACKTIME = 0.4f;
    public static bool showName = true;
    public static RoleLogic sm_MainRole = null;
    /// <summary>
    /// Role the player currently controls, swapped by SetAsControlledRole. Number colours and the
    /// silence handling compare other roles against it.
    /// </summary>
    public static RoleLogic sm_CurrentControlledRole = null;
    public static RoleLogic sm_PreviousControlledRole = null;
    /// <summary>
    /// The pulse in TweenAction moves between these two widths in steps of the thin width.
    /// </summary>
    public static readonly float OUTLINE_WIDTH_THIN = 0.04f;
    public static readonly float OUTLINE_WIDTH_COARSE = 0.16f;
    public static readonly Color OUTLINE_RED = new Color(1f, 0.16470589f, 0.23137255f, 1f);
    public static readonly Color OUTLINE_GREEN = new Color(0.60784316f, 0.99607843f, 0.3529412f, 1f);
    public static readonly Color OUTLINE_BLACK = new Color(0.19607843f, 0.09803922f, 0f, 1f);

    static public int quanqiubaoji = 0;

    public static float PVPBOSS_DEFAULT_HIGH = 0.05f;
}
