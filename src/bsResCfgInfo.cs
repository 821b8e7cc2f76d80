//客户端的静态资源配置 统一配置到这里
public class bsResCfgInfo
{
    private static bsResCfgInfo Inst = null;

    /// <summary>
    /// Created on first access; instSelf runs once right after construction, and its body is empty.
    /// </summary>
    public static bsResCfgInfo inst
    {
        get
        {
            if (null == Inst)
            {
                Inst = new bsResCfgInfo();
                Inst.instSelf();
            }
            return Inst;
        }
    }

    /// <summary>
    /// Bracketed six-digit hex colors used as text color tags; lightGreen and Green hold the same
    /// value.
    /// </summary>
    public string lightGreen = "[5db668]";
    public string Green = "[5db668]";
    public string Red = "[9e4040]";

    public string FontDefault = "[b3ab9b]";

    private void instSelf()
    {

    }

    public string finalBkTexMini = "tex/sceneLoad/Map_00_mini";

    // 未分类， 防御型 ， 攻击型 ， 辅助型， BOSS型
    public string[] careerName = new string[]{ "无", "防御型", "攻击型", "辅助型", "BOSS型" };

    /// <summary>
    /// Parallel to careerName: the same index gives a role type's label and its sprite name, and
    /// index 0, meaning none, has no sprite.
    /// </summary>
    public string[] careerSprite = new string[]{ string.Empty, "UI_Share_RoleType_Def", "UI_Share_RoleType_Atk", "UI_Share_RoleType_Sup", "UI_Share_RoleType_Boss"};

    // 人类，精灵，恶魔，亡灵，地精，野兽，植物，异族，元素，龙类，巨兽，构造体，未知
    public string[] raceName = new string[]{
        "无", 
        "人类", 
        "精灵", 
        "恶魔",
        "亡灵",
        "地精",
        "野兽",
        "植物",
        "异族",
        "元素",
        "龙类",
        "巨兽",
        "构造体",
        "未知"
    };
    


}
