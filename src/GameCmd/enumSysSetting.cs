/*
 * Setting identifiers mapped by protobuf-net, numbered in consecutive runs: USER_SETTING_CHAT_
 * names at 1 to 12, FUNC_, SAFE_, SAFE_PWD_, ORDERLIST_ and HISTORY_ names at 14 to 48, and
 * SAFE_TIME_ names at 50 to 60, with 13 and 49 left unnamed. The values are consecutive indexes,
 * not bits, so ORing them is meaningless: USER_SETTING_CHAT_NINE|USER_SETTING_CHAT_TEAM is 3,
 * which is USER_SETTING_CHAT_MAP.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"enumSysSetting")]
  public enum enumSysSetting
  {

    /// <summary>
    /// Numbering starts at 1, so default(enumSysSetting), which is 0, matches no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_NINE", Value=1)]
    USER_SETTING_CHAT_NINE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_TEAM", Value=2)]
    USER_SETTING_CHAT_TEAM = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_MAP", Value=3)]
    USER_SETTING_CHAT_MAP = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_FRIEND", Value=4)]
    USER_SETTING_CHAT_FRIEND = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_CORPS", Value=5)]
    USER_SETTING_CHAT_CORPS = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_ARMY", Value=6)]
    USER_SETTING_CHAT_ARMY = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_COUNTRY", Value=7)]
    USER_SETTING_CHAT_COUNTRY = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_WORLD", Value=8)]
    USER_SETTING_CHAT_WORLD = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_UNION", Value=9)]
    USER_SETTING_CHAT_UNION = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_CITY_CHANGEZONE", Value=10)]
    USER_SETTING_CHAT_CITY_CHANGEZONE = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_PROVINCE_CHANGEZONE", Value=11)]
    USER_SETTING_CHAT_PROVINCE_CHANGEZONE = 11,
    /// <summary>
    /// 12 closes the CHAT run, so the test 1 &lt;= s &amp;&amp; s &lt;= 12 picks out exactly the
    /// USER_SETTING_CHAT_ names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHAT_SILENT", Value=12)]
    USER_SETTING_CHAT_SILENT = 12,
    /// <summary>
    /// 13 is skipped, so this run starts at 14 and a setting value of 13 has no name;
    /// Enum.IsDefined reports false for it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_INVITEBREED", Value=14)]
    USER_SETTING_FUNC_INVITEBREED = 14,
    /// <summary>
    /// 15, 16 and 20 carry no FUNC_ prefix although they lie between FUNC_ values, so grouping by
    /// name and grouping by number range give different sets.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_GOLDCHILD_SHENQING", Value=15)]
    USER_SETTING_GOLDCHILD_SHENQING = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_ZUDUI_SHENQING", Value=16)]
    USER_SETTING_ZUDUI_SHENQING = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_SOCIALACTION", Value=17)]
    USER_SETTING_FUNC_SOCIALACTION = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_INVITECOMPOSE", Value=18)]
    USER_SETTING_FUNC_INVITECOMPOSE = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_WING", Value=19)]
    USER_SETTING_FUNC_WING = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_HORSE_SUITE", Value=20)]
    USER_SETTING_HORSE_SUITE = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_TRADE", Value=21)]
    USER_SETTING_FUNC_TRADE = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_FRIEND", Value=22)]
    USER_SETTING_FUNC_FRIEND = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_TEAM", Value=23)]
    USER_SETTING_FUNC_TEAM = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_CORPS", Value=24)]
    USER_SETTING_FUNC_CORPS = 24,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_ARMY", Value=25)]
    USER_SETTING_FUNC_ARMY = 25,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_CHATGROUP", Value=26)]
    USER_SETTING_FUNC_CHATGROUP = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_SUITE", Value=27)]
    USER_SETTING_FUNC_SUITE = 27,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_FIGHT", Value=28)]
    USER_SETTING_FUNC_FIGHT = 28,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_FUNC_HEAD", Value=29)]
    USER_SETTING_FUNC_HEAD = 29,
    /// <summary>
    /// 30 stands alone between the FUNC_ run ending at 29 and the SAFE_ names starting at 31.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_CHANGE_PROVINCE", Value=30)]
    USER_SETTING_CHANGE_PROVINCE = 30,
    /// <summary>
    /// SAFE_CITY and SAFE_SETED at 31 and 32 lead straight into the SAFE_PWD_ run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_CITY", Value=31)]
    USER_SETTING_SAFE_CITY = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_SETED", Value=32)]
    USER_SETTING_SAFE_SETED = 32,
    /// <summary>
    /// SAFE_PWD_ values run 33 to 42 with no gap, ten names in all.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_ROLE", Value=33)]
    USER_SETTING_SAFE_PWD_ROLE = 33,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_GOLD_MONEY", Value=34)]
    USER_SETTING_SAFE_PWD_GOLD_MONEY = 34,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_EQUIP_MAKE", Value=35)]
    USER_SETTING_SAFE_PWD_EQUIP_MAKE = 35,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_ITEM_DELETE", Value=36)]
    USER_SETTING_SAFE_PWD_ITEM_DELETE = 36,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_STORE", Value=37)]
    USER_SETTING_SAFE_PWD_STORE = 37,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_STOCK", Value=38)]
    USER_SETTING_SAFE_PWD_STOCK = 38,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_POINT", Value=39)]
    USER_SETTING_SAFE_PWD_POINT = 39,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_TRADE", Value=40)]
    USER_SETTING_SAFE_PWD_TRADE = 40,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_PET", Value=41)]
    USER_SETTING_SAFE_PWD_PET = 41,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_PWD_CORPS_STROE", Value=42)]
    USER_SETTING_SAFE_PWD_CORPS_STROE = 42,
    /// <summary>
    /// 43 to 48 mix ORDERLIST_ and HISTORY_ names: ORDERLIST_MONEY at 43, four HISTORY_ values at
    /// 44 to 47, and ORDERLIST_GOLD_WEEK at 48.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_ORDERLIST_MONEY", Value=43)]
    USER_SETTING_ORDERLIST_MONEY = 43,
    /// <summary>
    /// The HISTORY_ values follow the MoneyType order MONEY_TICKET, MONEY, GOLD_TICKET, GOLD, but
    /// at 44 to 47 rather than MoneyType's 1, 2, 4 and 8, so a value of one type cannot simply be
    /// cast to the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_HISTORY_MONEY_TICKET", Value=44)]
    USER_SETTING_HISTORY_MONEY_TICKET = 44,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_HISTORY_MONEY", Value=45)]
    USER_SETTING_HISTORY_MONEY = 45,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_HISTORY_GOLD_TICKET", Value=46)]
    USER_SETTING_HISTORY_GOLD_TICKET = 46,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_HISTORY_GOLD", Value=47)]
    USER_SETTING_HISTORY_GOLD = 47,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_ORDERLIST_GOLD_WEEK", Value=48)]
    USER_SETTING_ORDERLIST_GOLD_WEEK = 48,
    /// <summary>
    /// 49 is skipped, so the SAFE_TIME_ run starts at 50 and a value of 49 has no name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_AUCTION", Value=50)]
    USER_SETTING_SAFE_TIME_AUCTION = 50,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_BUY", Value=51)]
    USER_SETTING_SAFE_TIME_BUY = 51,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_MAIL_SEND", Value=52)]
    USER_SETTING_SAFE_TIME_MAIL_SEND = 52,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_MAIL_RECIVE", Value=53)]
    USER_SETTING_SAFE_TIME_MAIL_RECIVE = 53,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_TRADE", Value=54)]
    USER_SETTING_SAFE_TIME_TRADE = 54,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_STALL", Value=55)]
    USER_SETTING_SAFE_TIME_STALL = 55,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_CORPS_STORE", Value=56)]
    USER_SETTING_SAFE_TIME_CORPS_STORE = 56,
    /// <summary>
    /// SAFE_TIME_ names reuse several SAFE_PWD_ endings at different numbers, e.g. ITEM_DELETE is
    /// 36 under SAFE_PWD_ and 57 under SAFE_TIME_, and GOLD_MONEY is 34 and 60.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_ITEM_DELETE", Value=57)]
    USER_SETTING_SAFE_TIME_ITEM_DELETE = 57,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_EQUIP_MAKE", Value=58)]
    USER_SETTING_SAFE_TIME_EQUIP_MAKE = 58,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_STOCK", Value=59)]
    USER_SETTING_SAFE_TIME_STOCK = 59,
    /// <summary>
    /// 60 is the highest value; with 13 and 49 unnamed, the numbers 1 to 60 hold 58 names, and an
    /// array indexed by setting needs 61 slots with 0, 13 and 49 unused.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USER_SETTING_SAFE_TIME_GOLD_MONEY", Value=60)]
    USER_SETTING_SAFE_TIME_GOLD_MONEY = 60
  }

}
