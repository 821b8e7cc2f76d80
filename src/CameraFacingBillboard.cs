/*
 * Keeps a UI element over a role by projecting the role's mount point through the sign-mark camera
 * to the screen, then back into the world through the health-UI camera, once per frame. Awake
 * finds both cameras and gives each instance a depth slot from a shared counter. OnEnable moves
 * friends of the main role into a higher slot band. Update repositions the element only when both
 * cameras are set.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; it advances only when Awake finds the sign-mark camera.
    /// </summary>
    public static int sm_iInstanceNumber = 0;

    public Camera mWorldCamera;

    public Camera mUICamera;

    public RoleLogic mRole;

    /// <summary>
    /// Slot 0-99 taken from the instance count, or 100-199 once OnEnable runs for a friendly role.
    /// </summary>
    public int m_depth ; 

    void Awake()
    {
        GameObject signMarkCameraGameObj = GameObject.Find("SignMarkCamera");
        if (signMarkCameraGameObj)
        {
            mWorldCamera = signMarkCameraGameObj.GetComponent<Camera>();
            // Only the sign-mark camera is checked, so the healthUICamera object is expected to
            // exist whenever it does.
            mUICamera = GameObject.Find("healthUICamera").GetComponent<Camera>();
            // Example: the instance created when the counter is 249 gets slot 49.
            m_depth = sm_iInstanceNumber % 100; 
            ++sm_iInstanceNumber; 
        }

        
    }

    void OnEnable()
    {
        if (mWorldCamera == null ||null == mUICamera )
        {
            return; 
        }


        //更换红血
        if (mRole != null && mRole.mOverHeadUI.mSecondHpBar != null)
        {
            mRole.mOverHeadUI.mSecondHpBar.GetComponent<Animation>()["BloodFade" + mRole.mOverHeadUI.getTowerName()].time = 1.0f - (float)(mRole.mPropIO.GetAgeHealthProp() / mRole.mPropIO.GetFinalHealthProp());
            if (true == mRole.IsFriend(RoleLogic.sm_MainRole))
            {
                // Taking % 100 first keeps the slot at or below 199 when OnEnable runs again; slot
                // 49 becomes 149.
                m_depth = (m_depth % 100) + 100; 
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (mWorldCamera == null || null == mUICamera)
        {
            return; 
        }

        AdjustPosition();
    }
    public void AdjustPosition()
    {
        //根据Root张节点设置billboard位置
        Vector3 root3dPoint = mRole.GetMountPoint(5).transform.position;
        Vector3 root2dPoint = mWorldCamera.WorldToScreenPoint(root3dPoint);
        root2dPoint.z = 0.0f;

        //z轴方向设置了偏移量确保在同一个billboard_root节点下时后实例化的总是会显示在先实例化的billboard之前
        root2dPoint.z = m_depth * -0.005f; 

        // ScreenToWorldPoint treats z as the distance from the UI camera, so slot 149 shifts the
        // result by -0.745 along the camera's view axis.
        Vector3 tar3dPoint = mUICamera.ScreenToWorldPoint(root2dPoint);
        this.transform.position = tar3dPoint; 


    }

  
}
