/*
 * Holds quest templates loaded as raw table rows, and the runtime quest instances that point back
 * to them. bsQuestData.dbToGDB turns the raw comma-separated strings into int arrays and splits
 * the icon string into atlas and sprite names. bsQuestRunData.createQuestRunData copies the
 * progress values it is given and binds the instance to a template looked up by id and quest
 * style.
 */
using UnityEngine;

/// <summary>
/// 任务数据   GoogleDataBase
/// </summary>
public class bsQuestData
{
    public int id_d;
    public string questName_d = string.Empty;
    public int questStyle_d;
    public int questType_d;
    public bsGoalData questTarget_d;
    public string description_d = string.Empty;
    public string questTypeParam_d = string.Empty;
    public string reward_d = string.Empty;
    public string icon_d = string.Empty;
    public int req_type_d;
    public string required_d = string.Empty;
    public int level_d;
    public string param_d = string.Empty;
    public int achType_d;
    public int batch_d;
    // d 为GDB源数据, od 为GDB traslate数据 

    public string icon_spriteName=string.Empty;
    public string icon_atlas=string.Empty;
    public string icon_spriteName_small = string.Empty;
    public int[] useQuestNameParam_d;
    public int[] useQuestTypeParam_d;
    public int[] usereward_d;

    public int sources;

    /// <summary>
    /// Must run after the raw _d fields are filled; until it runs, the use* arrays stay null and
    /// the three icon fields keep their empty defaults.
    /// </summary>
    public void dbToGDB()
    {
        useQuestTypeParam_d = bsStrAnsy.strTrans_Dot_Int(questTypeParam_d, ',');
        usereward_d = bsStrAnsy.strTrans_Dot_Int(reward_d, ',');
        useQuestNameParam_d = bsStrAnsy.strTrans_Dot_Int(param_d, ',');

        string[] rewardList = bsStrAnsy.strTrans_Dot_String(icon_d, ',');
        // The part count picks the layout. One part is a bare sprite name. Two parts are the
        // atlas, then the small sprite. Three parts add the large sprite last, so "a,b,c" gives
        // atlas a, small sprite b and sprite c. Any other count clears all three fields.
        switch (rewardList.Length)
		{
			case 1 :
                icon_spriteName = rewardList[0];
                icon_atlas = string.Empty;
                icon_spriteName_small = string.Empty;
				break;
			case 2 :
                icon_spriteName = string.Empty;
                icon_atlas = rewardList[0];
                icon_spriteName_small = rewardList[1];
				break;
			case 3 :
                icon_spriteName = rewardList[2];
                icon_atlas = rewardList[0];
                icon_spriteName_small = rewardList[1];
				break;
			default :
                icon_spriteName = string.Empty;
                icon_atlas = string.Empty;
                icon_spriteName_small = string.Empty;
				break;
		}
    }
}
public class bsQuestRunData//任务运行时实例
{
    public int id_d;
    public int phase_d;
    public int progress_d;
    public int requiredProgress;
    public int status_d;

    public bsQuestData tplData;

    public void runThisData(int id,int questStyle)
    {
        tplData = bsIdBuildingMan.getQuestDataTplList(id,questStyle);
        if (tplData == null)
            return;
    }

    /// <summary>
    /// Returns null when no template matches id and questStyle, so every instance it returns has a
    /// non-null tplData. The progress values are stored as given, with no range checks.
    /// </summary>
    public static bsQuestRunData createQuestRunData(int id, int phase, int progress, int requiredProgress, int status, int questStyle)
    {
        bsQuestRunData newQuestData = new bsQuestRunData();
        newQuestData.id_d = id;
        newQuestData.phase_d = phase;
        newQuestData.progress_d = progress;
        newQuestData.requiredProgress = requiredProgress;
        newQuestData.status_d = status;
        newQuestData.runThisData(id, questStyle);
        if (newQuestData.tplData == null)
            return null;
        return newQuestData;
    }
}
