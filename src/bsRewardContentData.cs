///<summary>
/// @brief 奖励数据
///</summary>

using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;



using MiniJSON;

/// <summary>
/// Holds one reward template: the _d fields carry the raw row (ID, description, JSON text), and
/// dbToGDB expands them into the _od counts and lists.
/// </summary>
public class bsRewardContentData
{
	public int id_d;
	public string description_d = string.Empty;
	public string data_d = string.Empty;
	
	public int id_od;
	public string description_od = string.Empty;
	public int sta_od;
	public int exp_od;
	public int troopExp_od;
	public int coin_od;
    public int merit_od;
    public int diamond_od;
    public int food_od;
    public int guildCoin;

    public List<int> troopRoleList = new List<int>();
    public List<bsItemCountData> itemList_od = new List<bsItemCountData>(0);
    public List<bsItemCountData> resItemList_od = new List<bsItemCountData>(0);
    public List<bsRoleEquitmentRunData> artifactList_od = new List<bsRoleEquitmentRunData>(0);
    public List<bsFuWenRunData> runeList_od = new List<bsFuWenRunData>(0);
    public List<bsRoleRunData> roleList = new List<bsRoleRunData>();
	
	/// <summary>
	/// Linear search of the global template list by id_d. It returns the pool's own instance, so a
	/// change made through the result is seen by every other holder of that reward. With no match
	/// it logs the ID and returns null, and the config loaders store that null as the reward.
	/// </summary>
	public static bsRewardContentData getRewardContentData(int id)
	{
        List<bsRewardContentData> dataList = bsDataTempletPool.Inst.rewardContentDataTplList;
		for (int i = 0,length = dataList.Count; i < length; i++)
		{
			if(dataList[i].id_d == id)
			{
				return dataList[i];
			}
		}
        Debuger.LogError("getRewardContentData:" + id.ToString());
		return null;
	}
	
	/// <summary>
	/// Copies ID and description into the _od fields and parses data_d, which must be a JSON object
	/// or the first lookup throws. Missing scalar keys become 0, and each list key may be absent.
	/// </summary>
	public void dbToGDB()
	{
        // These four lists are cleared first, so a repeated call rebuilds them instead of
        // appending to them.
        itemList_od.Clear();
        resItemList_od.Clear();
        artifactList_od.Clear();
        runeList_od.Clear();

        this.id_od = id_d;
        this.description_od = description_d;
        IDictionary value = Json.Deserialize(data_d) as IDictionary;
		this.sta_od = Convert.ToInt32(value["sta"]);
        this.exp_od = Convert.ToInt32(value["exp"]);
        this.troopExp_od = Convert.ToInt32(value["troopExp"]);
        this.coin_od = Convert.ToInt32(value["coin"]);
        this.merit_od = Convert.ToInt32(value["merit"]);
        this.diamond_od = Convert.ToInt32(value["diamond"]); 
        this.food_od = Convert.ToInt32(value["food"]);
        // The repute value is stored in guildCoin.
        this.guildCoin = Convert.ToInt32(value["repute"]);
        
        // Each item needs id and qtt; qtt becomes item_count.
        IList<object> itemArr = value["item"] as IList<object>;
        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; ++i)
            {
                IDictionary item = itemArr[i] as IDictionary;
                bsItemCountData icdata = new bsItemCountData();
                icdata.item_id = Convert.ToInt32(item["id"]);
                icdata.item_count = Convert.ToInt32(item["qtt"]);
                this.itemList_od.Add(icdata);
            }
        }

        // Troop entries keep only their id.
        itemArr = value["troop"] as IList<object>;
        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; ++i)
            {
                IDictionary item = itemArr[i] as IDictionary;
                int troopId = Convert.ToInt32(item["id"]);
                troopRoleList.Add(troopId);
            }
        }

        // Resource items have the same id and qtt shape as ordinary items but go to a separate
        // list.
        itemArr = value["itemResource"] as IList<object>;
        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; ++i)
            {
                IDictionary item = itemArr[i] as IDictionary;
                bsItemCountData icdata = new bsItemCountData();
                icdata.item_id = Convert.ToInt32(item["id"]);
                icdata.item_count = Convert.ToInt32(item["qtt"]);
                this.resItemList_od.Add(icdata);
            }
        }
       
        itemArr = value["artifact"] as IList<object>;
        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; ++i)
            {
                IDictionary item = itemArr[i] as IDictionary;
                int id = Convert.ToInt32(item["id"]);
                // Artifacts are built from the ID alone through the factory; a null result is
                // skipped, so the list can be shorter than the JSON array.
                bsRoleEquitmentRunData eqrd = bsRoleEquitmentRunData.createEquitmentRunData(id,0,0,string.Empty);
                if (eqrd != null)
                    artifactList_od.Add( eqrd );
            }
        }

        itemArr = value["rune"] as IList<object>;
        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; ++i)
            {
                var item = itemArr[i] as IDictionary;
                var id = Convert.ToInt32(item["id"]);
                // Runes follow the same pattern, passing 1 rather than 0 as the third factory
                // argument.
                var eqrd = bsFuWenRunData.createFuWenRunData(id, 0, 1 , string.Empty);
                if (eqrd != null)
                    runeList_od.Add(eqrd);
            }
        }
	}
}
