/// <summary>
/// Codes and kinds the account, quest, guild, mail, shop and friend replies are read with. Success
/// is 0, as every reply handler treats it; the other server codes are not stated anywhere in the
/// client, so they only differ from each other.
/// </summary>
public static class GameConstant
{
    public enum NetReturnCode
    {
        OK = 0,
    }

    /// <summary>
    /// bsPaiqieRunData.questState: 0 until the mission is assigned.
    /// </summary>
    public enum questState
    {
        isNew = 0,
        isDoing = 1,
        isDone = 2,
    }

    /// <summary>
    /// Quest template kinds (questStyle_d in the quest table).
    /// </summary>
    public enum questType
    {
        daily = 1,
        mainline = 2,
        achievement = 3,
    }

    /// <summary>
    /// What changed in a quest update; 0 is nothing and 1 the daily quests.
    /// </summary>
    public enum netUpdateQuestType
    {
        type_All = 2,
        type_Track = 3,
        type_Achieve = 4,
    }

    /// <summary>
    /// Guild member job ("job" in the member list).
    /// </summary>
    public enum CareerEnum
    {
        GuildMaster = 1,
        DeputyMaster = 2,
    }

    public const int stageMinLevel = 1;
}

public static class GameConstDefine
{
    public enum do_use_item
    {
        do_use_item_ok = 0,
    }
}

public enum popMsgCode
{
    Success = 0,
    MailInvalid = 1,
    MailLoadErr = 2,
    MailAlreadyExpired = 3,
}

public static class bsGameDefine
{
    /// <summary>
    /// Compared directly with the int reply code.
    /// </summary>
    public static class GameServerReturnCode
    {
        public const int Success = 0;
        public const int BuySucceed = 0;
        public const int NotEnoughMoney = 1;
        public const int NoEnoughSpace = 2;
        public const int TemplateIdError = 3;
        public const int overLimit = 4;
    }
}

/// <summary>
/// Mail kinds (bsMailData.type); an order mail carries rewardContent.
/// </summary>
public enum MailType
{
    MAIL_TYPE_ORDER = 1,
}

/// <summary>
/// bsFriendData.xiangType: which list an entry came from (friend, invitation, request).
/// </summary>
public enum xiangyong_type
{
    xiangyong = 1,
    yaoqing = 2,
    qingqiu = 3,
}

/// <summary>
/// Workshop recipe study status (bsForgeRunData.useStudyStatus, the server's "status").
/// </summary>
public enum GUITypeId
{
    study_doing = 1,
    study_done = 2,
}

/// <summary>
/// role_item key of food, the one account resource with no item type id: the id after the last one.
/// </summary>
public enum attrResType
{
    food = (int)bsItemDefine.item_type_id.ii_unionScore + 1,
}
