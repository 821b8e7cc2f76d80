using System.Collections;
using MiniJSON;

/// <summary>
/// A row of the "welfare" table: the reward of a sign-in day (id is the day) or of the first charge
/// (id 100). dbToGDB reads the reward JSON into rewardData, as mails do with theirs.
/// </summary>
public class bsWelfare
{
    public int id;
    public string reward = string.Empty;
    public string backgroud = string.Empty;
    public int role_id;
    public string describe = string.Empty;
    public bool awake;

    public bsRewardContentData rewardData;

    public void dbToGDB()
    {
        rewardData = null;
        if (!string.IsNullOrEmpty(reward) && Json.Deserialize(reward) is IDictionary)
        {
            rewardData = new bsRewardContentData();
            rewardData.id_d = id;
            rewardData.data_d = reward;
            rewardData.dbToGDB();
        }
    }
}
