/*
 * Static helpers for UI screens: finding the next chapter and progress step from map progress,
 * detecting non-ASCII text, and choosing artifacts for a role. The artifact helpers read the
 * player's bag, equitmentPagList, and the role's equipped slots in shengqiList.
 * ArtifactCheckCondition is the shared usability test and returns an empty string when the role
 * may use an item. GetDockAllData asks GetBestAvailableEquipment for each of four slots and keeps
 * only candidates that beat the equipped item.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILogic
{
	/// <summary>
	/// Gets the current level and proc.
	/// 取得当前关卡号以及进度号
	/// </summary>
	/// <returns>The current level and proc.</returns>
	public static bsMapProcessRunData GetCurrentLevelAndProc()
	{
		// Starts at chapter 1, step 1, which is returned when the list is empty or no chapter has
		// advanced past step 1.
		int curLevel_ChapNum = 1;
		int curProc = 1;
		foreach (bsMapProcessRunData process in bsMapInfoMgr.Ins.mapProcess)
		{
		    // Chapter 1 ends at step 4 and other chapters at step 7. A chapter at neither step 1
		    // nor its last step is in progress, so the result is its step plus one; for example
		    // chapter 2 at step 3 gives chapter 2, step 4.
		    int levelProc = process.chapterNumber == 1 ? 4 : 7;
            if (process.mapGameLevel1_proc != 1 && process.mapGameLevel1_proc != levelProc)
            {
                curLevel_ChapNum = process.chapterNumber;
                curProc = process.mapGameLevel1_proc;
                curProc++;
                break;
            }
            else if (process.mapGameLevel1_proc == levelProc)
            {
                // A finished chapter moves the result to step 1 of the next chapter, but only if
                // that is later than the current result; for example chapter 1 at step 4 gives
                // chapter 2, step 1.
                int nextChapterNum = process.chapterNumber + 1;
                if (curLevel_ChapNum < nextChapterNum)
                {
                    curLevel_ChapNum = nextChapterNum;
                    curProc = 1;
                }
            }
		}
		
		return new bsMapProcessRunData(){chapterNumber = curLevel_ChapNum, mapGameLevel1_proc = curProc};
	}
	
	/// <summary>
	/// 验证是否包含汉字
	/// </summary>
	/// <returns><c>true</c>, if string contain chinese was checked, <c>false</c> otherwise.</returns>
	/// <param name="text">Text.</param>
	public static bool CheckStringContainChinese(string text)
	{
		char tempChar;
		foreach(char c in text)
		{
			tempChar = c;
			// Any char above 127 counts, so accented Latin letters and symbols also return true.
			// An empty string returns false, and a null string throws in the foreach.
			if(tempChar > 127) 
				return true;
		}
		return false;
	}
	
	#region 神器
	public static List<bsRoleEquitmentRunData> GetDockAllData(bsRoleRunData role)
	{
		
		List<bsRoleEquitmentRunData> lEr  = new List<bsRoleEquitmentRunData>();
		
		// The loop index i is 0 to 3 for shengqiList but is passed as slot 1 to 4 to
		// GetBestAvailableEquipment.
		for (int i = 0; i < 4; ++i)
		{
            bsRoleEquitmentRunData nData = GetBestAvailableEquipment(role, i + 1);
			if (nData != null)
			{
                if (role.shengqiList[i] == null)
                {
					lEr.Add(nData);
                }
                else
                {
                    // A candidate is kept when it has higher quality, or the same quality and only
                    // the candidate is enchanted. Recommendation plays no part at this step.
                    if (role.shengqiList[i].tplData.qua_od < nData.tplData.qua_od)
                    {
                        lEr.Add(nData);
                    }
                    else if (role.shengqiList[i].tplData.qua_od == nData.tplData.qua_od
                        && role.shengqiList[i].enchantData == null
                        && nData.enchantData != null)
                    {
                        lEr.Add(nData);
                    }

                }

			}
		}
		
		return lEr;
	}
	
	/// <summary>
    /// 获得背包可用神器中最好的神器
	/// 判定标准为，判定为适合装备的，即：
	/// 1,没装备
	/// 2,装备比当前品阶高
	/// 3,装备与当前品阶相同，神器为推荐神器
	/// 4,装备与当前品阶相同，没充魂，且可用神器为充魂
	/// </summary>
	/// <returns>The best available equipment.</returns>
	/// <param name="role">Role.</param>
	/// <param name="pos">Position.</param>
	private static bsRoleEquitmentRunData GetBestAvailableEquipment(bsRoleRunData role, int pos)
	{
        bsRoleEquitmentRunData bestEquip = null;

        //------------推荐
        int[] rec = role.tplData.recommendArtifacts;
        // The role needs one recommended entry per slot; pos indexes it from 1, so pos must be 1
        // to 4.
        if (rec == null || rec.Length < 4)
        {
            Debug.LogError("GetBestAvailableEquipment_rec == null || rec.Length < 4");
            return null;
        }
        List<bsRoleEquitmentData> lstRec = bsRoleEquitmentData.GetRecommend(pos, rec[pos - 1]);

        //------------背包
		foreach (bsRoleEquitmentRunData equip in gameServerLinker.Ins.curPlayerInfo.myPag.equitmentPagList)
		{


			// Only bag items for this slot whose limits the role meets are considered.
			if( equip.tplData.pos_od == pos && ArtifactCheckCondition( equip.tplData,role ) == string.Empty )
			{
                if (bestEquip == null)
                {
                    //没装备
                    bestEquip = equip;
                }
                else if (bestEquip.tplData.qua_od < equip.tplData.qua_od)
                {
                    //装备比当前品阶高
                    bestEquip = equip;
                }
                else if (bestEquip.tplData.qua_od == equip.tplData.qua_od)
                {
                    //--判断是否推荐
                    foreach (bsRoleEquitmentData recData in lstRec)
                    {
                        // Switches to the candidate when it matches a recommended id and the
                        // current best does not.
                        if (bestEquip.tplData.id_od != recData.id_od && equip.tplData.id_od == recData.id_od)
                        {
                            bestEquip = equip;
                            break;
                        }
                    }

                    //装备与当前品阶相同，没充魂，且可用神器为充魂，则替换
                    if (bestEquip.enchantData == null && equip.enchantData != null)
                    {
                        // This runs after the recommendation check, so an enchanted item of equal
                        // quality can still replace a recommended one that is not enchanted.
                        bestEquip = equip;
                    }

                }
			}
		}


		return bestEquip;
	}
	
	/// <summary>
	/// 找到已有神器中指定id的神器
	/// </summary>
	/// <returns>The best available equipment.</returns>
	/// <param name="id">Identifier.</param>
	public static bsRoleEquitmentRunData GetBestEquipment(int id)
	{
		// Returns the last matching item unless an earlier match is enchanted, in which case the
		// scan stops there; for matches A plain, B enchanted and C, it returns B. Returns null
		// when nothing matches.
		bsRoleEquitmentRunData highest = null;
		
		foreach (bsRoleEquitmentRunData equip in gameServerLinker.Ins.curPlayerInfo.myPag.equitmentPagList)
		{
			if (equip.tplData.id_od == id)
			{
				//优先使用充魂的神器
				if(highest != null && highest.enchantData != null)
				{
					break;
				}
				highest = equip;
			}
		}
		return highest;
	}
	
	/// <summary>
	/// 验证是否可以升级神器
	/// </summary>
	/// <returns><c>true</c>, if check up was equipment, <c>false</c> otherwise.</returns>
	/// <param name="data">Data.</param>
	/// <param name="pos">Position.</param>
    public static bool ArtifactCheckRecommendUp(bsRoleRunData rData, bsRoleEquitmentData data, int pos)
    {
        int[] rec = rData.tplData.recommendArtifacts;
        // Returns false when the recommendation list is null or has fewer than four entries.
        if (rec == null || rec.Length < 4)
        {
            return false;
        }

        if (data != null)
        {
            // When an item is given, its own slot replaces the pos argument.
            pos = data.pos_od;
        }
        List<bsRoleEquitmentData> lstRec = bsRoleEquitmentData.GetRecommend(pos, rec[pos - 1]);
        foreach (bsRoleEquitmentData nData in lstRec)
        {
            if (ArtifactCheckCondition(nData, rData) == string.Empty)
            {
                // Returns true on the first usable recommended item that beats the given item's
                // quality, or on any usable one when data is null.
                if (data == null || data.qua_od < nData.qua_od)
                {
                    return true;
                }
            }
        }
        return false;
    }
	
	/// <summary>
	/// 验证神器的限定
	/// </summary>
	/// <returns>The check condition.</returns>
	/// <param name="data">Data.</param>
	public static string ArtifactCheckCondition(bsRoleEquitmentData data, bsRoleRunData rdata = null)
	{
		string strArmor = string.Empty;
		string s = string.Empty;
		// With a role, the message gets a colour tag prefix; the closing "[-]" is appended in
		// either case.
		if (rdata != null)
			s = "[9e4040]";
		
		if (data.job_limit_od == 0//无限制
        && data.level_limit_od == 0
        && data.race_limit_od == 0)
			return strArmor;
			
		// Limits are checked in the order job, race, level, and the first non-zero one alone
		// decides the result. A met limit returns empty at once, so a matching job skips the level
		// check. Without a role, any set limit returns its text.
		if (data.job_limit_od != 0)
		{
			if (rdata != null && (int)rdata.career_od == data.job_limit_od)
				return strArmor;
			
			strArmor = s + "职业限制：" + bsResCfgInfo.inst.careerName[data.job_limit_od] + "[-]";
			return strArmor;
		}
		
        if (data.race_limit_od != 0)
		{
			if (rdata != null && (int)rdata.race_od == data.race_limit_od)
				return strArmor;
			
            strArmor = s + "种族限制：" + bsResCfgInfo.inst.raceName[data.race_limit_od] + "[-]";
			return strArmor;
		}
		
		if(data.level_limit_od != 0)
		{
			if(rdata != null && rdata.level >= data.level_limit_od)
				return strArmor;
			
			strArmor = s + data.level_limit_od.ToString() + "级可用[-]";
			return strArmor;
		}
			
		return strArmor;
	}
	
	
	/// <summary>
	/// 验证好友界面神器是否可升级
	/// </summary>
	/// <returns><c>true</c>, if up check was artifact, <c>false</c> otherwise.</returns>
	/// <param name="role">Role.</param>
	public static bool ArtifactUpCheck(bsRoleEquitmentRunData artifact, bsRoleRunData role)
	{
		if (ArtifactCheckCondition(artifact.tplData, role) != string.Empty)
			return false;
		
		// pos_od is 1-based, while shengqiList is indexed from 0.
		bsRoleEquitmentRunData data = role.shengqiList[artifact.tplData.pos_od - 1];
		if (data == null)
			return true;
		
		if (data.tplData.qua_od < artifact.tplData.qua_od)
            return true;

		return false;
	}
	
	/// <summary>
	/// 附灵界面中，是否有可升级的神器
	/// </summary>
	/// <returns><c>true</c>, if up check was attendant artifact, <c>false</c> otherwise.</returns>
	public static bool AttendantArtifactUpCheck(bsRoleRunData role)
	{
		// Returns true as soon as any bag item passes ArtifactUpCheck; an empty bag gives false.
		List<bsRoleEquitmentRunData> artifactUpData = gameServerLinker.Ins.curPlayerInfo.myPag.equitmentPagList;
		foreach (bsRoleEquitmentRunData artifact in artifactUpData)
		{
				if (ArtifactUpCheck(artifact, role))
				return true;
		}
		return false;
	}
	#endregion
}
