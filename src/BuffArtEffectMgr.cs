/*
 * Pools BuffArtEffect instances by name. Templates are prefabs loaded once from Resources
 * "buffFxSetting" into a static list. applyBufferArtEffect reuses an idle copy or instantiates a
 * new one, then starts it on a role; update drives the shared scale helpers.
 */
using System.Collections.Generic ;
using UnityEngine;
 
 public class BuffArtEffectMgr
 {
 	public List<BuffArtEffect> aeList = new List<BuffArtEffect>(0);
 	
 	private static List<BuffArtEffect> aeTplList = new List<BuffArtEffect>(0);
 	
 	public BuffArtEffectMgr()
 	{
 		
 	}
 	//初始加载
 	public void initLoadArtTemplet()
 	{
 		// Only loaded objects carrying a BuffArtEffect component become templates.
 		Object[] objArray = Resources.LoadAll("buffFxSetting");
		int i = 0 ; 
		int len = objArray.Length ;
		for(; i < len ; i ++ )
		{
			BuffArtEffect comp = ((GameObject)objArray[i]).GetComponent<BuffArtEffect>() ;
			if( comp )
			{
				aeTplList.Add(comp) ;
			}
		}
 	}
 	public BuffArtEffect applyBufferArtEffect( string aeName, RoleLogic lg )
 	{
 		//在模板中寻找副本
 		if(aeTplList.Count < 1)
 			initLoadArtTemplet() ;
 		BuffArtEffect retbae = null ;
 		int i = 0 ;
 		int len = aeList.Count;
 		for(BuffArtEffect tmpae = null; i < len ; i ++ )
		{
			tmpae = aeList[i];
			// An instance is reused only when its name matches, used is false and updateState is
			// below 1.
			if(tmpae.name == aeName && tmpae.used == false && tmpae.updateState < 1)
			{
				retbae = tmpae ;
				retbae.start( lg) ;//启动， 
				break ;
			}
 		}
 		// If no idle copy exists, the same-named template is used, and the copy is renamed to
 		// aeName so the search above can match it later. The result stays null when no template
 		// matches.
 		if(!retbae)
 		{//本地搜索没有，去模板中寻找
 			i = 0 ;
 			len = aeTplList.Count ;
 			for(BuffArtEffect tmpae = null; i < len ; i ++ )
			{
				tmpae = aeTplList[i];
				if( aeName == tmpae.name )
 				{
 					retbae = BuffArtEffect.Instantiate<BuffArtEffect>(tmpae) ;
 					retbae.name = aeName ;
 					retbae.transform.parent = UIManager.Instance._GUI.transform ;
 					retbae.start( lg) ;
 					aeList.Add(retbae) ;
 					break ;
 				}
			}
 		}
 		return retbae ;
 	}
 	
 	public void destroySelf()
 	{
 		// Restores all helpers first, then destroys the pool and drops the templates so the next
 		// apply reloads them.
 		BuffArtEffect.rebackArtEffectBefore();
 		BuffArtEffect tmpae = null;
 		for(int i = 0 ; i < aeList.Count ;i++)
 		{
 			tmpae = aeList[i] ;
 			tmpae.OnDestroy() ;
 			GameObject.Destroy(tmpae.gameObject);
 		}
 		aeList.Clear();
 		aeTplList.Clear();
 	}
 	
 	//激活中的
 	public void update()
 	{
 		processArtEffectEvt todel = null ;
 		int len = BuffArtEffect.paeeList.Count ;
 		int i = 0 ;
 		// Removed entries do not advance i, and len is re-read so no entry is skipped.
 		while(i < len)
 		{
 			todel = BuffArtEffect.paeeList[i] ;
 			if(todel.evtUpdateState > 0)
 			{
 				todel.update() ;
 				i ++ ;
 			}
 			else
 			{
				BuffArtEffect.paeeList.Remove( todel );
				len = BuffArtEffect.paeeList.Count;
 			}
 		}
 	}
 }
