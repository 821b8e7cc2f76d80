/*
 * Builds and drives the world-space battle indicators: walk marks, selection circles, cast-range
 * circles, facing sectors and strips, per-target arrows, area circles and alert circles. Most
 * indicators are created lazily on first access from a prefab, start inactive, and sit on the
 * "scene3dUI" layer. They are moved to "HighLight" when the cast-skill panel is open for the role
 * using them. Skill events from EventDispatcher call ShowUI and HideUI, which pick indicators by
 * the skill's target type. Each Show method stores the role it was shown for, and Update moves the
 * matching indicator with that role every frame. The orient indicator can also be turned toward
 * the mouse.
 */
using ZendaVo.Util;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Singleton component that owns the indicator objects. Most indicators are parented under its
/// GameObject, so deactivating that object hides them together. Indicator references are a mix of
/// static fields, which outlive an instance until destroySelf clears them, and instance fields.
/// </summary>
public class Scene3DUI : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance. destroySelf resets it to null, and some lazy getters below read
    /// it directly rather than going through Instance.
    /// </summary>
    static private Scene3DUI _instance;
    /// <summary>
    /// Height added to the y of selection and fire circles so they sit just above the point they
    /// mark. For example, a foot position at y = 2.0 puts the circle at y = 2.1.
    /// </summary>
    static public readonly float SELECTCTRL_OFFSET_Y = 0.1f;

    static public Scene3DUI Instance
    {
        get
        {
            // Unity's overloaded bool test treats a destroyed component as false. A destroyed
            // instance is therefore replaced by a fresh GameObject named "3DUI", just as a missing
            // one is.
            if (!_instance)
            {
                GameObject obj = new GameObject("3DUI");
                obj.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _instance = obj.AddComponent<Scene3DUI>();
                // Start, which subscribes to the skill events, runs only once this object is
                // active. Until then, no skill event reaches ShowUI or HideUI.
                obj.SetActive(true);
            }
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    public void ShowAll()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides every indicator parented under this object by deactivating the root. It also closes
    /// the per-role select effect of every role in GameWorld.Instance.RoleList and nulls it, so
    /// each effect is closed only once. Walk marks are parented to the terrain, not to this object,
    /// so this call does not hide them.
    /// </summary>
    public void HideAll()
    {
        this.gameObject.SetActive(false);

        for (int i = 0; i < GameWorld.Instance.RoleList.Count; i++)
        {
            RoleLogic role = GameWorld.Instance.RoleList[i];
            // Null roles in the list are skipped, as are roles whose select effect is already
            // cleared.
            if (role != null && role.roleSelectFx != null)
            {
                role.roleSelectFx.Close();
                role.roleSelectFx = null;
            }
        }
    }

    /// <summary>
    /// Particle component of the walk mark. SetWalkMark restarts it, and Update polls it to hide
    /// the mark once it has finished.
    /// </summary>
    static ParticleSystem _walkMarkParticle;
    static GameObject _walkMark;
    /// <summary>
    /// Creates the walk mark only when ZoneManager has a terrain object. Until then the getter
    /// returns null and tries again on the next access. The mark is parented to the terrain, so it
    /// moves with that object rather than with this component.
    /// </summary>
    static public GameObject WalkMark
    {
        get
        {
            if (!_walkMark)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                if (zoneManager.TerrainObject != null)
                {
                    GameObject obj = Resources.Load("Par/Bat_Move_A", typeof(GameObject)) as GameObject;
                    _walkMark = UnityEngine.Object.Instantiate(obj) as GameObject;
                    _walkMark.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                    _walkMark.transform.parent = zoneManager.TerrainObject.transform;
                    _walkMark.name = "WalkMark";
                    _walkMarkParticle = _walkMark.GetComponent<ParticleSystem>();
                    // GameObject.layer applies to one object only. The loop copies the layer onto
                    // every child transform, so the whole effect renders on the "scene3dUI" layer.
                    var trans = _walkMark.GetComponentsInChildren<Transform>();
                    for (int i = 0; i < trans.Length; i++)
                    {
                        trans[i].gameObject.layer = _walkMark.layer;
                    }
                    _walkMark.SetActive(false);
                }
            }
            return _walkMark;
        }
    }

    /// <summary>
    /// Places the walk mark at pos and replays its particle effect from the start. Stop followed by
    /// Clear wipes the particles of a previous click, so a fast second click does not mix with the
    /// first. This needs a terrain object to exist, because WalkMark and its particle are only
    /// built then. Update deactivates the mark once the particles are no longer alive.
    /// </summary>
    public void SetWalkMark(Vector3 pos)
    {
        WalkMark.transform.position = pos;
        WalkMark.SetActive(true);
        _walkMarkParticle.Stop();
        _walkMarkParticle.Clear();
        _walkMarkParticle.Play();
    }

    static ParticleSystem _walkMarkParticle_Red;
    static GameObject _walkMark_Red;
    /// <summary>
    /// Second walk mark, built the same way from another Resources prefab and with its own particle
    /// field. It also needs a terrain object before it exists.
    /// </summary>
    static public GameObject WalkMark_Red
    {
        get
        {
            if (!_walkMark_Red)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                if (zoneManager.TerrainObject != null)
                {
                    GameObject obj = Resources.Load("Par/Bat_Move_B", typeof(GameObject)) as GameObject;
                    _walkMark_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                    _walkMark_Red.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                    _walkMark_Red.transform.parent = zoneManager.TerrainObject.transform;
                    _walkMark_Red.name = "WalkMark_Red";
                    _walkMarkParticle_Red = _walkMark_Red.GetComponent<ParticleSystem>();
                    var trans = _walkMark_Red.GetComponentsInChildren<Transform>();
                    for (int i = 0; i < trans.Length; i++)
                    {
                        trans[i].gameObject.layer = _walkMark_Red.layer;
                    }
                    _walkMark_Red.SetActive(false);
                }
            }
            return _walkMark_Red;
        }
    }
    /// <summary>
    /// Red counterpart of SetWalkMark. It replays the second mark's particles at pos, and Update
    /// hides it once they die.
    /// </summary>
    public void SetWalkMark_Red(Vector3 pos)
    {
        WalkMark_Red.transform.position = pos;
        WalkMark_Red.SetActive(true);
        _walkMarkParticle_Red.Stop();
        _walkMarkParticle_Red.Clear();
        _walkMarkParticle_Red.Play();
    }

    static GameObject _greenSelectedCircle;
    /// <summary>
    /// Unlike the walk marks, this circle does not need a terrain object. It is left unparented at
    /// creation and attached to this component when ShowGreenSelectedCircle shows it.
    /// </summary>
    static public GameObject GreenSelectedCircle
    {
        get
        {
            if (!_greenSelectedCircle)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                GameObject obj = Resources.Load("Other/UI_Select_Green", typeof(GameObject)) as GameObject;
                _greenSelectedCircle = UnityEngine.Object.Instantiate(obj) as GameObject;
                _greenSelectedCircle.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                _greenSelectedCircle.name = "GreenSelectedCircle";
                _greenSelectedCircle.SetActive(false);

            }
            return _greenSelectedCircle;
        }
    }
    /// <summary>
    /// Shows or hides the green selection circle for role Lg, scaled in x and z by size. When
    /// showing, the role must be non-null. When hiding, Lg is not read, so null is accepted. The
    /// stored role lets Update keep the circle under that role's footMan every frame after this
    /// first placement.
    /// </summary>
    public void ShowGreenSelectedCircle(RoleLogic Lg, bool show, float size, Vector3 pos)
    {
        GreenSelectedCircle.SetActive(show);
        if (show)
        {
            GreenSelectedCircle.transform.parent = Scene3DUI.Instance.transform;
            GreenSelectedCircle.transform.localScale = new Vector3(size, 1, size);
            Vector3 worldPos;
            // For any move effect other than sse_none and userFree, the first entry of the role's
            // spcParamV replaces the pos argument as the circle's position.
            if (Lg.mMoveEffect != MoveEffect.sse_none && Lg.mMoveEffect != MoveEffect.userFree)
            {
                worldPos = Lg.spcParamV[0];
            }
            else
            {
                worldPos = pos;
            }
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            GreenSelectedCircle.transform.position = worldPos;

            // Stop before Play restarts the clip from its first frame, even when the circle was
            // already showing and animating.
            Animation anim = GreenSelectedCircle.GetComponentInChildren<Animation>();
            if (anim != null)
            {
                anim.Stop();
                anim.Play("UI_Select_Green_anim");
            }
            _applySelectGreenRole = Lg;
        }
        else
        {
            _applySelectGreenRole = null;
        }
    }

    static GameObject _redSelectedCircle;
    /// <summary>
    /// Loaded through AssetCacheMgr rather than Resources. Because it is parented to _instance
    /// directly, Scene3DUI must already exist when this getter first runs.
    /// </summary>
    static public GameObject RedSelectedCircle
    {
        get
        {
            if (!_redSelectedCircle)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                _redSelectedCircle = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Select_jihuo_A.prefab") as GameObject;
                _redSelectedCircle.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                _redSelectedCircle.transform.parent = _instance.transform;
                _redSelectedCircle.name = "RedSelectedCircle";
                _redSelectedCircle.SetActive(false);
            }
            return _redSelectedCircle;
        }
    }
    /// <summary>
    /// Same flow as ShowGreenSelectedCircle for the red circle. It uses the same spcParamV override
    /// and the same 0.1 height offset, and stores _applySelectRedRole for Update to follow.
    /// </summary>
    public void ShowRedSelectedCircle(RoleLogic Lg, bool show, float size, Vector3 pos)
    {
        RedSelectedCircle.SetActive(show);
        if (show)
        {
            RedSelectedCircle.transform.parent = Scene3DUI.Instance.transform;
            RedSelectedCircle.transform.localScale = new Vector3(size, 1, size);
            Vector3 worldPos;
            if (Lg.mMoveEffect != MoveEffect.sse_none && Lg.mMoveEffect != MoveEffect.userFree)
            {
                worldPos = Lg.spcParamV[0];
            }
            else
            {
                worldPos = pos;
            }
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            RedSelectedCircle.transform.position = worldPos;
            RedSelectedCircle.transform.parent = Scene3DUI.Instance.transform;
            Animation anim = RedSelectedCircle.GetComponentInChildren<Animation>();
            if (anim != null)
            {
                anim.Stop();
                anim.Play("UI_Select_jihuo_A_anim");
            }
            _applySelectRedRole = Lg;
        }
        else
        {
            _applySelectRedRole = null;
        }
    }

    static GameObject _redSelectedCircle_onBody;
    /// <summary>
    /// Template that stays inactive under this component. showJiHuoSign clones it onto a role's
    /// "mount1" child; the template itself is never shown.
    /// </summary>
    static public GameObject RedSelectedCircle_onBody
    {
        get
        {
            if (!_redSelectedCircle_onBody)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                _redSelectedCircle_onBody = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Select_jihuo_D.prefab") as GameObject;
                _redSelectedCircle_onBody.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                _redSelectedCircle_onBody.transform.parent = _instance.transform;
                _redSelectedCircle_onBody.name = "RedSelectedCircle_onBody";
                _redSelectedCircle_onBody.SetActive(false);
            }
            return _redSelectedCircle_onBody;
        }
    }

    static GameObject _allFireCircle;
    /// <summary>
    /// Circle shown by ShowAllFireCircle when type is 1.
    /// </summary>
    static public GameObject AllFireCircle
    {
        get
        {
            if (!_allFireCircle)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                _allFireCircle = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Select_jihuo_B.prefab") as GameObject;
                _allFireCircle.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                _allFireCircle.transform.parent = _instance.transform;
                _allFireCircle.name = "AllFireCircle";
                _allFireCircle.SetActive(false);
            }
            return _allFireCircle;
        }
    }

    static GameObject _allFireCircle2;
    /// <summary>
    /// Circle shown by ShowAllFireCircle when type is 2. That path also attaches the body sign to
    /// the role.
    /// </summary>
    static public GameObject AllFireCircle2
    {
        get
        {
            if (!_allFireCircle2)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                _allFireCircle2 = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Select_jihuo_C.prefab") as GameObject;
                _allFireCircle2.layer = UnityEngine.LayerMask.NameToLayer("scene3dUI");
                _allFireCircle2.transform.parent = _instance.transform;
                _allFireCircle2.name = "AllFireCircle2";
                _allFireCircle2.SetActive(false);
            }
            return _allFireCircle2;
        }
    }

    /// <summary>
    /// Role the fire circles follow. It is set when a circle is shown and cleared when one is
    /// hidden. While it is set, Update moves both AllFireCircle and AllFireCircle2 to its foot
    /// position, whichever of them is active.
    /// </summary>
    RoleLogic _allFireRole = null;

    /// <summary>
    /// Type 1 drives AllFireCircle and type 2 drives AllFireCircle2; any other type returns without
    /// changing anything. pos only sets the first position, and Update then follows Lg. Hiding
    /// clears the followed role but leaves any body sign from a type 2 show in place.
    /// </summary>
    public void ShowAllFireCircle(RoleLogic Lg, bool show, float size, Vector3 pos,int type)
    {
        GameObject circle = null;
        
        if(type == 1){
            AllFireCircle.SetActive(show);
            circle = AllFireCircle;
        }
        else if (type == 2) {
            AllFireCircle2.SetActive(show);
            circle = AllFireCircle2;
        }else {
            return;
        }

        if (show)
        {
            circle.transform.parent = Scene3DUI.Instance.transform;
            circle.transform.localScale = new Vector3(size, 1, size);
            Vector3 worldPos = pos;
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            circle.transform.position = worldPos;
            circle.transform.parent = Scene3DUI.Instance.transform;
            _allFireRole = Lg;

            // hideJiHuoSign runs before showJiHuoSign, so at most one tracked sign exists. A
            // repeated type 2 show moves the sign to the new role instead of stacking clones.
            if (type == 2) {
                hideJiHuoSign ();
                showJiHuoSign (Lg);
            }
        }
        else
        {
            _allFireRole = null;   
        }
    }

    /// <summary>
    /// The single body-sign clone currently tracked. showJiHuoSign overwrites this field without
    /// destroying the old value, so hideJiHuoSign must run first, as ShowAllFireCircle does.
    /// </summary>
    GameObject jiHuoSignObject;
    /// <summary>
    /// Clones the inactive RedSelectedCircle_onBody template as a child of the "mount1" object
    /// under lg's parent, so the sign moves with the role's model. It goes on the "HighLight" layer
    /// only when the cast-skill panel is open and lg is that panel's useSkillRole. The clone is
    /// activated explicitly because the template it copies is inactive.
    /// </summary>
    public void showJiHuoSign(RoleLogic lg){
        GameObject obj = lg.transform.parent.GetChild ("mount1").gameObject;
        jiHuoSignObject = NGUITools.AddChild(obj, RedSelectedCircle_onBody);

        if (Panel_CastSkill.getInst ().gameObject.activeInHierarchy && lg == Panel_CastSkill.getInst ().useSkillRole) {
            jiHuoSignObject.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
        } else {
            jiHuoSignObject.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
        }
        jiHuoSignObject.SetActive(true);
    }

    /// <summary>
    /// Destroys the tracked sign and clears the field. Calling this when no sign exists does
    /// nothing.
    /// </summary>
    public void hideJiHuoSign(){
        if (jiHuoSignObject != null) {
            GameObject.Destroy(jiHuoSignObject);
            jiHuoSignObject = null;
        }
    }

    static GameObject _castRangeCircle;
    /// <summary>
    /// Loaded from Resources, unlike most later indicators, and parented to _instance. Scene3DUI
    /// must therefore already exist on first access.
    /// </summary>
    static public GameObject CastRangeCircle
    {
        get
        {
            if (!_castRangeCircle)
            {
                ZoneManager zoneManager = ZoneManager.Instance;
                GameObject obj = Resources.Load("FX/UI/UI_quan_xuxian_A", typeof(GameObject)) as GameObject;
                _castRangeCircle = UnityEngine.Object.Instantiate(obj) as GameObject;
                _castRangeCircle.SetLayer( UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _castRangeCircle.transform.parent = _instance.transform;
                _castRangeCircle.name = "CastRangeCircle";
                _castRangeCircle.SetActive(false);
            }
            return _castRangeCircle;
        }
    }
    /// <summary>
    /// Role the cast-range circle follows. Update moves the circle to this role's footMan while the
    /// circle is active.
    /// </summary>
    RoleLogic _applyCastRangeCircleRole = null;

    /// <summary>
    /// Shows the cast-range circle at pos, scaled to size in x and z. Unlike the selection circles
    /// it gets no height offset. Showing moves it to the "HighLight" layer without checking the
    /// cast panel, and hiding returns it to "scene3dUI". A null Lg is accepted on hide.
    /// </summary>
    public void ShowCastRangeCircle(RoleLogic Lg, bool show, float size, Vector3 pos)
    {
        CastRangeCircle.SetActive(show);
        if (show)
        {
            CastRangeCircle.transform.parent = Scene3DUI.Instance.transform;
            CastRangeCircle.transform.localScale = new Vector3(size, 1, size);
            CastRangeCircle.transform.position = pos;
            _applyCastRangeCircleRole = Lg;

            CastRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
        }
        else
        {
            CastRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            if (_applyCastRangeCircleRole != null) {
                _applyCastRangeCircleRole = null;
            }
        }
    }

    #region multi UI

    GameObject _orientAreaUI_45_Green;
    /// <summary>
    /// This getter and the sector getters that follow each create one inactive instance on first
    /// access and add it to _alertUIShanList. ShowOrientSectorUI later points these fields at
    /// whichever pooled instance it activated. A getter therefore returns the latest instance shown
    /// for its angle and colour, and the hide path in ShowOrientSectorUI deactivates exactly those.
    /// </summary>
    public GameObject OrientAreaUI_45_Green
    {
        get
        {
            if (_orientAreaUI_45_Green == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_45_A.prefab");
                _orientAreaUI_45_Green = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_45_Green.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_45_Green.transform.parent = _instance.transform;
                _orientAreaUI_45_Green.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_45_Green);
            }
            return _orientAreaUI_45_Green;
        }
    }

    GameObject _orientAreaUI_45_Red;
    /// <summary>
    /// Red 45-degree sector, pooled in _alertUIShanList like the green one.
    /// </summary>
    public GameObject OrientAreaUI_45_Red
    {
        get
        {
            if (_orientAreaUI_45_Red == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_45_B.prefab");
                _orientAreaUI_45_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_45_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_45_Red.transform.parent = _instance.transform;
                _orientAreaUI_45_Red.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_45_Red);
            }
            return _orientAreaUI_45_Red;
        }
    }

    GameObject _orientAreaUI_46_Green;
    /// <summary>
    /// Green 46-degree sector. ShowOrientSectorUI also assigns its pooled instances to this field.
    /// </summary>
    public GameObject OrientAreaUI_46_Green
    {
        get
        {
            if (_orientAreaUI_46_Green == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_46_A.prefab");
                _orientAreaUI_46_Green = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_46_Green.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_46_Green.transform.parent = _instance.transform;
                _orientAreaUI_46_Green.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_46_Green);
            }
            return _orientAreaUI_46_Green;
        }
    }

    GameObject _orientAreaUI_46_Red;
    /// <summary>
    /// Field that ShowOrientSectorUI sets when showing a 46-degree sector with a type other than 1.
    /// </summary>
    public GameObject OrientAreaUI_46_Red
    {
        get
        {
            if (_orientAreaUI_46_Red == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_46_A.prefab");
                _orientAreaUI_46_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_46_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_46_Red.transform.parent = _instance.transform;
                _orientAreaUI_46_Red.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_46_Red);
            }
            return _orientAreaUI_46_Red;
        }
    }

    GameObject _orientAreaUI_120_Green;
    /// <summary>
    /// Green 120-degree sector. ShowOrientSectorUI also uses it for every angle it does not list.
    /// </summary>
    public GameObject OrientAreaUI_120_Green
    {
        get
        {
            if (_orientAreaUI_120_Green == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_120_A.prefab");
                _orientAreaUI_120_Green = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_120_Green.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_120_Green.transform.parent = _instance.transform;
                _orientAreaUI_120_Green.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_120_Green);
            }
            return _orientAreaUI_120_Green;
        }
    }

    GameObject _orientAreaUI_120_Red;
    /// <summary>
    /// Red counterpart of the 120-degree sector, also used for unlisted angles when type is not 1.
    /// </summary>
    public GameObject OrientAreaUI_120_Red
    {
        get
        {
            if (_orientAreaUI_120_Red == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_120_B.prefab");
                _orientAreaUI_120_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_120_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_120_Red.transform.parent = _instance.transform;
                _orientAreaUI_120_Red.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_120_Red);
            }
            return _orientAreaUI_120_Red;
        }
    }

    GameObject _orientAreaUI_60_Green;
    /// <summary>
    /// Field that ShowOrientSectorUI fills for angle 60 with type 1.
    /// </summary>
    public GameObject OrientAreaUI_60_Green
    {
        get
        {
            if (_orientAreaUI_60_Green == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_90_A.prefab");
                _orientAreaUI_60_Green = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_60_Green.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_60_Green.transform.parent = _instance.transform;
                _orientAreaUI_60_Green.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_60_Green);
            }
            return _orientAreaUI_60_Green;
        }
    }

    GameObject _orientAreaUI_60_Red;
    /// <summary>
    /// Field that ShowOrientSectorUI fills for angle 60 with a type other than 1.
    /// </summary>
    public GameObject OrientAreaUI_60_Red
    {
        get
        {
            if (_orientAreaUI_60_Red == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_90_B.prefab");
                _orientAreaUI_60_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_60_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_60_Red.transform.parent = _instance.transform;
                _orientAreaUI_60_Red.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_60_Red);
            }
            return _orientAreaUI_60_Red;
        }
    }

    GameObject _orientAreaUI_90_Green;
    /// <summary>
    /// Field that ShowOrientSectorUI fills for angle 90 with type 1.
    /// </summary>
    public GameObject OrientAreaUI_90_Green
    {
        get
        {
            if (_orientAreaUI_90_Green == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_90_A.prefab");
                _orientAreaUI_90_Green = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_90_Green.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_90_Green.transform.parent = _instance.transform;
                _orientAreaUI_90_Green.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_90_Green);
            }
            return _orientAreaUI_90_Green;
        }
    }

    GameObject _orientAreaUI_90_Red;
    /// <summary>
    /// Field that ShowOrientSectorUI fills for angle 90 with a type other than 1.
    /// </summary>
    public GameObject OrientAreaUI_90_Red
    {
        get
        {
            if (_orientAreaUI_90_Red == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_shan_90_B.prefab");
                _orientAreaUI_90_Red = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientAreaUI_90_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientAreaUI_90_Red.transform.parent = _instance.transform;
                _orientAreaUI_90_Red.SetActive(false);
                _alertUIShanList.Add(_orientAreaUI_90_Red);
            }
            return _orientAreaUI_90_Red;
        }
    }


    GameObject _orientRectUI;
    /// <summary>
    /// Straight strip indicators are pooled in _alertUITiaoList rather than the sector pool.
    /// ShowOrientRectUI uses "UI_fanwei_changtiao_B" for type 1, and reassigns this field to the
    /// instance it shows.
    /// </summary>
    public GameObject OrientGreenRectUI
    {
        get
        {
            if (_orientRectUI == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_fanwei_changtiao_B.prefab");
                _orientRectUI = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientRectUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientRectUI.transform.parent = _instance.transform;
                _orientRectUI.SetActive(false);
                _alertUITiaoList.Add(_orientRectUI);
            }
            return _orientRectUI;
        }
    }

    GameObject _orientRedRectUI;
    /// <summary>
    /// Strip counterpart loaded from "UI_fanwei_changtiao_A", used by ShowOrientRectUI when type is
    /// not 1.
    /// </summary>
    public GameObject OrientRedRectUI
    {
        get
        {
            if (_orientRedRectUI == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_fanwei_changtiao_A.prefab");
                _orientRedRectUI = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientRedRectUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientRedRectUI.transform.parent = _instance.transform;
                _orientRedRectUI.SetActive(false);
                _alertUITiaoList.Add(_orientRedRectUI);
            }
            return _orientRedRectUI;
        }
    }

    GameObject _orientArrowGreenRectUI;
    /// <summary>
    /// Arrow-shaped strip for type 1. It shares _alertUITiaoList with the plain strips, and name
    /// matching keeps the two kinds apart.
    /// </summary>
    public GameObject OrientArrowGreenRectUI
    {
        get
        {
            if (_orientArrowGreenRectUI == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_fanwei_chongfeng_B.prefab");
                _orientArrowGreenRectUI = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientArrowGreenRectUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientArrowGreenRectUI.transform.parent = _instance.transform;
                _orientArrowGreenRectUI.SetActive(false);
                _alertUITiaoList.Add(_orientArrowGreenRectUI);
            }
            return _orientArrowGreenRectUI;
        }
    }

    GameObject _orientArrowRedRectUI;
    /// <summary>
    /// Arrow-shaped strip for types other than 1. The hide path of ShowOrientArrowRectUI does not
    /// touch this field.
    /// </summary>
    public GameObject OrientArrowRedRectUI
    {
        get
        {
            if (_orientArrowRedRectUI == null)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_fanwei_chongfeng_A.prefab");
                _orientArrowRedRectUI = UnityEngine.Object.Instantiate(obj) as GameObject;
                _orientArrowRedRectUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _orientArrowRedRectUI.transform.parent = _instance.transform;
                _orientArrowRedRectUI.SetActive(false);
                _alertUITiaoList.Add(_orientArrowRedRectUI);
            }
            return _orientArrowRedRectUI;
        }
    }

    /// <summary>
    /// Clones created by ShowSelectArrow, one per eligible target. HideSelectArrow() destroys every
    /// entry and clears both lists. HideSelectArrow(role) destroys a single matching entry.
    /// </summary>
    List<GameObject> _listPartnerArrows = new List<GameObject>(0);
    List<GameObject> _listEnemyArrows = new List<GameObject>(0);

    static GameObject _selectArrow;
    /// <summary>
    /// Inactive template for friendly target arrows. Each shown arrow is an NGUITools.AddChild
    /// copy, so this object stays hidden.
    /// </summary>
    static public GameObject SelectArrow
    {
        get
        {
            if (_selectArrow == null)
            {
                _selectArrow = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_zhunxin_blue_A.prefab") as GameObject;
                _selectArrow.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _selectArrow.name = "SelectArrow";
                _selectArrow.transform.parent = _instance.transform;
                _selectArrow.SetActive(false);
            }
            return _selectArrow;
        }
    }
    static GameObject _selectArrow_Red;
    /// <summary>
    /// Inactive template for enemy target arrows, cloned the same way as SelectArrow.
    /// </summary>
    static public GameObject SelectArrow_Red
    {
        get
        {
            if (_selectArrow_Red == null)
            {
                _selectArrow_Red = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_zhunxin_red_A.prefab") as GameObject;
                _selectArrow_Red.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _selectArrow_Red.name = "SelectArrow_Red";
                _selectArrow_Red.transform.parent = _instance.transform;
                _selectArrow_Red.SetActive(false);
            }
            return _selectArrow_Red;
        }
    }

    static Object _alertUI;
    /// <summary>
    /// Holds the loaded prefab asset, not a scene object. ShowAlertUI instantiates copies of it.
    /// </summary>
    static public Object AlertUI
    {
        get
        {
            if (!_alertUI)
            {
                _alertUI = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_quan_xuanzhong_B.prefab");
            }
            return _alertUI;
        }
    }

    /// <summary>
    /// Second alert prefab asset, instantiated by ShowAlertUI2.
    /// </summary>
    static Object _alertUI2;
    static public Object AlertUI2
    {
        get
        {
            if (!_alertUI2)
            {
                _alertUI2 = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_quan_xuanzhong_D.prefab");
            }
            return _alertUI2;
        }
    }

    /// <summary>
    /// Pools of alert circles. Entries are never removed: an inactive entry counts as free and is
    /// reused by the next ShowAlertUI or ShowAlertUI2 call.
    /// </summary>
    List<GameObject> _alertUIList = new List<GameObject>(0);
    List<GameObject> _alertUI2List = new List<GameObject>(0);

    /// <summary>
    /// Pools searched by name.Contains on the prefab name, together with a check that the entry is
    /// inactive. An instance renamed away from its prefab name would no longer be found for reuse.
    /// </summary>
    List<GameObject> _alertUIShanList = new List<GameObject>(0);
    List<GameObject> _alertUITiaoList = new List<GameObject>(0);

    static GameObject _groundAoeRangeCircle;
    /// <summary>
    /// Instantiated but not parented at creation. ShowGroundAoeRangeCircle attaches it to this
    /// component when showing it.
    /// </summary>
    static public GameObject GroundAoeRangeCircle
    {
        get
        {
            if (!_groundAoeRangeCircle)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_quan_xuanzhong_A.prefab");
                _groundAoeRangeCircle = UnityEngine.Object.Instantiate(obj) as GameObject;
                _groundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _groundAoeRangeCircle.name = "GroundAoeRangeCircle";
                _groundAoeRangeCircle.SetActive(false);
            }
            return _groundAoeRangeCircle;
        }
    }
    static GameObject _aroundAoeRangeCircle;
    /// <summary>
    /// Circle around the casting role. Like the ground circle, it is parented only when shown.
    /// </summary>
    static public GameObject AroundAoeRangeCircle
    {
        get
        {
            if (!_aroundAoeRangeCircle)
            {
                Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset("UI_quan_xuanzhong_C.prefab");
                _aroundAoeRangeCircle = UnityEngine.Object.Instantiate(obj) as GameObject;
                _aroundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                _aroundAoeRangeCircle.name = "AroundAoeRangeCircle";
                _aroundAoeRangeCircle.SetActive(false);
            }
            return _aroundAoeRangeCircle;
        }
    }

    /// <summary>
    /// Each of these role fields is set by its Show method and cleared on hide. Update reads them
    /// to move the matching indicator with the role each frame.
    /// </summary>
    RoleLogic _applySelectGreenRole;
    RoleLogic _applySelectRedRole;
    RoleLogic _applyOrientUIRole = null;
    /// <summary>
    /// The orient indicator that is currently shown. Update rotates and moves it while
    /// _applyOrientUIRole is set and counts as a friend of the controlled role.
    /// </summary>
    public GameObject mCurrentOrientUI;
    RoleLogic _applyGroundUIRole = null;
    RoleLogic _applyAroundUIRole = null;

    /// <summary>
    /// SkillSelected shows the indicators for a skill. UseSkill and SkillSelectedCancel both hide
    /// them, so an indicator disappears whether the skill is cast or cancelled.
    /// </summary>
    void Start()
    {
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.UseSkill, HideUI);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillSelected, ShowUI);
        EventDispatcher.AddEventListener<SkillBase>(Events.SkillEvents.SkillSelectedCancel, HideUI);

    }


    /// <summary>
    /// Clears the static references before unsubscribing. The next Instance access then builds a
    /// new "3DUI" object, and the cleared lazy getters load new indicators instead of returning
    /// objects from the destroyed hierarchy.
    /// </summary>
    void OnDestroy()
    {
        destroySelf();
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.UseSkill, HideUI);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillSelected, ShowUI);
        EventDispatcher.RemoveEventListener<SkillBase>(Events.SkillEvents.SkillSelectedCancel, HideUI);
    }

    /// <summary>
    /// Chooses indicators by the skill's target type, using the skill's role for position.
    /// Single-target skills get a cast-range circle plus target arrows. Facing skills get a sector
    /// or strip. Ground skills get a cast-range circle plus an area circle. Around skills get a
    /// circle on the caster. Other target types show nothing.
    /// </summary>
    public void ShowUI(SkillBase skill) {
        if (skill.TargetType == SkillTargetType.FriendTarget
            || skill.TargetType == SkillTargetType.EnemyTarget
            || skill.TargetType == SkillTargetType.DIYSingleTarget)
        {
            // The radius is the cast range in grid cells times AIGridPathFind.GRIDSIZE, plus the
            // role's own radius. For example, a range of 3, a grid size of 2 and a radius of 0.5
            // give a scale of 6.5.
            this.ShowCastRangeCircle(skill.m_Role, true, skill.SkillCastRange * AIGridPathFind.GRIDSIZE + skill.m_Role.MyZoneObject.m_fRadius, skill.m_Role.mRootGameObject.transform.position);
            // Existing arrows are destroyed before new ones are added, so selecting a second skill
            // does not leave the first skill's arrows behind.
            this.HideSelectArrow();
            this.ShowSelectArrow(skill);
        }
        else if (skill.TargetType == SkillTargetType.FacingArea)
        {       
            // Only entry 0 of the range data is read. The parameter list is picked by ChargeNum -
            // 1, so ChargeNum 1 reads row 0, and ChargeNum must be at least 1 for the index to be
            // valid.
            spellRange spellRange = (spellRange)skill.mSkillRunData.skillEffectRangeType_od[0];
            List<float> skillEffectRangeParam = skill.mSkillRunData.skillEffectRangeParam_od[0][skill.ChargeNum - 1];

            if (spellRange == spellRange.sr_fan) {
                float length = skillEffectRangeParam[0];
                // The angle is truncated to an int and picks the sector prefab in
                // ShowOrientSectorUI. For example, 90.0 picks the 90-degree sector, and an
                // unlisted angle such as 50 falls through to the 120-degree one.
                int angle = (int)skillEffectRangeParam[1];
                this.ShowOrientSectorUI(skill.m_Role,true, length, angle, 1);
            }
            else if (spellRange == spellRange.sr_rect) {
                
                // More than two parameters selects the arrow-shaped strip; otherwise the plain
                // strip is used. Both read length from entry 0 and width from entry 1, and both
                // are shown as type 1.
                if (skillEffectRangeParam.Count > 2)
                {
                    float length = skillEffectRangeParam[0];
                    float width = skillEffectRangeParam[1];
                    this.ShowOrientArrowRectUI(skill.m_Role,true, length, width, 1);
                }
                else {
                    float length = skillEffectRangeParam[0];
                    float width = skillEffectRangeParam[1];
               
                    this.ShowOrientRectUI(skill.m_Role,true, length, width, 1);
                }
            }
        }
        else if (skill.TargetType == SkillTargetType.GroundArea) {
            // Here the radius is SkillCastRange plus the role radius, with no grid-size factor.
            // The area circle takes its size from entry 0 of the current charge's parameters, and
            // isStrong false gives it the fainter tint.
            this.ShowCastRangeCircle(skill.m_Role, true, skill.SkillCastRange + skill.m_Role.MyZoneObject.m_fRadius, skill.m_Role.mRootGameObject.transform.position);
            this.ShowGroundAoeRangeCircle(skill.m_Role, false, true, skill.mSkillRunData.skillEffectRangeParam_od[0][skill.ChargeNum - 1][0], skill.m_Role.mRootGameObject.transform.position);
         
        }
        else if (skill.TargetType == SkillTargetType.AroundArea)
        {
            // The around circle starts at the caster's root position, and Update keeps it on
            // mRootGameObject.
            this.ShowAroundAoeRangeCircle(skill.m_Role, false, true, skill.mSkillRunData.skillEffectRangeParam_od[0][skill.ChargeNum - 1][0], skill.m_Role.mRootGameObject.transform.position);
        }
    }
    /// <summary>
    /// Mirrors ShowUI for each target type, passing null roles and zero sizes. A null skill is
    /// ignored. Several hide paths read lazy getters, so hiding can create indicator instances that
    /// were never shown.
    /// </summary>
    public void HideUI(SkillBase skill) {
        if (skill == null) {
            return;
        }
        
        if (skill.TargetType == SkillTargetType.FriendTarget
          || skill.TargetType == SkillTargetType.EnemyTarget
          || skill.TargetType == SkillTargetType.DIYSingleTarget)
        {
            this.HideSelectArrow();
            this.ShowCastRangeCircle(null, false, 0, UnityEngine.Vector3.zero);
        }
        else if (skill.TargetType == SkillTargetType.GroundArea)
        {
            this.ShowCastRangeCircle(null, false, 0, UnityEngine.Vector3.zero);
            this.ShowGroundAoeRangeCircle(null, true, false, 0, UnityEngine.Vector3.zero);
        }
        else if (skill.TargetType == SkillTargetType.FacingArea) {
            // All three facing shapes are hidden because HideUI does not know which one ShowUI
            // chose. ShowOrientRectUI hides both strip colours whatever type it is given.
            this.ShowOrientSectorUI(null,false, 0, 0,1);
            this.ShowOrientRectUI(null,false, 0, 0, 0);
            this.ShowOrientArrowRectUI(null,false, 0, 0, 0);
        }
        else if (skill.TargetType == SkillTargetType.AroundArea)
        {
            this.ShowAroundAoeRangeCircle(null, true, false, 0, UnityEngine.Vector3.zero);
        }
    }

    /// <summary>
    /// Nulls the static singleton and several static indicator references, plus the followed-role
    /// fields. Statics that are not listed here keep their values.
    /// </summary>
    public void destroySelf()
    {
        _instance = null;
        _walkMarkParticle = null;
        _walkMark = null;
        _walkMarkParticle_Red = null;
        _walkMark_Red = null;
        _greenSelectedCircle = null;
        _redSelectedCircle = null;
        _redSelectedCircle_onBody = null;
        

        _castRangeCircle = null;

        _groundAoeRangeCircle = null;
        _aroundAoeRangeCircle = null;

        _applyCastRangeCircleRole = null;
        _applySelectRedRole = null;
        _applySelectGreenRole = null;

    }

    #endregion

    /// <summary>
    /// Shows a strip of width by length in front of Lg, or hides both strip colours when isShow is
    /// false and returns null. To show, it reuses an inactive pooled instance whose name contains
    /// the prefab name, or instantiates and pools a new one. Lg must be non-null when showing. The
    /// returned object becomes mCurrentOrientUI, which Update then rotates and moves.
    /// </summary>
    public GameObject ShowOrientRectUI(RoleLogic Lg, bool isShow, float length, float width,int type)
    {
        if (!isShow)
        {
            if (OrientGreenRectUI.activeInHierarchy)
            {
                OrientGreenRectUI.SetActive(false);
            }
            if (OrientRedRectUI.activeInHierarchy)
            {
                OrientRedRectUI.SetActive(false);
            }
     
            return null;
        }
        string orientUIName = type == 1 ? "UI_fanwei_changtiao_B" : "UI_fanwei_changtiao_A";
        GameObject orientUI = null;
        for (int i = 0; i < _alertUITiaoList.Count; i++)
        {
            // The inactive check keeps a strip that is already showing from being picked twice.
            if (!_alertUITiaoList[i].activeInHierarchy && _alertUITiaoList[i].name.Contains(orientUIName))
            {
                orientUI = _alertUITiaoList[i];
                break;
            }
        }
        if (orientUI == null)
        {
            Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset(orientUIName + ".prefab");
            orientUI = UnityEngine.Object.Instantiate(obj) as GameObject;
            orientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            orientUI.transform.parent = _instance.transform;
            orientUI.SetActive(false);
            _alertUITiaoList.Add(orientUI);
        }

        if (orientUI != null)
        {
            if (type == 1)
            {
                // The colour field is pointed at the chosen instance so the hide path above
                // deactivates the one that is actually showing.
                _orientRectUI = orientUI;
            }
            else {
                _orientRedRectUI = orientUI;
            }
            if (Panel_CastSkill.getInst().gameObject.activeInHierarchy && Lg == Panel_CastSkill.getInst().useSkillRole)
            {
                orientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
            }
            else
            {
                orientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            }
            orientUI.SetActive(true);
            _applyOrientUIRole = Lg;
            this.mCurrentOrientUI = orientUI;
            orientUI.transform.parent = _instance.transform;
            // The root is stretched with width on x and length on z, and y stays 1.
            orientUI.transform.localScale = new Vector3(width, 1, length);
            orientUI.transform.position = Lg.transform.position;
            orientUI.transform.rotation = _applyOrientUIRole.transform.rotation;
            if (orientUI != null)
            {
                Transform arrowTrans = orientUI.GetChild("UI_fanwei_changtiao_A_c");
                Transform posTrans = orientUI.GetChild("UI_fanwei_changtiao_A_b");
                if (arrowTrans != null && posTrans != null)
                {
                    // These lines undo the root's uneven stretch on the two named children, so
                    // they keep their proportions. The base is the child's current z scale, and z
                    // is written back unchanged, so repeated calls do not compound. For example,
                    // width 2, length 6 and z 1 give min 2, x = 1 * 0.5 * 2 = 1 and y = 1 * (1/6)
                    // * 2 ≈ 0.33. Length and width must be nonzero.
                    float multiLength = 1 / length;
                    float multiWidth = 1 / width;
                    float multiMin = Mathf.Min(width, length);

                    Vector3 scale = new Vector3(posTrans.transform.localScale.z, posTrans.transform.localScale.z, posTrans.transform.localScale.z);
                    scale.x = scale.z * multiWidth * multiMin;
                    scale.y = scale.z * multiLength * multiMin;

                    arrowTrans.transform.localScale = scale;
                    posTrans.transform.localScale = scale;
                }
            }

        }

        return orientUI;
    }

    /// <summary>
    /// Same pooling, layering and placement as ShowOrientRectUI, but with the arrow-shaped
    /// "UI_fanwei_chongfeng" prefabs. The hide path deactivates only the OrientArrowGreenRectUI
    /// instance.
    /// </summary>
    public GameObject ShowOrientArrowRectUI(RoleLogic Lg, bool isShow, float length, float width, int type)
    {
        if (!isShow)
        {
            if (OrientArrowGreenRectUI.activeInHierarchy)
            {
                OrientArrowGreenRectUI.SetActive(false);
            }
            return null;
        }
        // Type 1 selects the _B prefab and any other type the _A one, and the result is also the
        // substring used for the pool lookup.
        string orientArrowRectUIName = type == 1 ? "UI_fanwei_chongfeng_B" : "UI_fanwei_chongfeng_A";
        GameObject orientRedUI = null;
        for (int i = 0; i < _alertUITiaoList.Count; i++)
        {
            if (!_alertUITiaoList[i].activeInHierarchy && _alertUITiaoList[i].name.Contains(orientArrowRectUIName))
            {
                orientRedUI = _alertUITiaoList[i];
                break;
            }
        }
        if (orientRedUI == null)
        {
            Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset(orientArrowRectUIName + ".prefab");
            orientRedUI = UnityEngine.Object.Instantiate(obj) as GameObject;
            orientRedUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            orientRedUI.transform.parent = _instance.transform;
            orientRedUI.SetActive(false);
            _alertUITiaoList.Add(orientRedUI);
        }

        if (orientRedUI != null)
        {
            if (type == 1)
            {
                _orientArrowGreenRectUI = orientRedUI;
            }
            else {
                _orientArrowRedRectUI = orientRedUI;
            }
            if (Panel_CastSkill.getInst().gameObject.activeInHierarchy && Lg == Panel_CastSkill.getInst().useSkillRole)
            {
                orientRedUI.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
            }
            else
            {
                orientRedUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            }
            orientRedUI.SetActive(true);
            _applyOrientUIRole = Lg;
            this.mCurrentOrientUI = orientRedUI;
            orientRedUI.transform.parent = _instance.transform;
            orientRedUI.transform.localScale = new Vector3(width, 1, length);
            orientRedUI.transform.position = Lg.transform.position;
            orientRedUI.transform.rotation = _applyOrientUIRole.transform.rotation;
            if (orientRedUI != null)
            {
                // The same child names as the plain strip are looked up. The proportion correction
                // runs only when the arrow prefab has both children.
                Transform arrowTrans = orientRedUI.GetChild("UI_fanwei_changtiao_A_c");
                Transform posTrans = orientRedUI.GetChild("UI_fanwei_changtiao_A_b");
                if (arrowTrans != null && posTrans != null)
                {
                    float multiLength = 1 / length;
                    float multiWidth = 1 / width;
                    float multiMin = Mathf.Min(width, length);

                    Vector3 scale = new Vector3(posTrans.transform.localScale.z, posTrans.transform.localScale.z, posTrans.transform.localScale.z);
                    scale.x = scale.z * multiWidth * multiMin;
                    scale.y = scale.z * multiLength * multiMin;

                    arrowTrans.transform.localScale = scale;
                    posTrans.transform.localScale = scale;
                }
            }

        }

        return orientRedUI;
    }

    /// <summary>
    /// Shows a fan of radius size whose prefab is picked by angle and type, or hides one colour
    /// group when isShow is false. The hide path returns null at once: type 1 hides the green
    /// sectors, type 2 the red ones, and other types hide nothing. When showing, Lg must be
    /// non-null, and the sector becomes mCurrentOrientUI for Update to aim.
    /// </summary>
    public GameObject ShowOrientSectorUI(RoleLogic Lg, bool isShow, float size, int angle, int type)
    {
        GameObject orientUI = null;
        if (!isShow)
        {
            if (type == 1) {
                if (OrientAreaUI_45_Green.activeInHierarchy)
                {
                    OrientAreaUI_45_Green.SetActive(false);
                }
                if (OrientAreaUI_46_Green.activeInHierarchy)
                {
                    OrientAreaUI_46_Green.SetActive(false);
                }
                if (OrientAreaUI_60_Green.activeInHierarchy)
                {
                    OrientAreaUI_60_Green.SetActive(false);
                }
                if (OrientAreaUI_90_Green.activeInHierarchy)
                {
                    OrientAreaUI_90_Green.SetActive(false);
                }
                if (OrientAreaUI_120_Green.activeInHierarchy)
                {
                    OrientAreaUI_120_Green.SetActive(false);
                }
            }
            else if (type == 2)
            {
                if (OrientAreaUI_45_Red.activeInHierarchy)
                {
                    OrientAreaUI_45_Red.SetActive(false);
                }
                if (OrientAreaUI_46_Red.activeInHierarchy)
                {
                    OrientAreaUI_46_Red.SetActive(false);
                }
                if (OrientAreaUI_60_Red.activeInHierarchy)
                {
                    OrientAreaUI_60_Red.SetActive(false);
                }
                if (OrientAreaUI_90_Red.activeInHierarchy)
                {
                    OrientAreaUI_90_Red.SetActive(false);
                }
                if (OrientAreaUI_120_Red.activeInHierarchy)
                {
                    OrientAreaUI_120_Red.SetActive(false);
                }
            }
            
            return orientUI;
        }
        string orientUIName = string.Empty;
        GameObject singleOrientUI = null;
        // Maps the angle to a prefab name and pool key. For example, angle 45 with type 2 gives
        // "UI_shan_45_B". Any angle not listed, 120 included, uses the 120-degree prefab.
        switch (angle)
        {
            case 45:
                orientUIName = type == 1 ? "UI_shan_45_A" : "UI_shan_45_B";
                break;
            case 46:
                orientUIName = type == 1 ? "UI_shan_46_A" : "UI_shan_46_A";
                break;
            case 60:
                orientUIName = type == 1 ? "UI_shan_90_A" : "UI_shan_90_B";
                break;
            case 90:
                orientUIName = type == 1 ? "UI_shan_90_A" : "UI_shan_90_B";
                break;
            case 120:
            default:
                orientUIName = type == 1 ? "UI_shan_120_A" : "UI_shan_120_B";
                break;
        }
        // Reuses the first inactive pooled sector whose name contains the chosen prefab name. When
        // none is free, a new one is instantiated and added to the pool.
        for (int i = 0; i < _alertUIShanList.Count; i++)
        {
            if (!_alertUIShanList[i].activeInHierarchy && _alertUIShanList[i].name.Contains(orientUIName))
            {
                singleOrientUI = _alertUIShanList[i];
                break;
            }
        }
        if (singleOrientUI == null)
        {
            Object obj = AssetCacheMgr.AssetMgr.LoadLocalAsset(orientUIName + ".prefab");
            singleOrientUI = UnityEngine.Object.Instantiate(obj) as GameObject;
            singleOrientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            singleOrientUI.transform.parent = _instance.transform;
            singleOrientUI.SetActive(false);
            _alertUIShanList.Add(singleOrientUI);
        }

        if (singleOrientUI != null)
        {
            // Points the per-angle field at the chosen instance, so a later hide deactivates the
            // sector that is actually showing.
            switch (angle)
            {
                case 45:
                    if (type == 1)
                    {
                        _orientAreaUI_45_Green = singleOrientUI;
                    }
                    else {
                        _orientAreaUI_45_Red = singleOrientUI;
                    }

                    break;
                case 46:
                    if (type == 1)
                    {
                        _orientAreaUI_46_Green = singleOrientUI;
                    }
                    else
                    {
                        _orientAreaUI_46_Red = singleOrientUI;
                    }
                    break;
                case 60:
                    if (type == 1)
                    {
                        _orientAreaUI_60_Green = singleOrientUI;
                    }
                    else
                    {
                        _orientAreaUI_60_Red = singleOrientUI;
                    }
                    break;
                case 90:
                    if (type == 1)
                    {
                        _orientAreaUI_90_Green = singleOrientUI;
                    }
                    else
                    {
                        _orientAreaUI_90_Red = singleOrientUI;
                    }
                    break;
                case 120:
                default:
                    if (type == 1)
                    {
                        _orientAreaUI_120_Green = singleOrientUI;
                    }
                    else
                    {
                        _orientAreaUI_120_Red = singleOrientUI;
                    }
                    break;
            }
            if (Panel_CastSkill.getInst().gameObject.activeInHierarchy && Lg == Panel_CastSkill.getInst().useSkillRole)
            {
                singleOrientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
            }
            else
            {
                singleOrientUI.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
            }
            singleOrientUI.SetActive(isShow);
            if (isShow)
            {
                _applyOrientUIRole = Lg;
                this.mCurrentOrientUI = singleOrientUI;
                singleOrientUI.transform.parent = _instance.transform;
                singleOrientUI.transform.localScale = new Vector3(size, 1, size);
                // The sector is scaled uniformly by size in x and z, placed on the role, and given
                // the role's rotation until Update takes over.
                singleOrientUI.transform.position = Lg.transform.position;
                singleOrientUI.transform.rotation = _applyOrientUIRole.transform.rotation;
            }
            else
            {
                _applyOrientUIRole = null;
                this.mCurrentOrientUI = null;
            }

        }

        return singleOrientUI;
    }

    /// <summary>
    /// Adds an arrow clone over every eligible target for the skill's target type. Friendly targets
    /// get the SelectArrow copy and enemies the SelectArrow_Red copy. Each clone goes under the
    /// target's "mount1" object and is recorded for later removal. The "HighLight" layer here
    /// depends only on the cast panel being open, not on which role it shows.
    /// </summary>
    public void ShowSelectArrow(SkillBase skillBase)
    {
        if (skillBase.TargetType == SkillTargetType.FriendTarget)
        {

            foreach (var item in GameWorld.Instance.Partners)
            {
                // Dead roles and roles with m_iFlagCannotBeSelected above zero get no arrow.
                if (item.Value.IsRoleDead() || item.Value.m_iFlagCannotBeSelected > 0) continue;

                Role_PVPTower tower = item.Value as Role_PVPTower;
                // Role_PVPTower and Role_Tower targets are skipped when their qizichijineng flag
                // is false; other role types are not checked for it.
                if (tower != null && tower.qizichijineng == false) continue;

                Role_Tower tower2 = item.Value as Role_Tower;
                if(tower2!=null && tower2.qizichijineng == false)  continue;

                GameObject obj = item.Value.transform.parent.GetChild("mount1").gameObject;

                GameObject go = NGUITools.AddChild(obj, SelectArrow);
                // The clone is renamed to the fixed name that HideSelectArrow(role) searches for
                // under "mount1".
                go.name = "SelectArrow";
                if (Panel_CastSkill.getInst().gameObject.activeInHierarchy)
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
                }
                else
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                }
                go.SetActive(true);
                _listPartnerArrows.Add(go);
            }
        }
        else if (skillBase.TargetType == SkillTargetType.EnemyTarget)
        {
            foreach (var item in GameWorld.Instance.Enemies)
            {
                if (item.Value.IsRoleDead() || item.Value.m_iFlagCannotBeSelected > 0) continue;

                Role_PVPTower tower = item.Value as Role_PVPTower;
                if (tower != null && tower.qizichijineng == false) continue;

                Role_Tower tower2 = item.Value as Role_Tower;
                if (tower2 != null && tower2.qizichijineng == false) continue;

                GameObject obj = item.Value.transform.parent.GetChild("mount1").gameObject;

                GameObject go = NGUITools.AddChild(obj, SelectArrow_Red);
                go.name = "SelectArrow_Red";
                if (Panel_CastSkill.getInst().gameObject.activeInHierarchy)
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
                }
                else
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                }
                go.SetActive(true);
                _listEnemyArrows.Add(go);
            }
        }
        else if (skillBase.TargetType == SkillTargetType.DIYSingleTarget) {
            // Collects the candidates that bDIYSingleTarget accepts from both partners and
            // enemies. They then pass the same dead, flag and tower filters, and the arrow colour
            // follows whether the caster counts them as a friend.
            List<RoleLogic> its = new List<RoleLogic>();
            foreach (var item in GameWorld.Instance.Partners)
            {
                if (skillBase.bDIYSingleTarget(item.Value)) {
                    its.Add(item.Value);
                }
            }
            foreach (var item in GameWorld.Instance.Enemies)
            {
                if (skillBase.bDIYSingleTarget(item.Value))
                {
                    its.Add(item.Value);
                }
            }

            for (int i = 0; i < its.Count; i++)
            {
                if (its[i].IsRoleDead() || its[i].m_iFlagCannotBeSelected > 0) continue;

                Role_PVPTower tower = its[i] as Role_PVPTower;
                if (tower != null && tower.qizichijineng == false) continue;

                Role_Tower tower2 = its[i] as Role_Tower;
                if (tower2 != null && tower2.qizichijineng == false) continue;

                GameObject obj = its[i].transform.parent.GetChild("mount1").gameObject;

                GameObject go = null;
                if (skillBase.m_Role.IsFriend(its[i]))
                {
                    go = NGUITools.AddChild(obj, SelectArrow);
                    go.name = "SelectArrow";
                    _listPartnerArrows.Add(go);
                }
                else {
                    go = NGUITools.AddChild(obj, SelectArrow_Red);
                    go.name = "SelectArrow_Red";
                    _listEnemyArrows.Add(go);
                }
                if (Panel_CastSkill.getInst().gameObject.activeInHierarchy)
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
                }
                else
                {
                    go.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
                }
                go.SetActive(true);
               
            }
        }
    }

    /// <summary>
    /// Removes the arrows over one role. It looks up both arrow names under the role's "mount1"
    /// object and destroys a found arrow only if that same object is in the tracked lists. Arrows
    /// with the same name that this class did not create are left alone. Destroy takes effect at
    /// the end of the frame.
    /// </summary>
    public void HideSelectArrow(RoleLogic role)
    {
        Transform arrow = role.transform.parent.GetChild("mount1");
        Transform arrRed = arrow.GetChild("SelectArrow_Red");
        Transform arrGreen = arrow.GetChild("SelectArrow");
        if (arrRed != null)
        {
            for (int i = 0; i < _listEnemyArrows.Count; i++)
            {
                if (arrRed.gameObject == _listEnemyArrows[i])
                {
                    Object.Destroy(_listEnemyArrows[i]);
                    arrRed = null;
                    break;
                }
            }
        }
        if (arrGreen != null)
        {
            for (int i = 0; i < _listPartnerArrows.Count; i++)
            {
                if (arrGreen.gameObject == _listPartnerArrows[i])
                {
                    Object.Destroy(_listPartnerArrows[i]);
                    arrGreen = null;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Destroys every tracked arrow and clears both lists. The next ShowSelectArrow therefore
    /// starts from empty lists.
    /// </summary>
    public void HideSelectArrow()
    {
        for (int i = 0; i < _listPartnerArrows.Count; i++)
        {
            Object.Destroy(_listPartnerArrows[i]);
        }
        for (int i = 0; i < _listEnemyArrows.Count; i++)
        {
            Object.Destroy(_listEnemyArrows[i]);
        }
        _listPartnerArrows.Clear();
        _listEnemyArrows.Clear();
    }

    /// <summary>
    /// Shows or hides the ground area circle. Showing needs a role. A role that is neither the
    /// controlled role nor TollgateAI's virtual role is ignored for both show and hide. A null role
    /// may still hide the circle, which is how HideUI calls it.
    /// </summary>
    public void ShowGroundAoeRangeCircle(RoleLogic Lg, bool isStrong, bool show, float size, Vector3 pos)
    {
        if (Lg == null && show)
        {
            return;
        }

        if (Lg != null && !Lg.IsControlledRole && Lg != TollgateAI.Instance.mVirtualRole)
        {
            return;
        }

        if (Panel_CastSkill.getInst().gameObject.activeInHierarchy && Lg == Panel_CastSkill.getInst().useSkillRole)
        {
            GroundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
        }
        else
        {
            GroundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
        }

        GroundAoeRangeCircle.SetActive(show);
        if (show)
        {
            UnityEngine.Color color = UnityEngine.Color.black;
            // Renderer.material gives the renderer its own material copy, so the tint changes only
            // this circle and not the shared asset. Strong mode uses alpha of about 0.50, and the
            // normal mode about 0.20.
            Renderer ren = GroundAoeRangeCircle.GetComponentInChildren<Renderer>();
            if (isStrong)
            {
                color = new UnityEngine.Color(0.5019608f, 0.5019608f, 0.5019608f, 0.5019608f);
                ren.material.SetColor("_TintColor", color);
            }
            else
            {
                color = new UnityEngine.Color(0.5019608f, 0.5019608f, 0.5019608f, 0.19607843f);
                ren.material.SetColor("_TintColor", color);
            }
            GroundAoeRangeCircle.transform.parent = Scene3DUI.Instance.transform;
            GroundAoeRangeCircle.transform.localScale = new Vector3(size, 1, size);
            GroundAoeRangeCircle.transform.position = pos;
            // Update does not read this field, so the ground circle stays at the pos given here.
            _applyGroundUIRole = Lg;
        }
        else
        {
            _applyGroundUIRole = null;
        }
    }

    /// <summary>
    /// Shows or hides the circle around a role. A non-null role is ignored unless it is the
    /// controlled role and is not TollgateAI's virtual role. A null role passes through, for both
    /// hide and show.
    /// </summary>
    public void ShowAroundAoeRangeCircle(RoleLogic Lg, bool isStrong, bool show, float size, Vector3 pos)
    {
        if (Lg != null)
        {
            if (!Lg.IsControlledRole || Lg == TollgateAI.Instance.mVirtualRole)
            {
                return;
            }
        }

        if (Panel_CastSkill.getInst().gameObject.activeInHierarchy && Lg == Panel_CastSkill.getInst().useSkillRole)
        {
            AroundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("HighLight"));
        }
        else
        {
            AroundAoeRangeCircle.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
        }

        AroundAoeRangeCircle.SetActive(show);
        if (show)
        {
            UnityEngine.Color color = UnityEngine.Color.black;
            Renderer ren = AroundAoeRangeCircle.GetComponentInChildren<Renderer>();
            if (isStrong)
            {
                color = new UnityEngine.Color(0.5019608f, 0.5019608f, 0.5019608f, 0.5019608f);
                ren.material.SetColor("_TintColor", color);
            }
            else
            {
                color = new UnityEngine.Color(0.5019608f, 0.5019608f, 0.5019608f, 0.19607843f);
                ren.material.SetColor("_TintColor", color);
            }
            AroundAoeRangeCircle.transform.parent = Scene3DUI.Instance.transform;
            AroundAoeRangeCircle.transform.localScale = new Vector3(size, 1, size);
            AroundAoeRangeCircle.transform.position = pos;
            // While set, this role is followed by Update through mRootGameObject, not through
            // footMan.
            _applyAroundUIRole = Lg;
        }
        else
        {
            _applyAroundUIRole = null;
        }
    }

    /// <summary>
    /// Shows an alert circle at the mirrored pos, scaled by size in x and z, and returns it so the
    /// caller can hide it later. The loop keeps the last inactive entry, so the free circle with
    /// the highest index is reused. For example, in [active, inactive, inactive], index 2 is
    /// reused. A new instance is created and pooled only when every entry is active.
    /// </summary>
    public GameObject ShowAlertUI(float size, Vector3 pos)
    {
        // The position goes through GameDriver's mirror transform before use, so callers pass
        // unmirrored coordinates.
        pos = GameDriver.Instance.mirrorPositionDirect(pos);
        bool isNextTime = false;
        int hasIndex = -1;
        for (int i = 0; i < _alertUIList.Count; i++)
        {
            if (!_alertUIList[i].activeInHierarchy)
            {
                isNextTime = true;
                hasIndex = i;
            }
        }


        if (isNextTime)
        {
            _alertUIList[hasIndex].SetActive(true);
            _alertUIList[hasIndex].transform.localScale = new Vector3(size, 1, size);
            _alertUIList[hasIndex].transform.position = pos;
            return _alertUIList[hasIndex];
        }

        GameObject alert = UnityEngine.Object.Instantiate(AlertUI) as GameObject;
        alert.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
        alert.name = "AlertUI";
        alert.SetActive(true);
        alert.transform.parent = Scene3DUI.Instance.transform;
        alert.transform.localScale = new Vector3(size, 1, size);
        alert.transform.position = pos;
        _alertUIList.Add(alert);

        return alert;
    }

    /// <summary>
    /// Same pooling as ShowAlertUI, but over _alertUI2List and with the AlertUI2 prefab.
    /// </summary>
    public GameObject ShowAlertUI2(float size, Vector3 pos)
    {
        pos = GameDriver.Instance.mirrorPositionDirect(pos);
        bool isNextTime = false;
        int hasIndex = -1;
        for (int i = 0; i < _alertUI2List.Count; i++)
        {
            if (!_alertUI2List[i].activeInHierarchy)
            {
                isNextTime = true;
                hasIndex = i;
            }
        }


        if (isNextTime)
        {
            _alertUI2List[hasIndex].SetActive(true);
            _alertUI2List[hasIndex].transform.localScale = new Vector3(size, 1, size);
            _alertUI2List[hasIndex].transform.position = pos;
            return _alertUI2List[hasIndex];
        }

        GameObject alert = UnityEngine.Object.Instantiate(AlertUI2) as GameObject;
        alert.SetLayer(UnityEngine.LayerMask.NameToLayer("scene3dUI"));
        alert.name = "AlertUI";
        alert.SetActive(true);
        alert.transform.parent = Scene3DUI.Instance.transform;
        alert.transform.localScale = new Vector3(size, 1, size);
        alert.transform.position = pos;
        _alertUI2List.Add(alert);

        return alert;
    }

    /// <summary>
    /// With no argument, deactivates every circle in both alert pools. With an argument,
    /// deactivates it only if it belongs to one of the pools, and ignores any other object.
    /// Deactivated circles stay pooled and become free for reuse.
    /// </summary>
    public void HideAlertUI(GameObject alertUI = null)
    {
        if (alertUI == null)
        {
            for (int i = 0; i < _alertUIList.Count; i++)
            {
                _alertUIList[i].SetActive(false);
            }
            for (int i = 0; i < _alertUI2List.Count; i++)
            {
                _alertUI2List[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < _alertUIList.Count; i++)
            {
                if (_alertUIList[i] == alertUI)
                {
                    _alertUIList[i].SetActive(false);
                    return;
                }
            }

            for (int i = 0; i < _alertUI2List.Count; i++)
            {
                if (_alertUI2List[i] == alertUI)
                {
                    _alertUI2List[i].SetActive(false);
                    return;
                }
            }
        }

    }

    /// <summary>
    /// Deactivates the given object directly, without checking that it belongs to a pool. A null
    /// argument does nothing.
    /// </summary>
    public void HideAlertUI2(GameObject alertUI = null)
    {
        if (alertUI != null)
        {
            alertUI.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the per-frame follow logic. It hides finished walk marks, moves circles under the roles
    /// they were shown for, and turns the orient indicator toward the mouse or the role's AOE
    /// rotation. Reading WalkMark or WalkMark_Red here creates those marks once a terrain object
    /// exists, and returns false before that.
    /// </summary>
    void Update()
    {
        if (WalkMark && WalkMark.activeSelf && !_walkMarkParticle.IsAlive())
        {
            WalkMark.SetActive(false);
        }
        if (WalkMark_Red && WalkMark_Red.activeSelf && !_walkMarkParticle_Red.IsAlive())
        {
            WalkMark_Red.SetActive(false);
        }
        // Circles follow footMan with the same 0.1 lift used when they were shown.
        if (_applySelectGreenRole && GreenSelectedCircle.activeSelf)
        {
            Vector3 worldPos = _applySelectGreenRole.footMan.transform.position;
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            GreenSelectedCircle.transform.position = worldPos;
        }
        if (_applySelectRedRole && RedSelectedCircle.activeSelf)
        {
            Vector3 worldPos = _applySelectRedRole.footMan.transform.position;
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            RedSelectedCircle.transform.position = worldPos;
        }
        // Both fire circles follow the role, even the one that is not active.
        if (_allFireRole)
        {
            Vector3 worldPos = _allFireRole.footMan.transform.position;
            worldPos.y = worldPos.y + SELECTCTRL_OFFSET_Y;
            AllFireCircle.transform.position = worldPos;
            AllFireCircle2.transform.position = worldPos;
        }
        // Only an indicator for a role counted as a friend of the currently controlled role is
        // aimed and moved. Otherwise it keeps its last transform.
        if (_applyOrientUIRole && _applyOrientUIRole.IsFriend(RoleLogic.sm_CurrentControlledRole))
        {
            // While the left mouse button is held and the pointer is not over UI, the indicator
            // turns to the clicked point. Walkable ground is tried first, then the terrain.
            if (Input.GetMouseButton(0) && !Utils.CheckIfClickUI())
            {
                Vector3 clickPos = Vector3.zero;
                if (Utils.GetClickPointInWalkable(Input.mousePosition, out clickPos)
                    || Utils.GetClickPointInTerrain(Input.mousePosition, out clickPos))
                {
                    // The click point is flattened to the role's height, so LookAt only turns the
                    // indicator around the vertical axis. For example, with the role at y 1.2, a
                    // click at (5, 0, 3) becomes (5, 1.2, 3).
                    clickPos.y = _applyOrientUIRole.transform.position.y;
                    mCurrentOrientUI.transform.LookAt(clickPos);
                }
            }
            else {
                // With no drag, the indicator copies the rotation of the role's mAoeTransform.
                mCurrentOrientUI.transform.rotation = _applyOrientUIRole.mAoeTransform.rotation;
            }
            mCurrentOrientUI.transform.position = _applyOrientUIRole.transform.position;
        }

        if (_applyCastRangeCircleRole && CastRangeCircle.activeSelf)
        {
            // The cast-range circle is placed on footMan without the height offset, matching
            // ShowCastRangeCircle.
            CastRangeCircle.transform.position = _applyCastRangeCircleRole.footMan.transform.position;

        }
        if (_applyAroundUIRole)
        {
            Vector3 worldPos = _applyAroundUIRole.mRootGameObject.transform.position;
            AroundAoeRangeCircle.transform.position = worldPos;
        }
    }
}
