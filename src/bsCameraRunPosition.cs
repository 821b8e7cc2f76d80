/*
 * Moves and turns a set of cameras to follow the battle. ansyNextPosInfo measures the spread of
 * roles and ammo, picks a target center and zoom, and stores offsets from the current camera pose.
 * Update recomputes these every nextPosTestTime and eases the cameras toward them, clamping
 * sideways, forward and depth movement and yawing toward the center. initNeedCamera must run
 * first, because state starts at 10 and Update does nothing above 9. focusCamOnRole locks the
 * target on one role instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
//摄像头跟随的镜头
//摄像头配置参数
public class bsCameraRunPosition : MonoBehaviour
{	public float centerRotRange ;//摄像头左右旋转的范围,作用则范围 0--对上面没影响。
	public static bsCameraRunPosition Inst = null ;
	
	/// <summary>
	/// Finds or adds the component on Camera.main's object the first time it is read; it stays null
	/// while there is no main camera.
	/// </summary>
	public  static bsCameraRunPosition inst
	{
		get{
			if(Inst == null)
			{
				if( Camera.main != null )
				{
					GameObject hostobj = Camera.main.gameObject  ;
					if( hostobj )
					{//这东西限定了，要挂在摄像头上
						bsCameraRunPosition irp = hostobj.GetComponent<bsCameraRunPosition>() ;
						if(irp==null)
						{
							Inst = hostobj.AddComponent<bsCameraRunPosition>();
						}
						else
						{
							Inst = irp ;
						}
					}
				}
			}
			return Inst ;
		}
	}
	
	
	
	[HideInInspector]
	public Camera[] _camArray = null;
	public Vector3 initPos = Vector3.zero ;
	//下次位置 计算频率
	public float nextPosTestTime = 0.5f ;
	//设置镜头位置多久完成。
	public float movePosSpeedTime = 1.0f ;
	public float movePosYZSpeedTime = 1.0f ;
	public float movePosZSpeedTime = 1.0f ;
	//摄像头的运动限制 启动摄像头的倾斜。。
	public float centerXRange = 13.0f ;//x方向移动的范围
	public float centerXMoveBi = 1.0f ;//角色水平运动的xz 在x方向目标移动的倍率
	public float centerXMoveOffset = 2.5f ;
	public float centerXMoveRange = 25.0f ;
	public float centerZRange = 3.0f ;
	public float centerZMoveBi = 1.0f ;//角色水平运动的xz 在z方向目标移动的倍率 
	public float centerZMoveOffset = 0.5f ;
	public float centerZMoveRange = 13.0f ;
	public float centerZMoveRangeUp = 7.0f ;//超中心点前角色跨距离 与摄像头的z距离的比例
	public float centerZMoveRangeDown = 6.0f ;//超中心点后角色跨距离 与摄像头的z距离的比例
	public float centerYRange = 34.0f ; //角色 摄像头x==0 的比例位置
	public float centerYBase = 10.0f ;//角色 摄像头x==0 的比例位置
	public float centerYZRange = 8.0f ;
	public float centerYZMoveBi = 20.13f ;//角色 位置，左右和高度运动的倍率 对中心大小的影响，越小，整体越大， 0为基础。
	[HideInInspector]
	public int state = 10 ;
	[HideInInspector]
	public int stateRun = 0 ;
	
	//数据初始化
    private Vector3 initCameraPos = Vector3.zero ;
	private Vector3 initCamForward = Vector3.up ;
	private Vector3 initCamForwardUp = Vector3.up ;
    private Vector3 initRoleCenterPos = Vector3.zero ;
    private Vector3 lastRoleCenterPos = Vector3.zero ;
    private Vector3 lastCamPos = Vector3.zero ;
    private Vector3 showCamPos = Vector3.zero ;
    private float curDirectOffset = 0.0f ;
    private float curOffsetPosFromLeft = 0.0f ;
    private float curNextPosTestAge = 0.0f ;
    private float curMoveTestAge = 0.0f ;
    private float curMoveTestAge2 = 0.0f ;
    private float curMoveTestAge3 = 0.0f ;
    private float curMoveTestAge4 = 0.0f ;
	private float distOffsetPosFromForward = 0.0f ;//前后方向的移动量，影响俯视的角度。//越往回走越贴近地面
	private float distOffsetPosFromLeft = 0.0f ;//左右方向的移动量，影响水平角度。//越往右越朝左
	private float distOffsetPosFromBig = 0.0f ;//拉近拉远的
    private float curYZDist = 0.0f ;//俯仰视角
	private float curZDist = 0.0f ;//水平视角
	private float curZDistDist = 0.0f ;//水平视角
	/// <summary>
	/// Holds the depth offset at the last retarget; Update eases curZDistDist from here.
	/// </summary>
	private float startZDistDist = 0.0f ;
	/// <summary>
	/// Holds the last position written by setCameraPosition, used to detect outside moves of camera
	/// 0.
	/// </summary>
	private Vector3 linkToOutSideCamPos = Vector3.zero ;//水平视角
	
	private float initWidth ;//每一镜头尺寸
	private float initHeight ;//每一镜头尺寸
	
	private float speedUpLeft_bei = 168f ;
	private float speedUpUp_bei = 168f ;
	private float speedUp_bei = 118f ;
	
	/// <summary>
	/// This is 1 while focused on a role and 0 otherwise; it gates retargeting and the target
	/// clamps.
	/// </summary>
	private int focusOnRole ;
	private float centerXMoveBi_tmp ;
	private float centerZMoveBi_tmp ;
	private float centerYZMoveBi_tmp ;
	private float centerXMoveOffset_tmp ;
	private float centerXMoveRange_tmp ;
	private Vector3 rolePos = Vector3.zero ;//当角色死亡的时候记录角色死亡时位置
	/// <summary>
	/// Captures camera 0's start pose and the stage center, measures width and height from the
	/// corners, zeroes the motion state, and sets state to 0 so Update starts. Without camera 0,
	/// the stage center stands in as the camera position.
	/// </summary>
	public void initNeedCamera( Camera[] ca ,Vector3 stageCenterPos, Vector3 topLeft ,Vector3 topRight ,Vector3 bottomLeft ,Vector3 bottomRight )
	{
		_camArray = ca ;
		initRoleCenterPos = stageCenterPos ;
		if( _camArray.Length > 0 && _camArray[0] != null )
		{
			initCameraPos = _camArray[0].gameObject.transform.position ;
			initCamForward = _camArray[0].gameObject.transform.forward ;
			initCamForwardUp = _camArray[0].gameObject.transform.up ;
		}
		else
		{	//推测摄像机位置
			initCameraPos = initRoleCenterPos ;
		}
		
		initWidth = Mathf.Abs(topLeft.x - topRight.x) ; //镜头宽度
		initHeight = Mathf.Abs(topLeft.z - bottomLeft.z) ; //镜头高度
		linkToOutSideCamPos = initCameraPos ;
		lastRoleCenterPos = initRoleCenterPos ;
		curNextPosTestAge = 1.0f  ;
		curMoveTestAge = 0.0f ;
		curMoveTestAge2 = 0.0f ;
		curMoveTestAge3 = 0.0f ;
		curMoveTestAge4 = 0.0f ;
		curYZDist = 0.0f ;
		curZDist = 0.0f ;
		curZDistDist = 0.0f ;
		distOffsetPosFromLeft = 0.0f ;
		distOffsetPosFromForward = 0.0f ;
		
		state = 0 ;
		stateRun = 0 ;
	}
	
	public void openState( int _state)
	{
		state = _state ;
	}
	
	public bool isFocusCamOnRole()
	{
		return focusOnRole > 0;
	}
	//定焦在上一个角色上
	public void focusCamOnRole( RoleLogic rl )
	{
		// With a role, its foot position becomes a one-point bounds, and tighter tuning values are
		// swapped in only for one ansyNextPosInfo call, then restored. With null, normal tracking
		// resumes on the next Update interval.
		if(state > 9)return ;
		if(rl != null)
		{//有角色，
			rolePos = rl.footMan.transform.position ;
			focusOnRole = 1 ;
			//设置一个结果位置。。。
			centerXMoveBi_tmp = centerXMoveBi ;
			centerZMoveBi_tmp = centerZMoveBi ;
			centerYZMoveBi_tmp = centerYZMoveBi ;
			centerXMoveOffset_tmp = centerXMoveOffset ;
			centerXMoveRange_tmp = centerXMoveRange ;
			centerXMoveBi = 1.0f ;//角色水平运动的xz 在x方向目标移动的倍率
			centerZMoveBi = 1.13f ;//角色水平运动的xz 在z方向目标移动的倍率 
			centerYZMoveBi = 13.13f ;//角色 位置，左右和高度运动的倍率 对中心大小的影响，越小，整体越大， 0为基础。
			centerXMoveOffset = 0.0f ;
			centerXMoveRange = 4.0f ;
			ansyNextPosInfo() ;
			centerXMoveBi = centerXMoveBi_tmp ;
			centerZMoveBi = centerZMoveBi_tmp ;
			centerYZMoveBi = centerYZMoveBi_tmp ;
			centerXMoveOffset = centerXMoveOffset_tmp ;
			centerXMoveRange = centerXMoveRange_tmp ;
		}
		else
		{
			rolePos = initRoleCenterPos ;
			focusOnRole = 0 ;
		}
		
	}
	private List<Vector3> rolePosList = new List<Vector3>(0) ;
	//预先计算下一个位置状态
	public void ansyNextPosInfo()
	{
		// Builds a target, then stores it as offsets from where camera 0 is now, ready for Update
		// to ease along.
		rolePosList = GameWorld.Instance.GetRolesPositionList() ;
		//计算前后左右的， 和高低俯仰的拉伸位置。
		float movedLeft = 0.0f ;
		// movedForward and movedLeft measure how far camera 0 already is from its start, ignoring
		// curZDistDist; without camera 0 they stay centerYZRange and 0.
		float movedForward = centerYZRange ;
		if( _camArray.Length > 0 &&  _camArray[0] != null )
		{//原始角度的左右 左右移动量
			Vector3 cpos = _camArray[0].gameObject.transform.position ;
			
			cpos.x = initCameraPos.x ;	//限制在直线上求拉伸位置标量， 
			cpos.z -= curZDistDist;			//左右移动其z可能是变大了，所以原始位置也要变大，求z的偏移不应该受到前后移动的影响
			movedForward = (cpos - initCameraPos).magnitude ;
			movedLeft = _camArray[0].gameObject.transform.position.x - initCameraPos.x ;
		}
		else
		{	//没有摄像头了 所以变化值为0，
			
		}
		
		//计算偏移值
		Vector3 lastRoleZyDist = lastRoleCenterPos;
		if(rolePosList != null && rolePosList.Count > 0 )
		{
			lastRoleCenterPos = Vector3.zero ;
			
			if(rolePosList.Count < 1)
			{
				curYZDist = 0.0f ;
				lastRoleCenterPos = initRoleCenterPos ;
			}
			else
			{//用来设置的应该是多有角色位置的中心点。
				Vector3 leftForwardBottomPos = Vector3.zero;
				Vector3 rightBackTopPos = Vector3.zero;
				
				// Max values start at a large negative, so an all-negative x or z range still
				// updates the max side.
				float minLeft = 99999.0f ;
				float maxLeft = -99999.0f ;
				float minBack = 99999.0f ;
				float maxBack = -99999.0f ;
				float minBottom = 99999.0f ;
				float maxBottom = 0.0f ;
				// The bounds cover every role position plus each ammo object that exists, in x and
				// z only.
				if(focusOnRole < 1)
				{//计算超边界值，由于位置在循环里收缩了。因此不会再有超越边界的问题
					for(int i = 0 ; i < rolePosList.Count ; i ++)
					{
						float val = rolePosList[i].x ;
						if( val > maxLeft ) 
						{
							maxLeft = val ;
							rightBackTopPos.x = val ;
						}
						if(val < minLeft )
						{
							minLeft = val ;
							leftForwardBottomPos.x = val ;
						}
						
						val = rolePosList[i].z ;
						if( val > maxBack ) 
						{
							maxBack = val ;
							rightBackTopPos.z = val ;
						}
						if(val < minBack )
						{
							minBack = val ;
							leftForwardBottomPos.z = val ;
						}
					}
					List<Ammo> ams = bsBattleItemBuilder.inst.itemSaveList;
					
					for(int i = 0 ; i < ams.Count ; i ++)
					{
						if(ams[i].mAmmoObject == null )continue;
						Vector3 vec = ams[i].mAmmoObject.transform.position ;
						float val = vec.x ;
						if( val > maxLeft ) 
						{
							maxLeft = val ;
							rightBackTopPos.x = val ;
						}
						if(val < minLeft )
						{
							minLeft = val ;
							leftForwardBottomPos.x = val ;
						}
						
						val = vec.z ;
						if( val > maxBack ) 
						{
							maxBack = val ;
							rightBackTopPos.z = val ;
						}
						if(val < minBack )
						{
							minBack = val ;
							leftForwardBottomPos.z = val ;
						}
					}
				}
				else
				{//角色聚焦
					minLeft = leftForwardBottomPos.x = rolePos.x ;
					maxLeft = rightBackTopPos.x = rolePos.x ;
					minBack = leftForwardBottomPos.z = rolePos.z;
					maxBack = rightBackTopPos.z = rolePos.z;
				}
				
				// xrate is how full the horizontal range is: roles at x -5 and 5 give (10 + 5) /
				// 25 = 0.6 with defaults. zrate is the larger of the forward and backward reach
				// over their ranges.
				float xrate = ((maxLeft - minLeft + 2 * centerXMoveOffset)/centerXMoveRange) ;
				
				float nMB = (rightBackTopPos.z - initRoleCenterPos.z) / centerZMoveRangeUp ;
				float nMC = (initRoleCenterPos.z - leftForwardBottomPos.z) / centerZMoveRangeDown;
				
				float zrate = nMB > nMC ? nMB : nMC;
				// The fuller axis sets the zoom: a rate of 0.6 gives (1 - 0.6) * 20.13 ≈ 8.05, and
				// a rate of 1 or more gives 0 after the clamp.
				if(focusOnRole < 1)
				{//随意跟随不缩放，
					if( xrate >= zrate )
					{
						curYZDist = (1.0f - xrate) * centerYZMoveBi ;
					}
					else
					{
						curYZDist = (1.0f - zrate) * centerYZMoveBi ;
					}
				}
				else
				{//focus 上角色则不缩拉远近
					curYZDist = centerYZMoveBi ;
				}
				if(curYZDist < 0.0f)
				{
					curYZDist = 0.0f ;
				}
				lastRoleCenterPos.x = (rightBackTopPos.x + leftForwardBottomPos.x) * 0.5f ;//镜头左右中心平移 终点
				// Target depth follows the midpoint only when the roles reach further forward than
				// back. Otherwise, or whenever it would fall behind the stage center while
				// unfocused, it stays at the stage z.
				if(nMB > nMC)
				{
					lastRoleCenterPos.z = (rightBackTopPos.z + leftForwardBottomPos.z) * 0.5f - centerZMoveOffset;
				}
				else
				{
					lastRoleCenterPos.z = initRoleCenterPos.z ;
				}
				if(lastRoleCenterPos.z < initRoleCenterPos.z && focusOnRole < 1) //initRoleCenterPos.z 是镜头的y上的初始距离在屏幕底端
				{
					lastRoleCenterPos.z = initRoleCenterPos.z ;
				}
				
				//判断横向位置也是有误差的，把误差加大
				float maxCanMoveVPos =  initRoleCenterPos.x + centerXRange * (centerYRange-lastCamPos.y)/(centerYRange-centerYBase) ;
				float minCanMoveVPos =  initRoleCenterPos.x - centerXRange * (centerYRange-lastCamPos.y)/(centerYRange-centerYBase) ;
				if(lastRoleCenterPos.x > maxCanMoveVPos && focusOnRole < 1)
				{
					lastRoleCenterPos.x = maxCanMoveVPos ;
				}
				if(lastRoleCenterPos.x < minCanMoveVPos && focusOnRole < 1)
				{
					lastRoleCenterPos.x = minCanMoveVPos ;
				}
			}
		}
		else
		{
			lastRoleCenterPos = initRoleCenterPos ;
			curYZDist = 0.0f ;
			curZDist = 0.0f ;
		}
		
		// Turns the targets into remaining moves: zoom along forward, sideways x scaled by
		// centerXMoveBi, and depth change from the current curZDistDist.
		distOffsetPosFromBig = curYZDist - movedForward;
		//计算角色运动产生的目标 和现在的差距
		float tmpdist = lastRoleCenterPos.x - initRoleCenterPos.x;
		//归化到前摄像机坐标系中的dist
		distOffsetPosFromLeft = tmpdist * centerXMoveBi - movedLeft;//原始角度的左右 - 左右移动量
		
		tmpdist = lastRoleCenterPos.z - initRoleCenterPos.z;
		
		float nescdist = tmpdist * centerZMoveBi ;
		startZDistDist = curZDistDist ;
		distOffsetPosFromForward = nescdist - startZDistDist;
		// curZDist keeps the last depth target.
		curZDist = nescdist ;
		stateRun = 1 ;
		curMoveTestAge = 0.0f ;
		curMoveTestAge2 = 0.0f ;
		curMoveTestAge3 = 0.0f ;
		curMoveTestAge4 = 0.0f ;
		//设置偏移基准值
		if( _camArray.Length > 0 && _camArray[0] != null )
		{
			// lastCamPos is the base Update eases from; the depth offset is taken out so it can be
			// added back separately.
			lastCamPos = _camArray[0].gameObject.transform.position ;
			lastCamPos.z -= curZDistDist;
		}
		else
		{	//没有摄像头了 所以变化值为0，
			lastCamPos = initRoleCenterPos;
		}
		
		// When focused, the timers start full, so the next Update jumps straight to the target.
		if(focusOnRole > 0)
		{//使用简易方式处理
			curMoveTestAge = movePosSpeedTime ;
			curMoveTestAge3 = movePosYZSpeedTime ;
			curMoveTestAge4 = movePosZSpeedTime ;
		}
		showCamPos = lastCamPos ;
	}
	public bool isSlowTime = false ;
	public void Update ()
	{
		//保存位置
		if(state > 9)return ;
		float dt = Time.deltaTime ;
		
		//中断的计算
		if(isSlowTime == true)
		{
			// isSlowTime runs the timers at a tenth of real time.
			dt *= 0.1f;
		}
		curNextPosTestAge += dt ;
		
		// Retargeting stops while focused, so a focus target holds until focusCamOnRole(null) is
		// called.
		if(curNextPosTestAge >= nextPosTestTime && focusOnRole < 1)
		{
			curNextPosTestAge = 0.0f ;
			ansyNextPosInfo() ;
		}
		
		// Each axis eases linearly on its own timer, capped at its move time. stateRun returns to
		// 0 when the sideways timer ends, and the else branch then holds position.
		if(stateRun > 0 && _camArray.Length > 0 && _camArray[0] != null )
		{
			//目前只用于前后左右移动
			curMoveTestAge += dt ;
			//通过测试后的偏移值设置 实际的镜头位置偏移
			//focus对角色的目标，极速锁定不慢，
			curMoveTestAge3 += dt ;
			curMoveTestAge4 += dt ;
			if(curMoveTestAge3 > movePosYZSpeedTime)
			{
				curMoveTestAge3 = movePosYZSpeedTime ;
			}
			if(curMoveTestAge4 > movePosZSpeedTime)
			{
				curMoveTestAge4 = movePosZSpeedTime ;
			}
			
			//设置左右移动
			if(curMoveTestAge > movePosSpeedTime)
			{
				curMoveTestAge = movePosSpeedTime ;
				stateRun = 0 ;
			}
			
			//显示位置和朝向与目前不一样，要先设置到显示位置上。
			showCamPos = lastCamPos ;
			float posrate = curMoveTestAge/movePosSpeedTime;
			showCamPos.x += distOffsetPosFromLeft * posrate;
				posrate = curMoveTestAge3/movePosYZSpeedTime;
				//设置摄像头往前推
				showCamPos += _camArray[0].gameObject.transform.forward * distOffsetPosFromBig * posrate ;
			
			//设置完8位置后 在判断位置是否出界
			float posxBigger = initRoleCenterPos.x + centerXRange * 0.5f;
			float posxLess = initRoleCenterPos.x - centerXRange * 0.5f;
			if(showCamPos.x > posxBigger )
			{
				showCamPos.x = posxBigger ;
			}
			else if(showCamPos.x < posxLess )
			{
				showCamPos.x = posxLess ;
			}
			
			//设置上下偏移，
			Vector3 testBigger = initCameraPos ;
			testBigger.y = showCamPos.y ;
			testBigger.z = showCamPos.z ;
			testBigger = testBigger - initCameraPos;
			
			//查v为镜头初始位置到设置后位置的x--z平面上的长度距离
			float vbigger = testBigger.magnitude ;
			//查看当前镜头始方向与其的关系。
			//	左右上看，看前方左右视野。也就是看x，z平面方向的摄看角度度数的方向。
			float camForword2Back = Vector3.Dot(_camArray[0].gameObject.transform.forward, testBigger.normalized );
			if(camForword2Back < -0.7f)
			{//附近镜头，E ：0;设置函摄像头的 y和z坐标复原为初始的值。
				showCamPos.y = initCameraPos.y ;
				showCamPos.z = initCameraPos.z ;
			}
			else if(vbigger > centerYZRange )
			{//不为附近镜头，则判断距离，超过最高值，则设置到z轴上最高值
				Vector3 testLimitMax = initCameraPos + _camArray[0].gameObject.transform.forward*centerYZRange;
				showCamPos.y = testLimitMax.y ;
				showCamPos.z = testLimitMax.z ;
			}
			
			//设置镜头旋转,到与x平行
			//新增镜头角度的控制，按 左右偏移位置和范围 得出偏移，然后自动修正镜头转向到中心（可自动修改），
			//1.有上次的位置，根据最大偏移位置，直接得出目标值然后修正。
			float dirrate = (initCameraPos.x - showCamPos.x)/(centerXRange*0.5f);		//对角线运动
			float dirangle = centerRotRange * dirrate;
			
			Quaternion qtn ;
			qtn = new Quaternion();
	        Vector3 aaa = Quaternion.AngleAxis(dirangle, initCamForwardUp) * initCamForward ;
            qtn.SetLookRotation(aaa, initCamForwardUp);
			setCameraRotation(qtn) ;
			
			//镜头前后方向运动
			posrate = curMoveTestAge4/movePosZSpeedTime;
			// Depth moves from its start by distOffsetPosFromForward over the move time, kept
			// between 0 and centerZRange.
			curZDistDist = startZDistDist + distOffsetPosFromForward * posrate ;
			if(curZDistDist > centerZRange)
			{
				curZDistDist = centerZRange ;
			}
			else if(curZDistDist < 0.0f)
			{
				curZDistDist = 0.0f ;
			}
			
			// Depth is added only while setting the cameras and removed afterwards, so showCamPos
			// stays free of it for the next frame.
			showCamPos.z += curZDistDist ;
			
			setCameraPosition( showCamPos ) ;
			
			showCamPos.z -= curZDistDist ;
			
		}
		else
		{
			// Idle frames keep placing the cameras at the held position plus the current depth
			// offset along world z.
			setCameraPosition( showCamPos + Vector3.forward * curZDistDist ) ;
		}
		
	}
	/// <summary>
	/// Applies the same rotation to every non-null camera.
	/// </summary>
	private void setCameraRotation( Quaternion q)
	{
		for(int i = 0; i< _camArray.Length ;i++)
		{
			if(_camArray[i] != null)
				_camArray[i].gameObject.transform.rotation  = q;
		}
	}
	/// <summary>
	/// Any move of camera 0 since the last set, measured against linkToOutSideCamPos, is added to
	/// pos so outside shifts persist; every non-null camera then gets that position.
	/// </summary>
	private void setCameraPosition( Vector3 pos)
	{
		if( _camArray.Length > 0 && _camArray[0] != null )
		{	//左右移动，其home视角 会偏离，用同样偏移量带动其他 摄像机
			Vector3 intl = linkToOutSideCamPos - _camArray[0].gameObject.transform.position ;
			pos += intl;
			linkToOutSideCamPos = pos;
		}
		for(int i = 0; i< _camArray.Length ;i++)
		{
			if(_camArray[i] != null)
				_camArray[i].gameObject.transform.position  = pos;
		}
	}
}
