/*
 * Floating battle numbers are shown over role heads with NGUI sprites and kept in a pool. The
 * manager holds a table of sprite names indexed by style row and character column, a pool array
 * that grows by eight, and an in-use list whose entries it steps every LateUpdate.
 * LoadNumberTexture must run before any number is shown, because it finds both cameras and fills
 * the name table. Each BattleNumber builds one child sprite per character and places the group on
 * the health UI camera. It then passes through three timed stages of scale and alpha, rising while
 * flagged, and takes itself out of the in-use list after the last stage.
 */
using ZendaVo.Util;
using System.Collections.Generic;
using UnityEngine;

//伤害数值管理器
public class BattleNumberMgr : MonoBehaviour
{
    public static readonly int TOTAL_TEXNUM = 20;
    public static readonly int TOTAL_TEXNUM_2 = 13;
    /// <summary>
    /// Row is the style cast to int (0 to 3); columns 0 to 9 are digits, 10 is the minus sign, 11
    /// the plus sign and 12 the big-number board. Row 0 is filled through column 16, rows 1 to 3
    /// through column 12.
    /// </summary>
    public static string[,] numTex = new string[4, TOTAL_TEXNUM];
    public static int CHNOFFSET = 11;

    public static float NUMWIDTH = 32f;
    public static float NUMWIDTHHALF = 16f;
    /// <summary>
    /// Global counter used to name each new pooled root object and give it a unique selfId, which
    /// also sets its z depth.
    /// </summary>
    public static int XDBNUMBER_INIT_NUM = 0;

    /// <summary>
    /// Stage keyframe count: a number runs stages 0 to 2, and stage i blends from keyframe i to
    /// keyframe i + 1, so index 3 is read only as an end value.
    /// </summary>
    public static int XDB_ANIMS = 4;
    public static float[] OFFSETSAMEPOS_X = new float[3];

    public static float camScreenWidthD;
    public static float camScreenHeightD;

    public class BattleNumberCounter
    {
        public GameObject mRoleObject;
        public float m_fTimeAge;
        public float m_fTimeLength = 0.7f;
        public int m_iCurrentID = -1;
        public BattleNumber mBattleNumber;
    }

    public static Camera mainCam = null;
    public static Camera healthCam = null;

    /// <summary>
    /// Count of pooled entries created so far; slots from nolNum up to heapSize in numberObjectList
    /// are still empty.
    /// </summary>
    int nolNum;
    int heapSize;
    BattleNumber[] numberObjectList;

    /// <summary>
    /// Per-keyframe tables read by BattleNumber.Update: numRunTime[i] is how long stage i lasts,
    /// and the size and alpha arrays hold the values at each keyframe. Big numbers use the Big
    /// arrays.
    /// </summary>
    public float[] numRunTime = new float[XDB_ANIMS];
    public float[] numSizeWidth = new float[XDB_ANIMS];
    public float[] numBigSizeWidth = new float[XDB_ANIMS];
    public float[] numHeight = new float[XDB_ANIMS];
    public float[] numHeightBig = new float[XDB_ANIMS];
    public float[] numAlpha = new float[XDB_ANIMS];
    public float[] numBigAlpha = new float[XDB_ANIMS];
    public float numSizeBaseWidth = 0.15f;

    public static BattleNumberMgr Inst = null;
    public static BattleNumberMgr inst
    {
        get
        {
			return Inst;
        }
    }

    /// <summary>
    /// Numbers currently animating; an entry adds itself through setNumberOnRoleHead and removes
    /// itself in BattleNumber.Update when its last stage ends.
    /// </summary>
    public List<BattleNumber> mBattleNumberInUseList = new List<BattleNumber>(0);

    void Awake()
    {
        Inst = this;
    }

    void LateUpdate()
    {
        for (int i = 0; i < mBattleNumberInUseList.Count; i++)
        {
            mBattleNumberInUseList[i].Update();
        }
        return;
    }

    public void LoadNumberTexture()
    {
        mainCam = GameObject.Find("Camera_FOV25").GetComponent<Camera>();
        healthCam = GameObject.Find("healthUICamera").GetComponent<Camera>();

        // Reciprocals of the health camera's pixel size, taken once here; a camera resize after
        // this call is not picked up.
        BattleNumberMgr.camScreenWidthD = (float)1 / healthCam.pixelWidth;
        BattleNumberMgr.camScreenHeightD = (float)1 / healthCam.pixelHeight;

        for (int i = 0; i < 10; i++)
        {
            numTex[0, i] = string.Format("UI_Num_Style_A_{0}", i);
        }
        numTex[0, 10] = "UI_Char_Style_A_5";    //-
        numTex[0, 11] = "UI_Char_Style_A_6";    //+

        numTex[0, 12] = "UI_Char_Style_A_0";
        numTex[0, 13] = "UI_Char_Style_A_1";
        numTex[0, 14] = "UI_Char_Style_A_2";
        numTex[0, 15] = "UI_Char_Style_A_3";
        numTex[0, 16] = "UI_Char_Style_A_4";

        //stylenum1
        for (int i = 0; i < 10; i++)
        {
            numTex[1, i] = string.Format("UI_Num_Style_B_{0}", i);
        }
        numTex[1, 10] = "UI_Char_Style_A_5";    //-
        numTex[1, 11] = "UI_Char_Style_A_6";    //+
        numTex[1, 12] = "UI_Num_Style_B_10";    //!

        for (int i = 0; i < 10; i++)
        {
            numTex[2, i] = string.Format("UI_Num_Style_C_{0}", i);
        }
        numTex[2, 10] = "UI_Char_Style_A_5";    //-
        numTex[2, 11] = "UI_Char_Style_A_6";    //+
        numTex[2, 12] = "UI_Num_Style_B_10";    //!

        for (int i = 0; i < 10; i++)
        {
            numTex[3, i] = string.Format("UI_Num_Style_D_{0}", i);
        }
        numTex[3, 10] = "UI_Char_Style_A_5";    //-
        numTex[3, 11] = "UI_Char_Style_A_6";    //+
        numTex[3, 12] = "UI_Num_Style_D_10";    //!
    }

    /// <summary>
    /// Returns early with nothing shown if damage display is switched off or the role has no mount
    /// point 5. Otherwise the point is mirrored and its height is set to half a unit above that
    /// mount point.
    /// </summary>
    public void setNumberOnRoleHead(RoleLogic lg, int inNum, 
        BattleNumberStyle style, enuXdBattleNumberSignStyle sign, 
        bool isBig, Vector3 showPos, int searchTexOffset)
    {
        if (SystemSwitch.IsDamageOpen == false)
            return;

        var mountPoint = lg.GetMountPoint(5);
        if (mountPoint == null)
        {
            return;
        }

        showPos = GameDriver.Instance.mirrorPositionDirect(showPos);

        {
            var mountPos = mountPoint.transform.position.y + 0.5f;
            showPos.y = mountPos;
        }

        // Anything not friendly to the main role counts as an enemy, which decides whether the
        // big-number board is drawn in setNumber.
        bool isEnemyCalc = lg.IsFriend(RoleLogic.sm_MainRole) == true ? false : true;
        BattleNumber number = setNumber(inNum, style, sign, isBig, showPos, searchTexOffset, lg.footMan, isEnemyCalc);

        mBattleNumberInUseList.Add(number);
        number.numBitOnLg = 0;
        // Lowering the stored 3D point by 1.32 balances the 1.32 that the pause branch of
        // BattleNumber.Update adds back before projecting.
        number.mPositionIn3D.y -= 1.32F;

        // Count-1 skips the number just added, so only older numbers for the same role move up by
        // 0.05. The second loop then makes all of them, the new one included, start or restart
        // rising.
        for (int i = 0; i < mBattleNumberInUseList.Count-1; ++i)
        {
            if (mBattleNumberInUseList[i].applyUser == number.applyUser)
            {
                mBattleNumberInUseList[i].mPositionIn2D.y += 0.05F;
            }
        }
        for (int i = 0; i < mBattleNumberInUseList.Count; ++i)
        {
            if (mBattleNumberInUseList[i].applyUser == number.applyUser)
            {
                mBattleNumberInUseList[i].m_bIsRising = true;
            }
        }
    }

    /// <summary>
    /// The pool is searched first: the first inactive entry is reused. If none is free, a new entry
    /// is added, and the array grows by eight when it is full. Example: on the first call nolNum
    /// and heapSize are both 0, so heapSize becomes 8, an empty array of 8 is made, and the new
    /// entry takes slot 0.
    /// </summary>
    public BattleNumber setNumber(int inNum, BattleNumberStyle style, enuXdBattleNumberSignStyle sign, bool isBig, Vector3 showPos, int _searchTexOffset, GameObject user, bool enemy)
    {
        BattleNumber number;
        BattleNumber resNumber = null;

        for(int i = 0; i < nolNum; i++)
        {
            number = numberObjectList[i];
            if(number.isActive == false)
            {
                number.setNumber(this, inNum, style, sign, isBig, showPos, _searchTexOffset, enemy);
                number.applyUser = user;

                return number;
            }
        }

        if(resNumber == null)
        {
            if(nolNum >= heapSize)
            {
                heapSize += 8;
                // Copies only the nolNum filled slots into the larger array; the tail stays null
                // until new entries fill it.
                BattleNumber[] tempNumberList = new BattleNumber[heapSize];
                for(int i = 0; i < nolNum; i++)
                {
                    tempNumberList[i] = numberObjectList[i];
                }
                numberObjectList = tempNumberList;
            }

            resNumber = new BattleNumber();
            numberObjectList[nolNum] = resNumber;
            nolNum++;
            // init must come before setNumber, because setNumber works on the selfObject that init
            // creates.
            resNumber.init();
            resNumber.setNumber(this, inNum, style, sign, isBig, showPos, _searchTexOffset, enemy);
            resNumber.applyUser = user;

            return resNumber;
        }

        return null;
    }

    //处理安全销毁问题
    public void destroySelf()
    {
        // Row 0 is cleared across all TOTAL_TEXNUM columns, and rows 1 to 3 across their first
        // TOTAL_TEXNUM_2 columns, so every name LoadNumberTexture set is blanked. After this,
        // LoadNumberTexture must run again before any number is shown.
        for (int i = 0; i < TOTAL_TEXNUM; ++i)
        {
            numTex[0, i] = string.Empty;
        }
        for (int j = 0x00000004, k = 0x00000001; k < j; ++k)
        {
            for (int i = 0; i < TOTAL_TEXNUM_2; ++i)
            {
                numTex[k, i] = string.Empty;
            }
        }

        Inst = null;
        BattleNumberMgr.mainCam = null;
        BattleNumberMgr.healthCam = null;
    }
}

public class BattleNumber
{
    /// <summary>
    /// One child sprite per character. Entries past curNumberInst stay null, and those past the
    /// current text length are hidden instead of destroyed.
    /// </summary>
    private GameObject[] subSelf = new GameObject[10];
    public bool isEnemy;
    public bool isActive;
    public GameObject selfObject;
    public int curNumberInst;
    public int animProcIdx;
    public int searchTexOffset;
    public int numBitOnLg;
    public string text;
    public GameObject applyUser;
    public Vector3 mPositionIn3D;
    public Vector3 mPositionIn2D;

    GameObject bigBoardSelf;
    GameObject wordBoardSelf;
    private BattleNumberStyle numberStyle;

    BattleNumberMgr myParent;
    int selfId;
    bool mBig;
    bool mSign;

    public float age;
    public bool m_bIsRising;
    public float m_fRiseHeight;
    public float m_fRiseHeightAdd;

    public void init()
    {
        // Each pooled root is a child of the manager on the healthUI layer. The global counter
        // gives both its name suffix and its selfId.
        selfObject = new GameObject("xdBattleNumber" + BattleNumberMgr.XDBNUMBER_INIT_NUM);
        selfObject.transform.parent = BattleNumberMgr.inst.transform;
        selfObject.transform.localPosition = Vector3.zero;
        selfObject.transform.localRotation = Quaternion.identity;
        selfObject.transform.localScale = Vector3.one;
        selfObject.layer = LayerMask.NameToLayer("healthUI");
        selfId = BattleNumberMgr.XDBNUMBER_INIT_NUM;
        BattleNumberMgr.XDBNUMBER_INIT_NUM++;
    }

    /// <summary>
    /// Resets every per-show field, so a reused pool entry carries no state from its last showing
    /// except its child objects and board. The last steps set the text, make the children visible
    /// and reset age and rise.
    /// </summary>
    public void setNumber(BattleNumberMgr parent, int inNum, BattleNumberStyle style, enuXdBattleNumberSignStyle sign,
        bool isBig, Vector3 showPos, int _searchTexOffset, bool enemy)
    {
        mBig = isBig;
        // mSign is false only for the nullg sign. It chooses between the two z depths used for
        // non-big numbers below.
        mSign = !(sign == enuXdBattleNumberSignStyle.nullg);
        myParent = parent;
        searchTexOffset = _searchTexOffset;

        isEnemy = enemy;

        numberStyle = style;

        selfObject.transform.localScale = new Vector3(parent.numSizeBaseWidth, parent.numSizeBaseWidth, 1F);
        selfObject.transform.position = Vector3.zero;
        BattleNumberMgr.NUMWIDTHHALF = BattleNumberMgr.NUMWIDTH * 0.5f;

        string numstr = string.Empty;

        switch (sign)
        {
            case enuXdBattleNumberSignStyle.addg:
                numstr = "+";
                break;
            case enuXdBattleNumberSignStyle.subg:
                numstr = "-";
                break;
        }
        // A sign comes only from addg or subg. A negative inNum still gives a leading '-' from
        // ToString, and that character gets the minus sprite too.
        numstr += inNum.ToString();

        // Digit objects are only ever added, up to the longest string shown so far. setActive
        // hides the extra ones. subSelf grows when the string is longer than it.
        if (curNumberInst < numstr.Length)
        {
            int realLength = numstr.Length;
            if (subSelf.Length < realLength)
                System.Array.Resize(ref subSelf, realLength);
            GameObject oneNumber = (GameObject)Resources.Load("Other/UI_Num_Style_A_Red_0", typeof(GameObject));

            for (int i = curNumberInst; i < realLength; ++i)
            {
                subSelf[i] = (GameObject)GameObject.Instantiate(oneNumber);
                subSelf[i].name = "sunSelf" + i;
                subSelf[i].transform.parent = selfObject.transform;
                subSelf[i].transform.localPosition = Vector3.zero;

                subSelf[i].transform.localScale = new Vector3(1f, 1f, 1f);
                subSelf[i].layer = LayerMask.NameToLayer("healthUI");
            }

            curNumberInst = numstr.Length;
        }

        int texOffset = (int)style;
        // Centers the characters on the root. Example: with NUMWIDTH 32, "-125" has length 4, so
        // fOffsetx is -48 and the characters sit at x -48, -16, 16 and 48.
        float fOffsetx = -((numstr.Length - 1) * BattleNumberMgr.NUMWIDTHHALF);
        Vector3 tagPos;
        string realSpriteName;
        Vector3 firstNonSignNumberPos = Vector3.zero;
        bool isFirstNonSignNumber = true;

        for (int i = 0; i < numstr.Length; ++i)
        {
            tagPos = Vector3.zero;
            tagPos.x = fOffsetx + BattleNumberMgr.NUMWIDTH * i;
            subSelf[i].transform.localPosition = tagPos;

            if (isFirstNonSignNumber == true)
            {
                if ((numstr[i] != '-' && numstr[i] != '+'))
                {
                    firstNonSignNumberPos = subSelf[i].transform.localPosition;
                    isFirstNonSignNumber = false;
                }
            }

            if (numstr[i] == '-')
            {
                realSpriteName = BattleNumberMgr.numTex[texOffset, 10];
            }
            else if (numstr[i] == '+')
            {
                realSpriteName = BattleNumberMgr.numTex[texOffset, 11];
            }
            else
            {
                //real offset
                realSpriteName = BattleNumberMgr.numTex[texOffset, (numstr[i] - '0') + searchTexOffset];
            }
            UISprite numSpriteScript = subSelf[i].GetComponent<UISprite>();
            if (numSpriteScript != null)
                numSpriteScript.spriteName = realSpriteName;
			numSpriteScript.MakePixelPerfect();
        }


        // Projects the world point to screen pixels with the scene camera, then back into the
        // health UI camera's world space, then scales by 384.
        Vector3 screenPos = BattleNumberMgr.mainCam.WorldToScreenPoint(showPos);
        screenPos = BattleNumberMgr.healthCam.ScreenToWorldPoint(screenPos);
        screenPos *= 384f;
        screenPos.z = 0F;

        float deltaZ;

        if (mBig == true)
        {
            deltaZ = -0.3f; ;
        }
        else
        {
            if (mSign == false)
                deltaZ = -0.2f;
            else
                deltaZ = -0.1F;
        }

        // Depth layers keep big numbers in front (-0.3), then unsigned (-0.2), then signed (-0.1).
        // The selfId term separates numbers of the same kind. Example: a signed number with selfId
        // 5 gets z -0.105.
        screenPos.z = deltaZ - 0.001f * selfId;

        animProcIdx = 0;
        mPositionIn3D = showPos;

        // Keyframe 0 sets the starting scale, and a nonzero texture offset doubles it, the same
        // rule Update applies each frame.
        float baseNumSize = isBig == true ? parent.numBigSizeWidth[0] : parent.numSizeWidth[0];
        if (searchTexOffset > 0)
        {
            baseNumSize *= 2;
        }
        selfObject.transform.localScale = new Vector3(baseNumSize, baseNumSize, 1F);

        GameObject subsubobject = null;

        // Only children already active in the hierarchy get keyframe 0 alpha here; Update sets
        // alpha on every visible child each frame.
        for (int i = 0; i < curNumberInst; ++i)
        {
            subsubobject = subSelf[i];
            if (subsubobject.activeInHierarchy == true)
            {
                UIWidget sprite = subsubobject.GetComponent<UIWidget>();
                if (sprite != null)
                    sprite.alpha = mBig == true ? parent.numBigAlpha[0] : parent.numAlpha[0];
            }
        }

        if (mBig == true && numstr.Length > 0)
        {
            // The board shows for friendly targets in any style but red, and for enemies only in
            // yellow. Update repeats this test, relying on the board having been created here.
            if ((isEnemy == false && style != BattleNumberStyle.red) ||
                (isEnemy == true && style == BattleNumberStyle.yellow))
            {
                if (bigBoardSelf == null)
                {
                    GameObject tempAsset = (GameObject)Resources.Load("Other/UI_Num_Style_Big_Board", typeof(GameObject));
                    bigBoardSelf = (GameObject)GameObject.Instantiate(tempAsset);
                    bigBoardSelf.name = "bigBoardSelf";
                    bigBoardSelf.transform.parent = selfObject.transform;
                }
                else
                {
                    bigBoardSelf.SetActive(true);
                }

                bigBoardSelf.transform.localPosition = Vector3.zero; 
                bigBoardSelf.transform.localScale = Vector3.one;

                bigBoardSelf.layer = LayerMask.NameToLayer("healthUI");

                UISprite numSpriteScript = bigBoardSelf.GetComponent<UISprite>();
                if (numSpriteScript != null)
                    numSpriteScript.spriteName = BattleNumberMgr.numTex[texOffset, 12];

                // Puts the board 18 units left of the first digit that is not a sign, so a leading
                // + or - does not move it.
                Vector3 pos = firstNonSignNumberPos;
                pos.x -= 18;
                bigBoardSelf.transform.localPosition = pos;

                UIWidget widget = bigBoardSelf.GetComponent<UIWidget>();
                if (widget != null)
                    widget.alpha = parent.numBigAlpha[0];
            }
            else
            {
                if (bigBoardSelf != null)
                {
                    bigBoardSelf.SetActive(false);
                }
            }
        }
        else
        {
            if (bigBoardSelf != null)
            {
                bigBoardSelf.SetActive(false);
            }
        }

        mPositionIn2D = screenPos;
        selfObject.transform.position = mPositionIn2D;

        text = numstr;
        setActive(true);
        age = 0F;
        m_fRiseHeightAdd = 0F;
    }

    /// <summary>
    /// Hiding clears applyUser, so a hidden entry no longer matches any role in
    /// setNumberOnRoleHead's stacking loops. Showing enables only the children within the current
    /// text length, and text must be set before this call.
    /// </summary>
    public void setActive(bool active)
    {
        if (active == false)
        {
            applyUser = null;
        }

        isActive = active;
        selfObject.SetActive(active);
        if (active == true)
        {
            for (int i = 0; i < curNumberInst; ++i)
            {
                if (i < text.Length)
                {
                    subSelf[i].SetActive(true);
                }
                else
                {
                    subSelf[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Fraction of the current stage elapsed, not clamped here; a stage time near zero counts as
    /// finished (1).
    /// </summary>
    public float getTimePre()
    {
        float timePre = myParent.numRunTime[animProcIdx] > 0.00001F ?
            age / myParent.numRunTime[animProcIdx] : 1.0F;
        return timePre;
    }

    public void Update()
    {
        #region pause
        // While paused, age does not advance. The 2D position is rebuilt each frame from the
        // stored 3D point plus the rise so far, so the number stays on its target if the camera
        // moves.
        if (ZendaVo.Util.Utils._bIsPause == true)
        {
            //3D轨迹坐标
            Vector3 share3Dpos = mPositionIn3D;
            share3Dpos.y += 1.32F;

            Vector3 screenPos = BattleNumberMgr.mainCam.WorldToScreenPoint(share3Dpos);
            mPositionIn2D = BattleNumberMgr.healthCam.ScreenToWorldPoint(screenPos);
            mPositionIn2D.y += m_fRiseHeightAdd;
            mPositionIn2D.z = 0; 

            selfObject.transform.localPosition = mPositionIn2D;

            return;
        }
        #endregion pause

        age += Time.deltaTime;

        // Carries the leftover time into the next stage. Example: numRunTime {0.2, 0.3, 0.5} and
        // age 0.25 in stage 0 gives age 0.05 in stage 1. Running past stage 2 hides the number,
        // clears its rise state and removes it from the in-use list.
        if (age > myParent.numRunTime[animProcIdx])
        {
            if (animProcIdx < BattleNumberMgr.XDB_ANIMS - 2)
            {
                age -= myParent.numRunTime[animProcIdx];
                animProcIdx += 1;
            }
            else
            {
                setActive(false);
				m_bIsRising = false;
				m_fRiseHeight = 0F;
				m_fRiseHeightAdd = 0F;

				BattleNumberMgr.inst.mBattleNumberInUseList.Remove(this);
				return;
            }
        }

        float timePre = myParent.numRunTime[animProcIdx] > 0.00001F ?
            age / myParent.numRunTime[animProcIdx] : 1.0F;

        if (timePre > 1f)
            timePre = 1f;

        // Reads keyframes animProcIdx and animProcIdx + 1, which is why the tables have one more
        // entry than there are stages.
        float size = mBig == true ? Mathf.Lerp(myParent.numBigSizeWidth[animProcIdx], myParent.numBigSizeWidth[animProcIdx + 1], timePre)
            : Mathf.Lerp(myParent.numSizeWidth[animProcIdx], myParent.numSizeWidth[animProcIdx + 1], timePre);
        if (searchTexOffset > 0)
        {
            size *= 2;
        }
        selfObject.transform.localScale = new Vector3(size, size, 1F);

        // Each frame adds total * dt * 2, with Lerp clamping that at the total. Example: normal
        // total 140 and dt 0.02 gives 5.6 per frame, reaching 140 in 25 frames. For big numbers
        // the total is 70, so the step is 2.8 * 0.45 = 1.26.
        if (m_bIsRising == true)
        {
            float fRiseUpTotalValue = 140;
            float fTemp = 0;
            if (mBig == true)
            {
                fRiseUpTotalValue = 70;
                fTemp = Mathf.Lerp(0, fRiseUpTotalValue, GameDriver.Instance.deltaTime *2.0f);
                fTemp = fTemp * 0.45F;
            }
            else
            {
                fTemp = Mathf.Lerp(0, fRiseUpTotalValue, GameDriver.Instance.deltaTime * 2.0f);
            }

            m_fRiseHeightAdd += fTemp;
            m_fRiseHeight += fTemp;
            mPositionIn2D.y += fTemp;
            mPositionIn2D.z = 0;
            selfObject.transform.localPosition = mPositionIn2D;
            // On reaching the total, the overshoot is taken back off y and rising stops.
            // m_fRiseHeight returns to 0, so another number for the same role starts a full new
            // rise.
            if (m_fRiseHeight >= fRiseUpTotalValue)
            {
                fTemp = m_fRiseHeight - fRiseUpTotalValue;
                m_bIsRising = false;
                m_fRiseHeight = 0;
                mPositionIn2D.y -= fTemp;
            }

            // m_fRiseHeightAdd is capped and keeps its value after rising stops, because the pause
            // branch adds it to the projected position.
            if (m_fRiseHeightAdd >= fRiseUpTotalValue)
            {
                m_fRiseHeightAdd = fRiseUpTotalValue;
            }
        }
        GameObject subsubobject = null;

        float alpha = mBig == true ? Mathf.Lerp(myParent.numBigAlpha[animProcIdx], myParent.numBigAlpha[animProcIdx + 1], timePre)
                : Mathf.Lerp(myParent.numAlpha[animProcIdx], myParent.numAlpha[animProcIdx + 1], timePre);
        for (int i = 0; i < curNumberInst; ++i)
        {
            subsubobject = subSelf[i];
            if (subsubobject.activeInHierarchy == true)
            {
                UIWidget sprite = subsubobject.GetComponent<UIWidget>();
                if (sprite != null)
                    sprite.alpha = alpha;
            }
        }

        // The board's alpha follows the digits, using the same display test as setNumber.
        if (mBig == true && curNumberInst > 0)
        {
            if ((isEnemy == false && numberStyle != BattleNumberStyle.red) ||
                (isEnemy == true && numberStyle == BattleNumberStyle.yellow))
            {
                UIWidget widget = bigBoardSelf.GetComponent<UIWidget>();
                if (widget != null)
                    widget.alpha = alpha;
            }
        }
    }
}
