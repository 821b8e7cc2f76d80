/*
 * Scales the field of view of the main camera and two helper cameras, found by name, so the scene
 * keeps its 16:9 framing on screens with other aspect ratios. For stages other than PVP, guide and
 * PVP hunting, it also hands all three cameras to the camera-movement helper, bounded by the path
 * grid's corners. Start reads the current scene AI, so a stage must be loaded first.
 */
using ZendaVo.Util;
using UnityEngine;

/// <summary>
/// 屏幕适配
/// </summary>
public class ScreenAdapter
{
    /// <summary>
    /// 当前类实例
    /// </summary>
    static ScreenAdapter _instance = null;

    /// <summary>
    /// 获取实例
    /// </summary>
    public static ScreenAdapter Instance
    {
        get
        {
            // Created on first access and reused after that.
            return _instance ?? (_instance = new ScreenAdapter());
        }
    }

    /// <summary>
    /// 默认屏幕分辨率宽高比
    /// </summary>
    private float _fNormalAspect = (16f / 9f);

    /// <summary>
    /// 默认屏幕大小下摄像机FOV
    /// </summary>
    private float _iNormalFOV = 25f;

    /// <summary>
    /// 初始化分辨率
    /// </summary>
    public void Start()
    {
		if (TollgateAI.Instance.mCurrentSceneAI.mSceneType == SceneType.BigBoss) 
		{
			return;
		}
        float fAspect = (float)Screen.width / (float)Screen.height;

        // The ratio grows as the screen narrows: 16:9 gives 1 and an FOV of 25, 4:3 gives about
        // 1.33 and about 33.3, and 2:1 gives about 0.89 and about 22.2.
        float fRatio = (_fNormalAspect / fAspect);

        Camera.main.fieldOfView = _iNormalFOV * fRatio;

        Camera camSignMark = GameObject.Find("SignMarkCamera").GetComponent<Camera>();
        Camera camMainBack = GameObject.Find("MainCameraBack").GetComponent<Camera>();
        camSignMark.fieldOfView = _iNormalFOV * fRatio;
        camMainBack.fieldOfView = _iNormalFOV * fRatio;

        if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.Guide && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        { 
            // 模拟摄像机自由移动
            bsCameraRunPosition.inst.initNeedCamera(new Camera[] { Camera.main ,camSignMark,camMainBack}, new Vector3(50f, 10f, 50f),
                AIGridPathFind.Instance.mLeftUp, AIGridPathFind.Instance.mRightUp, AIGridPathFind.Instance.mLeftDown, AIGridPathFind.Instance.mRightDown);  

            bsCameraRunPosition.inst.enabled = false;
        }
    }
}
