/*
 * Turns an on-sale offer's reward JSON into structured reward data. solveReardData looks up the
 * offer's configuration by id, parses its reward string with MiniJSON and fills _RewardData and
 * _rwdArtifactContDic. The other fields are the configuration columns; the two run-data members
 * stay empty until solveReardData is called.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class bsOnSaleData
{
    public int id;//特惠活动id
    public string name;//活动标题
    public string describe;//活动描述
    public int original_price;//原价
    public int price;//现价
    public int discount;//折扣

    public string reward;//奖励
    public int open_type;//开放等级类型
    public int open_param;//开放等级参数
    public int duration_time;//持续时间

    #region run_data
    public bsRewardContentData _RewardData; //一个特惠的奖励配置内容
    public Dictionary<int, int/*id count*/> _rwdArtifactContDic = new Dictionary<int, int/*id count*/>(); //特惠奖励包含的神器数量字典
    #endregion

    /// <summary>
    /// 处理好需要的数据
    /// </summary>
    public void solveReardData()
    {
        // Both run-data members are rebuilt on every call, so a second call replaces the earlier
        // result instead of appending to it.
        _RewardData = new bsRewardContentData();
        _rwdArtifactContDic.Clear();

        // The reward JSON is taken from the configuration entry that getOnSaleTplList returns for
        // this id.
        string collectListstr = bsIdBuildingMan.getOnSaleTplList(id).reward;
        IDictionary oo = (IDictionary)MiniJSON.Json.Deserialize(collectListstr);
        // Convert.ToInt32 maps a null value to 0, so a currency key absent from the JSON reads as
        // zero.
        _RewardData.coin_od = Convert.ToInt32(oo["coin"]);
        _RewardData.diamond_od = Convert.ToInt32(oo["diamond"]);
        _RewardData.sta_od = Convert.ToInt32(oo["sta"]);
        _RewardData.exp_od = Convert.ToInt32(oo["exp"]);
        _RewardData.troopExp_od = Convert.ToInt32(oo["troopExp"]);
        _RewardData.merit_od = Convert.ToInt32(oo["merit"]);
        _RewardData.food_od = Convert.ToInt32(oo["food"]);

        // The JSON must contain item, itemResource and artifact lists, since each is iterated
        // directly, and every entry supplies id and qtt.
        List<object> itemList = oo["item"] as List<object>;
        for (int i = 0; i < itemList.Count; ++i)
        {
            IDictionary obj = itemList[i] as IDictionary;
            bsItemCountData newItemCountData = new bsItemCountData();
            newItemCountData.item_id = Convert.ToInt32(obj["id"]);
            newItemCountData.item_count = Convert.ToInt32(obj["qtt"]);
            _RewardData.itemList_od.Add(newItemCountData);
        }

        List<object> resItemList = oo["itemResource"] as List<object>;
        for (int i = 0; i < resItemList.Count; ++i)
        {
            IDictionary obj = resItemList[i] as IDictionary;
            bsItemCountData newItemCountData = new bsItemCountData();
            newItemCountData.item_id = Convert.ToInt32(obj["id"]);
            newItemCountData.item_count = Convert.ToInt32(obj["qtt"]);
            _RewardData.resItemList_od.Add(newItemCountData);
        }

        List<object> artfList = oo["artifact"] as List<object>;
        for(int i = 0; i < artfList.Count; ++i)
        {
            IDictionary obj = artfList[i] as IDictionary;

            bsRoleEquitmentRunData newData = new bsRoleEquitmentRunData();
            newData.id_d = Convert.ToInt32(obj["id"]);
            // Artifact ids key the count dictionary, so each id may appear only once in the
            // artifact list because Dictionary.Add throws on a repeat. The run-data object added
            // below keeps only the id.
            _rwdArtifactContDic.Add(newData.id_d, Convert.ToInt32(obj["qtt"]));

            _RewardData.artifactList_od.Add(newData);
        }
    }
}
