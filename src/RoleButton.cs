/*
 * Role portrait button with its own cooldown. Initialize loads the role's icon. SetCDTime starts a
 * countdown, which Update lowers each frame while drawing a radial mask. IsCanPress is true once
 * the countdown has reached zero.
 */
using UnityEngine;

public class RoleButton : BaseItem
{
    #region 角色属性
    public GameObject SkillIcon;
    public GameObject RoleIcon;

    public bsRoleRunData mRoleRunData;
    #endregion

    #region 公共接口
    public UISprite Spr_CDMask;
    private float _fCDTime = 0;
    public float CDTime
    {
        get { return _fCDTime; }
        set { _fCDTime = value; }
    }

    private float _fCDTimeAge = 0;
    #endregion

    #region 初始化
    protected override void Awake () 
    {
        base.Awake();
        Spr_CDMask.gameObject.SetActive(false);
	}

    public void Initialize(bsRoleRunData roleData)
    {
        SkillIcon.SetActive(false);

        mRoleRunData = roleData;

        // icon_od is used as a local asset name with ".png" appended. A missing image logs an
        // error and leaves RoleIcon as it was.
        Object image = AssetCacheMgr.AssetMgr.LoadLocalAsset(mRoleRunData.icon_od + ".png");
        if (image != null)
        {
            Texture texture = image as Texture;
            RoleIcon.GetChild("Spr_RoleIcon").GetComponent<UITexture>().mainTexture = texture;
            RoleIcon.SetActive(true);
        }
        else
            Debuger.LogError("没有找到头像图标图片！");
    }
    #endregion

    #region 角色属性
    public bool IsCanPress()
    {
        if (_fCDTimeAge <= 0)
            return true;
        
        return false;
    }

    public void SetCDTime(float time)
    {
        // Both fields are set so the mask fill _fCDTimeAge / _fCDTime starts at 1. For example,
        // SetCDTime(4) followed by one second gives a fill of 0.75. A time of 0 or less leaves the
        // mask hidden and IsCanPress true.
        _fCDTime = _fCDTimeAge = time;
    }
    #endregion

    #region 每帧执行
    protected override void Update()
    {
        //CD计时
        if (_fCDTimeAge > 0)
        {
            _fCDTimeAge -= Time.deltaTime;

            // Clamping to zero ends the countdown exactly. The mask still shows this frame with
            // fill 0 and is hidden on the next frame.
            if (_fCDTimeAge < 0)
                _fCDTimeAge = 0;

            Spr_CDMask.gameObject.SetActive(true);
            Spr_CDMask.fillAmount = _fCDTimeAge / _fCDTime;
        }
        else
        {
            Spr_CDMask.gameObject.SetActive(false);
        }
    }
    #endregion
}
