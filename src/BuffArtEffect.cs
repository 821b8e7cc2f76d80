/*
 * Attaches a configurable visual buff effect to a role and later undoes it. The kind of effect
 * comes from artType, and its settings come from stringParam and floatparam. start applies the
 * effect and sets used, annceBufferRoleTrans re-applies it in place, and destroySelf reverts it
 * and clears used, so calls run start, then any re-applies, then destroySelf. Texture and color
 * changes form a per-role stack on the role's own lists, with index 0 the active entry. The static
 * lists gather the live helpers of all instances so rebackArtEffectBefore can restore them
 * together.
 */
using System.Collections.Generic ;
using UnityEngine;
 
 public class BuffArtEffect : MonoBehaviour
 {
 	/// <summary>
 	/// These are the per-type settings; each case below checks the counts it indexes before reading
 	/// them.
 	/// </summary>
 	public List<string>	stringParam = new List<string>(0);
 	public List<float>	floatparam = new List<float>(0);
 	/// <summary>
 	/// start sets this and destroySelf clears it; the manager reuses an instance only while it is
 	/// false.
 	/// </summary>
 	public bool used = false ;
 	
 	//处在更新状态
 	
 	public int updateState = 0 ;//0为停止，1为更新中
 	
 	//类型 材质换图，，
 	public artEffectType artType = artEffectType.aet_change_material_tex;
 	
 	//锁定角色
 	public RoleLogic mLg = null ;
 	
 	//采用换材质方法，
 	private processAeMaterialTex mPamt = null ;
 	
 	/// <summary>
 	/// These are the scale helpers. start and destroySelf add one only when the role has none and
 	/// otherwise overwrite that role's slot in place; BuffArtEffectMgr.update drives and prunes
 	/// this list.
 	/// </summary>
 	public static List<processArtEffectEvt> paeeList = new List<processArtEffectEvt>(0);
 	public static List<processAeMaterialColor> pamcList = new List<processAeMaterialColor>(0);
 	public static List<processAeMaterialTex> pamtList = new List<processAeMaterialTex>(0);
 	
 	/// <summary>
 	/// Calls immediateRestore on each helper in all three static lists, drops its owner and related
 	/// references, then empties the lists.
 	/// </summary>
 	public static void rebackArtEffectBefore()
 	{
 		for(int i = 0 ; i < paeeList.Count ;i ++)
		{
			processArtEffectEvt tpae = paeeList[i];
			tpae.immediateRestore();
			tpae.whoEff = null;
			tpae.prevOldEvt = null;
		}
		for(int i = 0 ; i < pamtList.Count ;i ++)
		{
			processAeMaterialTex tpamt = pamtList[i];
			tpamt.immediateRestore();
			tpamt.whoEff = null;
			tpamt.tex = null;
		}
		for(int i = 0 ; i < pamcList.Count ;i ++)
		{
			processAeMaterialColor tpae = pamcList[i];
			tpae.immediateRestore();
			tpae.whoEff = null;
		}
		pamtList.Clear() ;
		pamcList.Clear() ;
		paeeList.Clear() ;
 	}
 	private processAeMaterialColor mPamc = null;
 	public Fx curFx = null ;
 	
 	//附着到目标
 	public void start( RoleLogic lg )
 	{
 		// The material helpers are reset first so a reused instance does not keep helpers from its
 		// previous role.
 		mLg = lg ;
 		mPamt = null ;
 		mPamc = null ;
 		//按照类型做不同的缩放， 伸缩移动**
 		switch(artType)
 		{
 		case artEffectType.aet_change_material_tex:
 			
 			Renderer ersh = mLg.RoleRenderer;
 			//给玩家Texture设置新的Texture
 			if(ersh &&  stringParam.Count > 0)
 			{
				//取得贴图
				Texture2D tmpTex = (Texture2D)Resources.Load("tex/transTex"+stringParam[0]) ;
	 			// Resources.Load gives null when no asset matches the path; then nothing is
	 			// applied and mPamt stays null, so annceBufferRoleTrans and destroySelf skip this
	 			// effect.
	 			if(tmpTex)
	 			{
	 				processAeMaterialTex pamt = new processAeMaterialTex() ;
					pamt.whoEff = this ;
					pamt.tex = tmpTex ;
					pamt.immediateEvt();
					mPamt = pamt ;
					// The newest texture change goes on top of the role's stack; destroySelf and
					// annceBufferRoleTrans treat index 0 as the one currently shown.
					mLg.pamtList.Insert(0, pamt) ;
					pamtList.Add(pamt);
	 			}
 			}
 			break;
 		case artEffectType.aet_change_material_color:
 			Renderer rder = mLg.RoleRenderer;
 			//给玩家Texture设置新的Texture
 			if(rder &&  floatparam.Count > 2)
 			{
				//取得
				Color tmpC = new Color(floatparam[0] ,floatparam[1] ,floatparam[2], floatparam.Count > 3 ? floatparam[3] : 1 ) ;
	 			// At least three floats give red, green and blue; a fourth, if present, is alpha,
	 			// otherwise alpha is 1, so [1, 0.5, 0] gives an opaque color.
	 			processAeMaterialColor pamc = new processAeMaterialColor() ;
				pamc.whoEff = this ;
				pamc.color = tmpC ;
				pamc.immediateEvt();
				mPamc = pamc ;
				mLg.pamcList.Insert(0, pamc) ;
				pamcList.Add(pamc);
 			}
 			break;
 		case artEffectType.aet_play_fx:
 			//fx
 			if(floatparam.Count > 1 && stringParam.Count > 0)
 			{
 				// floatparam[1] is truncated to an int and passed as father. A floatparam[0] below
 				// 1 picks PlayFx with local coordinates, and 1 or more picks setShootFx.
 				int father = (int)floatparam[1] ;
 				if(floatparam[0] < 1 )
 				{
 					curFx = mLg.PlayFx(mLg, stringParam[0], father ,Coordinate.Local ,false);
 				}
 				else
 				{
 					curFx = mLg.setShootFx(mLg, stringParam[0],  father);
 				}
				if(curFx != null)
				{			
					// -1 is passed as the loop count; the fx is closed explicitly by
					// annceBufferRoleTrans or destroySelf.
					curFx.setLoopPlay(-1) ;
				}
				else
				{
					Debuger.LogError("创建buff错误： ");
				}
 			}
 			break;
 			
 		// Raises the role's cannot-attack, hide-hurt-number and skill-ignore flags, makes it
 		// unselectable and silenced, and adds it to BornRoleList; destroySelf undoes each of
 		// these.
 		case artEffectType.aet_transparent:
 			//明确改名字了 隐藏对象看不见。
 			lg.m_iFlagCannotAttack = 1 ;
			lg.m_iFlagHideHurtNumber = 1 ;
			lg.m_iFlagSkillIgnor = 1 ;
			lg.SetCannotBeSelected(true) ;
			lg.SetSilenced(true);
			lg.resetRoleModuleState();
			GameWorld.Instance.BornRoleList.Add(lg);
			
			//设置半透明
			for (int i = 0; i < lg.FootManRendererList.Count; i++)
			{
				Renderer renderer = lg.FootManRendererList[i];
				// RimNoLight shaders keep their tint in _Color and others in _TintColor. Only
				// alpha changes, to 0.5, and for RimNoLight the outline alpha also goes to 0.
				string fastShaderColor = (renderer.material.shader.name.Contains("RimNoLight")) ? "_Color" : "_TintColor"; 
				Color tmpc = renderer.material.GetColor(fastShaderColor) ;
				renderer.material.SetColor(fastShaderColor, new Color(tmpc.r ,tmpc.g, tmpc.b, 0.5f)) ;
				//如果模型是outline的，把描边部分也透明
				if (renderer.material.shader.name.Contains("RimNoLight"))
				{
					string _fastShaderColor = "_OutlineColor" ;
					Color _tmpc = renderer.material.GetColor(_fastShaderColor) ;
					renderer.material.SetColor(_fastShaderColor, new Color(_tmpc.r, _tmpc.g, _tmpc.b, 0f)) ;
				}
			}
 			break;
 			
 		case artEffectType.aet_play_fx_nobind:
 			//fx
 			if(floatparam.Count > 1 && stringParam.Count > 0)
 			{
 				// Uses the same parameter layout as aet_play_fx, but through the no-bind variants.
 				int father = (int)floatparam[1] ;
 				if(floatparam[0] < 1 )
 				{
 					curFx = mLg.setHitFxNoBind(mLg, stringParam[0], father);
 				}
 				else
 				{
 					curFx = mLg.setShootFxNoBind(mLg, stringParam[0],  father);
 				}
 				curFx.setLoopPlay(-1) ;
 			}
 			break;
 			
 		case artEffectType.aet_play_model_anim:
 			if(floatparam.Count > 0 && stringParam.Count >0 )
 			{//播放一段动作
 				// noShowAllAnimPlayCount rises once per active animation effect and falls again in
 				// destroySelf; floatparam must be non-empty even though none of its values is
 				// read.
 				mLg.PlayRoleAnimation( stringParam[0] ,true );
 				mLg.noShowAllAnimPlayCount ++ ;
 			}
 			break;
 		case artEffectType.aet_role_scale:
 			//维持临时形状，
 			if(floatparam.Count > 1 )
 			{
 				// Looks for a scale helper already on this role; i is kept after the loop so the
 				// else branch can overwrite that slot.
 				processArtEffectEvt pae = null ;
 				int i = 0 ;
 				for( int len = paeeList.Count; i < len; i++)
				{
					processArtEffectEvt tpae = paeeList[i];
					if(tpae.whoEff.mLg == mLg) 
					{
						pae = tpae ;
						break ;
					}
				}
 				if(pae == null)
 				{//没有，创建
 					pae = new processArtEffectEvt() ;
 					pae.whoEff = this ;
 					pae.destMulSize = floatparam[0] ;
 					pae.toDestTime = floatparam[1] ;
 					// evtType 0 marks a helper made by start. destroySelf makes type 1 helpers,
 					// and its search uses this value to tell another effect's active scale apart.
 					pae.evtType = 0 ; 
 					pae.start() ;
 					paeeList.Add(pae) ;
 				}
 				else
 				{//有，则结束之前运算，按照之前参数复位，然后做转换。
 					// Stops the old helper and its owner, then hands the old helper to the new one
 					// as prevOldEvt, so the role keeps a single list slot.
 					pae.whoEff.updateState = 0 ;
 					pae.evtUpdateState = 0 ;
 					processArtEffectEvt tpae = new processArtEffectEvt() ;
 					tpae.whoEff = this ;
 					tpae.prevOldEvt = pae ;
 					tpae.destMulSize = floatparam[0] ;
 					tpae.toDestTime = floatparam[1] ;
 					tpae.evtType = 0 ; //缩放包括动画播放速度
 					tpae.start() ;
 					paeeList[i] = tpae ;
 				}
 				// This is set even when a new helper replaced an old one; while it is 1 the
 				// manager's reuse search passes over this instance.
 				updateState = 1;//更新状态
 			}
 			break;
			}
 		// used is set in every case, even when a settings check skipped the work.
 		used = true ;
 	}
 	//当角色即将开始进入战斗
 	//播放动画 scale ,shake（不是角色）,stop 角色，
 	//播放特效，
 	public void annceBufferRoleTrans()
 	{
 		// Material changes are re-run only when this effect is on top of the role's stack. Fx are
 		// closed and recreated with the same settings only if one is running. The animation is
 		// replayed, and the scale and transparent types are left as they are.
 		switch(artType)
		{
			case artEffectType.aet_change_material_tex :
				if( mPamt != null && mLg.pamtList[0] == mPamt )
				{
					mPamt.immediateEvt();
				}
				break;
			case artEffectType.aet_change_material_color :
				if(mPamc != null && mLg.pamcList[0] == mPamc)
				{
					mPamc.immediateEvt();
				}
				break;
			case artEffectType.aet_play_fx:
				if(curFx != null )
				{
					curFx.BeginClose() ;
					if(floatparam.Count > 1 && stringParam.Count > 0)
		 			{
		 				int father = (int)floatparam[1] ;
		 				if(floatparam[0] < 1 )
		 				{
		 					curFx = mLg.PlayFx(mLg, stringParam[0], father ,Coordinate.Local ,false);
		 					curFx.setLoopPlay(-1) ;
		 				}
		 				else
		 				{
		 					curFx = mLg.setShootFx(mLg, stringParam[0],  father);
		 					curFx.setLoopPlay(-1) ;
		 				}
		 			}
				}
				break;
			case artEffectType.aet_play_fx_nobind:
				if(curFx != null )
				{
					curFx.BeginClose() ;
					if(floatparam.Count > 1 && stringParam.Count > 0)
		 			{
		 				int father = (int)floatparam[1] ;
		 				if(floatparam[0] < 1 )
		 				{
		 					curFx = mLg.setHitFxNoBind(mLg, stringParam[0], father);
		 					curFx.setLoopPlay(-1);
		 				}
		 				else
		 				{
		 					curFx = mLg.setShootFxNoBind(mLg, stringParam[0],  father);
		 					curFx.setLoopPlay(-1) ;
		 				}	
		 			}
				}
				break;
			case artEffectType.aet_play_model_anim:
				if(floatparam.Count > 0 && stringParam.Count >0 )
	 			{//播放一段动作
	 				// The counter is zeroed only for this call and then restored, so the count
	 				// that destroySelf decrements stays unchanged.
	 				int tmpstate = mLg.noShowAllAnimPlayCount ;
	 				mLg.noShowAllAnimPlayCount = 0 ;
	 				mLg.PlayRoleAnimation( stringParam[0] ,true );
	 				mLg.noShowAllAnimPlayCount = tmpstate ;
	 				
	 			}
				break;
		}
	}
 	/// <summary>
 	/// Unity calls this on destruction, and the manager also calls it before Destroy; it only drops
 	/// references and reverts nothing.
 	/// </summary>
 	public void OnDestroy()
 	{
 		mLg = null;
 		mPamt = null ;
 		mPamc = null ;
 		//fx transform
 		curFx = null ;
 	}
 	//结束
 	public void destroySelf()
 	{
		// Reverts what start applied for the same artType and clears used; this depends on mLg
		// still being set by start.
		switch(artType)
		{
			case artEffectType.aet_change_material_tex :
				// With one entry left, that entry is restored and the stack emptied. If this
				// effect is on top, it is removed and the next entry re-runs through immediateEvt;
				// otherwise it is only taken out. For a stack [A, B], A ending removes A and
				// re-runs B, while B ending only removes B.
				if( mPamt != null && mLg.pamtList.Count > 0 )
				{
					if(mLg.pamtList.Count < 2)
					{//这种情况很少，貌似不可能。
						mLg.pamtList[0].immediateRestore();
						mLg.pamtList.Clear();
					}
					else if(mPamt == mLg.pamtList[0])
					{//当前在顶上，移除后启动下一个
						mLg.pamtList.RemoveAt(0);
						mLg.pamtList[0].immediateEvt();
					}
					else
					{//移除自己
						mLg.pamtList.Remove(mPamt);
					}
					pamtList.Remove(mPamt) ;
				}
				break;
			case artEffectType.aet_change_material_color :
				// Uses the same stack handling as the texture case, applied to the color list.
				if(mPamc != null && mLg.pamcList.Count > 0)
				{
					if(mLg.pamcList.Count < 2)
					{//这种情况很少，貌似不可能。
						mLg.pamcList[0].immediateRestore();
						mLg.pamcList.Clear();
					}
					else if(mPamc == mLg.pamcList[0])
					{//当前在顶上，移除后启动下一个
						mLg.pamcList.RemoveAt(0);
						mLg.pamcList[0].immediateEvt();
					}
					else
					{//移除自己
						mLg.pamcList.Remove(mPamc);
					}
					pamcList.Remove(mPamc) ;
				}
				break;
			case artEffectType.aet_play_fx:
				//关闭播放
				if(curFx != null )
				{
					curFx.BeginClose() ;
					curFx = null ;
				}
				break;
			// Resets each flag set in start and removes the role from BornRoleList. Body and
			// outline alpha are set to 1 rather than a saved value, and the cast-skill panel is
			// then refreshed.
			case artEffectType.aet_transparent:
				mLg.m_iFlagCannotAttack = 0 ;
				mLg.m_iFlagHideHurtNumber = 0 ;
				mLg.m_iFlagSkillIgnor = 0 ;
				mLg.SetCannotBeSelected(false) ;
				mLg.SetSilenced(false);
				mLg.resetRoleModuleState();
				GameWorld.Instance.BornRoleList.Remove(mLg);
				for (int i = 0; i < mLg.FootManRendererList.Count; i++)
				{
					Renderer renderer = mLg.FootManRendererList[i];
					string fastShaderColor = (renderer.material.shader.name.Contains("RimNoLight")) ? "_Color" : "_TintColor"; 
					//恢复原有颜色
					Color tmpc = renderer.material.GetColor(fastShaderColor) ;
					renderer.material.SetColor(fastShaderColor, new Color(tmpc.r ,tmpc.g, tmpc.b, 1f)) ;
					//如果模型是outline的，把描边部分也恢复
					if (renderer.material.shader.name.Contains("RimNoLight"))
					{
						string _fastShaderColor = "_OutlineColor" ;
						Color _tmpc = renderer.material.GetColor(_fastShaderColor) ;
						renderer.material.SetColor(_fastShaderColor, new Color(_tmpc.r, _tmpc.g, _tmpc.b, 1f)) ;
					}	
				}
				Panel_CastSkill.getInst().refreshRoleHigh();
				break;
			case artEffectType.aet_play_fx_nobind:
				if(curFx != null )
				{
					curFx.BeginClose() ;
					curFx = null ;
				}
				break;
			case artEffectType.aet_play_model_anim:
	 			// Balances the increment made in start and returns the role to its Root animation.
	 			mLg.noShowAllAnimPlayCount -- ;
	 			mLg.PlayRoleAnimation(RoleAnimationEnum.Root);
				break;
			case artEffectType.aet_role_scale:
 			//维持临时形状，
 			if(floatparam.Count > 1 )
 			{
 				processArtEffectEvt pae = null ;
 				int i = 0 ;
 				int len = paeeList.Count ;
 				// hasothers becomes true when the role's current scale helper is a type 0 one
 				// owned by another effect. No revert helper is made then, so that effect's scale
 				// stays in force.
 				bool hasothers = false ;
 				for( ; i < len; i++)
				{
					processArtEffectEvt tpae = paeeList[i];
					if(tpae.whoEff.mLg == mLg) 
					{
						if(tpae.evtType == 0 && tpae.whoEff != this ) hasothers = true ;
						pae = tpae ;
						break ;
					}
				}
				// The else below pairs with the inner if, so when hasothers is true neither branch
				// runs and only updateState is set.
				if(hasothers == false)
	 			if(pae == null)
	 			{//没有，创建
	 				pae = new processArtEffectEvt() ;
 					pae.whoEff = this ;
 					pae.destMulSize = floatparam[0] ;
 					pae.toDestTime = floatparam[1] ;
 					// The type 1 helper uses this effect's own floatparam values and goes through
 					// the same in-place slot replacement as start.
 					pae.evtType = 1 ;
 					pae.start() ;
 					paeeList.Add(pae) ;
	 			}
	 			else
	 			{//有，则结束之前运算，按照之前参数复位，然后做转换。
	 				pae.whoEff.updateState = 0 ;
 					pae.evtUpdateState = 0 ;
 					processArtEffectEvt tpae = new processArtEffectEvt() ;
 					tpae.whoEff = this ;
 					tpae.prevOldEvt = pae ;
 					tpae.destMulSize = floatparam[0] ;
 					tpae.toDestTime = floatparam[1] ;
 					tpae.evtType = 1 ;
 					tpae.start() ;
 					paeeList[i] = tpae ;
	 			}
 				updateState = 1;//更新状态
 			}
 			break;
		}
		used = false ;
 	}
 }
