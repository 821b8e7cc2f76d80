/*
 * Declares the protobuf-net contract Gm, a message with no fields of its own that carries only an
 * extension object, and nests inside it the Param enum of numeric message codes. On the protobuf
 * wire a Param travels as its Value number, and each ProtoEnum Name repeats the C# member
 * spelling. The codes fall into a low block from 1 to 86 and a high block from 105 to 205. Numbers
 * are left unassigned both between and inside these blocks.
 */
namespace BelvoDor {
  
  /// <summary>
  /// Gm declares no ProtoMember fields, so protobuf-net treats every field it reads for a Gm
  /// message as unknown. Because the class implements IExtensible, those fields are kept in the
  /// extension object and can be written back out unchanged. The Serializable attribute lets
  /// runtime serializers that rely on it copy an instance, including the extensionObject field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gm")]
  public class Gm : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts null and is only created on demand by the helper call below; it is private, and
    /// within this class nothing else reads or assigns it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the method is reached only through a cast
    /// to IExtensible and not on Gm itself. Passing the field by ref lets
    /// Extensible.GetExtensionObject store a new extension in it when createIfMissing is true and
    /// none exists yet. When createIfMissing is false and nothing is stored, the field stays null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// Protobuf encodes a Param as a varint of its Value. ReconnectKickoutGmSmd_S therefore travels
    /// as the single byte 0x05, values up to 127 fit in one byte, and from 128 upward two bytes are
    /// needed; 205, for example, becomes 0xCD 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Param")]
    public enum Param {
            
      /// <summary>
      /// Suffix convention used throughout: _C is sent by the client, _S by the server, _CS or _SC
      /// by either side with the same code for request and reply. Codes from 1 to 86 follow this
      /// Evtarel naming; codes from 105 upward use the st...Cmd naming and form a separate block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"StartUpGameRequestGmEvtarel_C", Value=1)]
      StartUpGameRequestGmEvtarel_C = 1,
            
      /// <summary>
      /// In the low block a request and its return sit on consecutive numbers, request first. Codes
      /// 1 and 2 here follow that pattern, as do 3 and 4 below.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"StartUpGameReturnGmEvtarel_S", Value=2)]
      StartUpGameReturnGmEvtarel_S = 2,
            
      /// <summary>
      /// A lookup by name, such as parsing a schema name back to Param, must match this exact
      /// string. The attribute Name and any peer schema therefore have to keep the same spelling as
      /// written here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SurportGameZoneRequestGmEvtarel_C", Value=3)]
      SurportGameZoneRequestGmEvtarel_C = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SurportGameZoneReturnGmEvtarel_S", Value=4)]
      SurportGameZoneReturnGmEvtarel_S = 4,
            
      /// <summary>
      /// This one carries the Smd marker rather than Evtarel, unlike its neighbours, so handlers
      /// matching on the name pattern must not assume every code below 105 is Evtarel.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ReconnectKickoutGmSmd_S", Value=5)]
      ReconnectKickoutGmSmd_S = 5,
            
      /// <summary>
      /// Codes 6 and 7 are the GM user login request and return. Codes 8 to 11 that follow are _CS,
      /// so one number serves both directions and the code alone does not tell a request from its
      /// reply.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestLoginGmUserEvtarel_C", Value=6)]
      RequestLoginGmUserEvtarel_C = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnLoginGmUserEvtarel_S", Value=7)]
      ReturnLoginGmUserEvtarel_S = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SetPasswordGmUserEvtarel_CS", Value=8)]
      SetPasswordGmUserEvtarel_CS = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AddNewGmUserEvtarel_CS", Value=9)]
      AddNewGmUserEvtarel_CS = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestDelGmUserEvtarel_CS", Value=10)]
      RequestDelGmUserEvtarel_CS = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestModifyPriGmUserEvtarel_CS", Value=11)]
      RequestModifyPriGmUserEvtarel_CS = 11,
            
      /// <summary>
      /// No member uses 12 to 17, so the account codes jump from 11 straight to the broadcast codes
      /// at 18. A handler switching on Param finds no case for any of those six numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BroadcastNewGmUserEvtarel_C", Value=18)]
      BroadcastNewGmUserEvtarel_C = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnBroadcastNewGmUserEvtarel_S", Value=19)]
      ReturnBroadcastNewGmUserEvtarel_S = 19,
            
      /// <summary>
      /// Codes 20 and 21 repeat the 18 and 19 pattern for deleting a broadcast: a _C request on the
      /// even number and its _S return on the next odd one.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"BroadcastDeleteGmUserEvtarel_C", Value=20)]
      BroadcastDeleteGmUserEvtarel_C = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnBroadcastDeleteGmUserEvtarel_S", Value=21)]
      ReturnBroadcastDeleteGmUserEvtarel_S = 21,
            
      /// <summary>
      /// Codes 22 and 23 close the broadcast group from 18 to 23, which consists of three request
      /// and return pairs.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestBroadcastListGmUserEvtarel_C", Value=22)]
      RequestBroadcastListGmUserEvtarel_C = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnBroadcastListGmUserEvtarel_S", Value=23)]
      ReturnBroadcastListGmUserEvtarel_S = 23,
            
      /// <summary>
      /// Codes 24 to 29 hold three punish pairs: add at 24 and 25, delete at 26 and 27, and list at
      /// 28 and 29. Each pair is a _C request followed by a _S return.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"PunishUserGmUserEvtarel_C", Value=24)]
      PunishUserGmUserEvtarel_C = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnPunishUserGmUserEvtarel_S", Value=25)]
      ReturnPunishUserGmUserEvtarel_S = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DeletePunishUserGmUserEvtarel_C", Value=26)]
      DeletePunishUserGmUserEvtarel_C = 26,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnDeletePunishUserGmUserEvtarel_S", Value=27)]
      ReturnDeletePunishUserGmUserEvtarel_S = 27,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestPunishListGmUserEvtarel_C", Value=28)]
      RequestPunishListGmUserEvtarel_C = 28,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnPunishListGmUserEvtarel_S", Value=29)]
      ReturnPunishListGmUserEvtarel_S = 29,
            
      /// <summary>
      /// Code 30 is a single _CS code with no separate return number. Numbers 31 to 34 after it are
      /// unassigned, so the next member is 35.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestItemTypeInfoGmUserEvtarel_CS", Value=30)]
      RequestItemTypeInfoGmUserEvtarel_CS = 30,
            
      /// <summary>
      /// Codes 35 to 38 are two request and return pairs for reading and then modifying user info,
      /// in that order.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUserInfoGmUserEvtarel_C", Value=35)]
      RequestUserInfoGmUserEvtarel_C = 35,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnUserInfoGmUserEvtarel_S", Value=36)]
      ReturnUserInfoGmUserEvtarel_S = 36,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestModifyUserInfoGmUserEvtarel_C", Value=37)]
      RequestModifyUserInfoGmUserEvtarel_C = 37,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnModifyUserInfoGmUserEvtarel_S", Value=38)]
      ReturnModifyUserInfoGmUserEvtarel_S = 38,
            
      /// <summary>
      /// Code 39 is _CS and has no partner. No member uses 40, so a value of 40 matches nothing and
      /// the next code is 41.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUserPackageGmUserEvtarel_CS", Value=39)]
      RequestUserPackageGmUserEvtarel_CS = 39,
            
      /// <summary>
      /// Codes 41 and 42 are a request and return pair for user records, laid out on consecutive
      /// numbers like the earlier pairs.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUserRecordGmUserEvtarel_C", Value=41)]
      RequestUserRecordGmUserEvtarel_C = 41,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnUserRecordGmUserEvtarel_S", Value=42)]
      ReturnUserRecordGmUserEvtarel_S = 42,
            
      /// <summary>
      /// Code 43 carries the _SC suffix rather than _CS. Going by the convention above, either side
      /// may send it, and the same number is used for the reply.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestExecGmCommandGmEvtarel_SC", Value=43)]
      RequestExecGmCommandGmEvtarel_SC = 43,
            
      /// <summary>
      /// Code 44 is a _S request with no return code beside it; the next number, 45, begins an
      /// unrelated pair.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestGameZoneErrorGmEvtarel_S", Value=44)]
      RequestGameZoneErrorGmEvtarel_S = 44,
            
      /// <summary>
      /// Codes 45 and 46 reverse the usual direction: the request is the _S code and the return is
      /// the _C code. Routing that assumes requests always come from the client would send these
      /// two the wrong way.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestExecScriptGmEvtarel_S", Value=45)]
      RequestExecScriptGmEvtarel_S = 45,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnExecScriptGmEvtarel_C", Value=46)]
      ReturnExecScriptGmEvtarel_C = 46,
            
      /// <summary>
      /// Codes 47 and 48 share the push-message user list topic but differ in prefix and suffix.
      /// Code 47 is _CS, while 48 is _C only and has no paired return number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"GmRequestPushMessageUserListGmUserEvtarel_CS", Value=47)]
      GmRequestPushMessageUserListGmUserEvtarel_CS = 47,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GameRequestPushMessageUserListGmUserEvtarel_C", Value=48)]
      GameRequestPushMessageUserListGmUserEvtarel_C = 48,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUserItemsHistoryListGmUserEvtarel_CS", Value=49)]
      RequestUserItemsHistoryListGmUserEvtarel_CS = 49,
            
      /// <summary>
      /// Codes 50 to 52 are each _CS, so every one of them uses its own number for both the request
      /// and the reply.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestHotRestartGmUserEvtarel_CS", Value=50)]
      RequestHotRestartGmUserEvtarel_CS = 50,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequesetScriptUpdateGmUserEvtarel_CS", Value=51)]
      RequesetScriptUpdateGmUserEvtarel_CS = 51,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequesetRefreshGatewaylistGmUserEvtarel_CS", Value=52)]
      RequesetRefreshGatewaylistGmUserEvtarel_CS = 52,
            
      /// <summary>
      /// No member uses 53 or 54. Codes 55 and 56 are then a request and return pair for generating
      /// codes.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestGenerateCodeGmUserEvtarel_C", Value=55)]
      RequestGenerateCodeGmUserEvtarel_C = 55,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnGenerateCodeGmUserEvtarel_S", Value=56)]
      ReturnGenerateCodeGmUserEvtarel_S = 56,
            
      /// <summary>
      /// Codes 57 and 58 form a request and return pair. Their member names are not spelled alike,
      /// so matching a request to its return by name fails where matching by number succeeds.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestOpeartorCodeGmUserEvtarel_C", Value=57)]
      RequestOpeartorCodeGmUserEvtarel_C = 57,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ReturnOpreatorCodeGmUserEvtarel_S", Value=58)]
      ReturnOpreatorCodeGmUserEvtarel_S = 58,
            
      /// <summary>
      /// From 59 to 67, every code except 63 is _CS. Code 63 is a _C request, and no matching _S
      /// return number is listed.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"GameOrderListGmUserEvtarel_CS", Value=59)]
      GameOrderListGmUserEvtarel_CS = 59,
            
      [global::ProtoBuf.ProtoEnum(Name=@"QueryPackageCodeGmUserEvtarel_CS", Value=60)]
      QueryPackageCodeGmUserEvtarel_CS = 60,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestUsePackageCodeGmUserEvtarel_CS", Value=61)]
      RequestUsePackageCodeGmUserEvtarel_CS = 61,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FeedbackGmUserEvtarel_CS", Value=62)]
      FeedbackGmUserEvtarel_CS = 62,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestFeedbackListGmUserEvtarel_C", Value=63)]
      RequestFeedbackListGmUserEvtarel_C = 63,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestPointReportGmUserEvtarel_CS", Value=64)]
      RequestPointReportGmUserEvtarel_CS = 64,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestPointDetailGmUserEvtarel_CS", Value=65)]
      RequestPointDetailGmUserEvtarel_CS = 65,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestBettingDetailGmUserEvtarel_CS", Value=66)]
      RequestBettingDetailGmUserEvtarel_CS = 66,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestStockInfoGmUserEvtarel_CS", Value=67)]
      RequestStockInfoGmUserEvtarel_CS = 67,
            
      /// <summary>
      /// No member uses 68, so the _CS run continues from 67 to 69.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestRedPacketsGmUserEvtarel_CS", Value=69)]
      RequestRedPacketsGmUserEvtarel_CS = 69,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestedSubgameListGmUserEvtarel_CS", Value=70)]
      RequestedSubgameListGmUserEvtarel_CS = 70,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestOnlineUserInfoGmUserEvtarel_CS", Value=71)]
      RequestOnlineUserInfoGmUserEvtarel_CS = 71,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestWinningListGmUserEvtarel_CS", Value=72)]
      RequestWinningListGmUserEvtarel_CS = 72,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestDealFeedbackGmUserEvtarel_CS", Value=73)]
      RequestDealFeedbackGmUserEvtarel_CS = 73,
            
      /// <summary>
      /// Codes 74 to 77 are add, modify, delete and request operations on the black and white list,
      /// in that order, and all four are _CS.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"AddBlackWhitelistGmUserEvtarel_CS", Value=74)]
      AddBlackWhitelistGmUserEvtarel_CS = 74,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ModBlackWhitelistGmUserEvtarel_CS", Value=75)]
      ModBlackWhitelistGmUserEvtarel_CS = 75,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DelBlackWhitelistGmUserEvtarel_CS", Value=76)]
      DelBlackWhitelistGmUserEvtarel_CS = 76,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestBlackWhitelistGmUserEvtarel_CS", Value=77)]
      RequestBlackWhitelistGmUserEvtarel_CS = 77,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestSendMailGmUserEvtarel_CS", Value=78)]
      RequestSendMailGmUserEvtarel_CS = 78,
            
      /// <summary>
      /// Codes 79 to 86 are eight consecutive _CS record queries. Code 86 is the highest value in
      /// the low block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RequestLoginRecordGmUserEvtarel_CS", Value=79)]
      RequestLoginRecordGmUserEvtarel_CS = 79,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestConsumeRecordGmUserEvtarel_CS", Value=80)]
      RequestConsumeRecordGmUserEvtarel_CS = 80,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestActionRecordGmUserEvtarel_CS", Value=81)]
      RequestActionRecordGmUserEvtarel_CS = 81,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestStrengthenRecordGmUserEvtarel_CS", Value=82)]
      RequestStrengthenRecordGmUserEvtarel_CS = 82,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestMailRecordGmUserEvtarel_CS", Value=83)]
      RequestMailRecordGmUserEvtarel_CS = 83,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestRankRecordGmUserEvtarel_CS", Value=84)]
      RequestRankRecordGmUserEvtarel_CS = 84,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestBossRecordGmUserEvtarel_CS", Value=85)]
      RequestBossRecordGmUserEvtarel_CS = 85,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RequestRenameRecordGmUserEvtarel_CS", Value=86)]
      RequestRenameRecordGmUserEvtarel_CS = 86,
            
      /// <summary>
      /// Numbers 87 to 104 are unassigned, and the st block starts at 105. Members from here on
      /// carry no _C, _S or _CS suffix, so direction cannot be read from the name.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestLoginGmUserCmd", Value=105)]
      stRequestLoginGmUserCmd = 105,
            
      /// <summary>
      /// Codes 105 and 106 share their login topic with 6 and 7 in the low block, but they are
      /// distinct numbers. A message decoded as 105 never equals 6, so each block needs its own
      /// handling.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnLoginGmUserCmd", Value=106)]
      stReturnLoginGmUserCmd = 106,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stConfigGmUserCmd", Value=107)]
      stConfigGmUserCmd = 107,
            
      /// <summary>
      /// Code 108 sets a password and 109 returns it. Together with the add-new pair at 110 and
      /// 111, these continue the high block's habit of a request followed directly by its return.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stSetPasswordGmUserCmd", Value=108)]
      stSetPasswordGmUserCmd = 108,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnPasswordGmUserCmd", Value=109)]
      stReturnPasswordGmUserCmd = 109,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stAddNewGmUserCmd", Value=110)]
      stAddNewGmUserCmd = 110,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnAddNewGmUserCmd", Value=111)]
      stReturnAddNewGmUserCmd = 111,
            
      /// <summary>
      /// Codes 112 and 113 form a query and return pair for the GM user list.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stQueryListGmUserCmd", Value=112)]
      stQueryListGmUserCmd = 112,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnListGmUserCmd", Value=113)]
      stReturnListGmUserCmd = 113,
            
      /// <summary>
      /// Code 114 requests the zone config, and both 115 and 116 are named as returns. Going by the
      /// names, one request may be answered with more than one code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestZoneConfigGmUserCmd", Value=114)]
      stRequestZoneConfigGmUserCmd = 114,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnZoneDicCountryGmUserCmd", Value=115)]
      stReturnZoneDicCountryGmUserCmd = 115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnZoneDicMapGmUserCmd", Value=116)]
      stReturnZoneDicMapGmUserCmd = 116,
            
      /// <summary>
      /// Codes 117 and 118 are two forwarding variants, distinguished in their names as to all and
      /// to only, on adjacent numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stForwardToAllGmUserCmd", Value=117)]
      stForwardToAllGmUserCmd = 117,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stForwardToOnlyGmUserCmd", Value=118)]
      stForwardToOnlyGmUserCmd = 118,
            
      /// <summary>
      /// Codes 119 to 121 are broadcast operations in the high block. A separate broadcast code,
      /// 156, appears much later, and 142 is the zone-deletion broadcast.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastNewGmUserCmd", Value=119)]
      stBroadcastNewGmUserCmd = 119,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastDeleteGmUserCmd", Value=120)]
      stBroadcastDeleteGmUserCmd = 120,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastRequestGmUserCmd", Value=121)]
      stBroadcastRequestGmUserCmd = 121,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestTimeGmUserCmd", Value=122)]
      stRequestTimeGmUserCmd = 122,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnTimeGmUserCmd", Value=123)]
      stReturnTimeGmUserCmd = 123,
            
      /// <summary>
      /// The server shutdown code 124 is not adjacent to its related codes: startup is 131, the
      /// notify and cancel shutdown codes are 132 and 133, and 137 is a further shutdown request.
      /// Any range check on shutdown codes has to list these numbers one by one.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stServerShutdownGmUserCmd", Value=124)]
      stServerShutdownGmUserCmd = 124,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestZoneDicGmUserCmd", Value=125)]
      stRequestZoneDicGmUserCmd = 125,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnZoneDicGmUserCmd", Value=126)]
      stReturnZoneDicGmUserCmd = 126,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stAddChatConfigGmUserCmd", Value=127)]
      stAddChatConfigGmUserCmd = 127,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stCancelChatConfigGmUserCmd", Value=128)]
      stCancelChatConfigGmUserCmd = 128,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestChatTypesGmUserCmd", Value=129)]
      stRequestChatTypesGmUserCmd = 129,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnChatTypesGmUserCmd", Value=130)]
      stReturnChatTypesGmUserCmd = 130,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stServerStartupGmUserCmd", Value=131)]
      stServerStartupGmUserCmd = 131,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stNotifyShutdownGmUserCmd", Value=132)]
      stNotifyShutdownGmUserCmd = 132,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stCancelShutdownGmUserCmd", Value=133)]
      stCancelShutdownGmUserCmd = 133,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stGmServerMessageGmUserCmd", Value=134)]
      stGmServerMessageGmUserCmd = 134,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestDelGmUserGmUserCmd", Value=135)]
      stRequestDelGmUserGmUserCmd = 135,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestResetGmUserPasswordGmUserCmd", Value=136)]
      stRequestResetGmUserPasswordGmUserCmd = 136,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stQequestShutDownGmUserCmd", Value=137)]
      stQequestShutDownGmUserCmd = 137,
            
      /// <summary>
      /// Codes 138 to 141 cover account forbidding: request, query, returned list and lifting the
      /// forbid, in that order.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestForbidAccountGmUserCmd", Value=138)]
      stRequestForbidAccountGmUserCmd = 138,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stQueryForbidAccountGmUserCmd", Value=139)]
      stQueryForbidAccountGmUserCmd = 139,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnForbidAccountListGmUserCmd", Value=140)]
      stReturnForbidAccountListGmUserCmd = 140,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestUnForbidAccountGmUserCmd", Value=141)]
      stRequestUnForbidAccountGmUserCmd = 141,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastDeleteZoneGmUserCmd", Value=142)]
      stBroadcastDeleteZoneGmUserCmd = 142,
            
      /// <summary>
      /// Codes 143 and 144 form a request and return pair. Codes 147 to 149 that follow handle name
      /// existence checks and forced insert or modify.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestNameAccountGmUserCmd", Value=143)]
      stRequestNameAccountGmUserCmd = 143,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnNameAccountGmUserCmd", Value=144)]
      stReturnNameAccountGmUserCmd = 144,
            
      /// <summary>
      /// Codes 145 and 146 are a request and return pair for the database connection config.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestDBConnectionConfigGmUserCmd", Value=145)]
      stRequestDBConnectionConfigGmUserCmd = 145,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnDBConnectionConfigGmUserCmd", Value=146)]
      stReturnDBConnectionConfigGmUserCmd = 146,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stQueryNameExistGmUserCmd", Value=147)]
      stQueryNameExistGmUserCmd = 147,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stForceInsertNameGmUserCmd", Value=148)]
      stForceInsertNameGmUserCmd = 148,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stForceModifyNameGmUserCmd", Value=149)]
      stForceModifyNameGmUserCmd = 149,
            
      /// <summary>
      /// Codes 150 and 151 form a check-online request and its return. Code 152 is a single punish
      /// code that has no return code of its own.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stCheckOnlineGmUserCmd", Value=150)]
      stCheckOnlineGmUserCmd = 150,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnCheckOnlineGmUserCmd", Value=151)]
      stReturnCheckOnlineGmUserCmd = 151,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stPunishUserGmUserCmd", Value=152)]
      stPunishUserGmUserCmd = 152,
            
      /// <summary>
      /// Codes 153 to 155 are named request, return and end for user position, a three-code
      /// sequence rather than a pair.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestUserPosUserGmUserCmd", Value=153)]
      stRequestUserPosUserGmUserCmd = 153,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnUserPosUserGmUserCmd", Value=154)]
      stReturnUserPosUserGmUserCmd = 154,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stEndUserPosUserGmUserCmd", Value=155)]
      stEndUserPosUserGmUserCmd = 155,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastReallySendGmUserCmd", Value=156)]
      stBroadcastReallySendGmUserCmd = 156,
            
      /// <summary>
      /// Codes 157 to 159 are named query, return data and return end. Going by the names, one
      /// query can be followed by data messages and then a closing end code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stDBQueryGmUserCmd", Value=157)]
      stDBQueryGmUserCmd = 157,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDBReturnDataGmUserCmd", Value=158)]
      stDBReturnDataGmUserCmd = 158,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDBReturnEndGmUserCmd", Value=159)]
      stDBReturnEndGmUserCmd = 159,
            
      /// <summary>
      /// Codes 160 and 161 are two full log-data codes, for forbidden accounts and for game GM
      /// command logs.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stFullForbidAccountLogDataGmUserCmd", Value=160)]
      stFullForbidAccountLogDataGmUserCmd = 160,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stFullGameGmCmdLogDataGmUserCmd", Value=161)]
      stFullGameGmCmdLogDataGmUserCmd = 161,
            
      /// <summary>
      /// The question codes occupy 162 to 177. A second run from 189 to 197 and the single code 204
      /// handle questions further along, so question handling is spread across non-adjacent
      /// numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestAddQuestionGmUserCmd", Value=162)]
      stRequestAddQuestionGmUserCmd = 162,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnQuestionGmUserCmd", Value=163)]
      stReturnQuestionGmUserCmd = 163,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stSequenceQuestionGmUserCmd", Value=164)]
      stSequenceQuestionGmUserCmd = 164,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDeleteQuestionGmUserCmd", Value=165)]
      stDeleteQuestionGmUserCmd = 165,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestQuestionGmUserCmd", Value=166)]
      stRequestQuestionGmUserCmd = 166,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestSeqQuestionGmUserCmd", Value=167)]
      stRequestSeqQuestionGmUserCmd = 167,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnNoneQuestionGmUserCmd", Value=168)]
      stReturnNoneQuestionGmUserCmd = 168,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stUserCmdForwardGmUserCmd", Value=169)]
      stUserCmdForwardGmUserCmd = 169,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stProcessQuestionGmUserCmd", Value=170)]
      stProcessQuestionGmUserCmd = 170,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stGMToolBeginQuestionGmUserCmd", Value=171)]
      stGMToolBeginQuestionGmUserCmd = 171,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stGMToolEndQuestionGmUserCmd", Value=172)]
      stGMToolEndQuestionGmUserCmd = 172,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDisableGMChatInputGmUserCmd", Value=173)]
      stDisableGMChatInputGmUserCmd = 173,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stQuestionOverGmUserCmd", Value=174)]
      stQuestionOverGmUserCmd = 174,
            
      /// <summary>
      /// Codes 175 to 177 are query, return and reset for the question limit.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stQueryQuestionLimitGmUserCmd", Value=175)]
      stQueryQuestionLimitGmUserCmd = 175,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnQuestionLimitGmUserCmd", Value=176)]
      stReturnQuestionLimitGmUserCmd = 176,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stResetQuestionLimitGmUserCmd", Value=177)]
      stResetQuestionLimitGmUserCmd = 177,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stBroadcastToWorldGmUserCmd", Value=178)]
      stBroadcastToWorldGmUserCmd = 178,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stSetActivityNoteGmUserCmd", Value=179)]
      stSetActivityNoteGmUserCmd = 179,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestRefreshUserQuestionGmUserCmd", Value=180)]
      stRequestRefreshUserQuestionGmUserCmd = 180,
            
      /// <summary>
      /// Code 181 sets user gold and 182 sets privileges. Each is a single code with no return
      /// number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestSetUserGoldInGmUserCmd", Value=181)]
      stRequestSetUserGoldInGmUserCmd = 181,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stSetPrivilegesGmUserCmd", Value=182)]
      stSetPrivilegesGmUserCmd = 182,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestSaveChatGmUserCmd", Value=183)]
      stRequestSaveChatGmUserCmd = 183,
            
      /// <summary>
      /// Codes 184 to 187 cover client message boxes, chat messages and the message config request
      /// and return. Code 205 at the end of the enum is a separate newer message-box code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stGameClientMessageBoxGmUserCmd", Value=184)]
      stGameClientMessageBoxGmUserCmd = 184,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stGameClientChatMessageGMUserCmd", Value=185)]
      stGameClientChatMessageGMUserCmd = 185,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestGameClientMessageConfigGmUserCmd", Value=186)]
      stRequestGameClientMessageConfigGmUserCmd = 186,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnGameClientMessageConfigGmUserCmd", Value=187)]
      stReturnGameClientMessageConfigGmUserCmd = 187,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stPlayerSatisfactionGmUserCmd", Value=188)]
      stPlayerSatisfactionGmUserCmd = 188,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestMyQuestionGmUserCmd", Value=189)]
      stRequestMyQuestionGmUserCmd = 189,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestQuestionSubmitableGmUserCmd", Value=190)]
      stRequestQuestionSubmitableGmUserCmd = 190,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stVerifyOnlineQaGmUserCmd", Value=191)]
      stVerifyOnlineQaGmUserCmd = 191,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestPreProcessQuestionGmUserCmd", Value=192)]
      stRequestPreProcessQuestionGmUserCmd = 192,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnPreProcessQuestionGmUserCmd", Value=193)]
      stReturnPreProcessQuestionGmUserCmd = 193,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnNowPreProcessQusetGmUserCmd", Value=194)]
      stReturnNowPreProcessQusetGmUserCmd = 194,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDeleteProcessedQuestionGmUserCmd", Value=195)]
      stDeleteProcessedQuestionGmUserCmd = 195,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestOneQuestionGmUserCmd", Value=196)]
      stRequestOneQuestionGmUserCmd = 196,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnOneQuestionGmUserCmd", Value=197)]
      stReturnOneQuestionGmUserCmd = 197,
            
      /// <summary>
      /// Codes 198 and 199 are a request and return pair for resetting GM work state.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestResetGmWorkStateGmUserCmd", Value=198)]
      stRequestResetGmWorkStateGmUserCmd = 198,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stReturnResetGmWorkStateGmUserCmd", Value=199)]
      stReturnResetGmWorkStateGmUserCmd = 199,
            
      /// <summary>
      /// Codes 200 and 201 drop the Gm part of the usual GmUserCmd ending. Code 201 is the to-scene
      /// variant of the command code at 200.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stGmCommandUserCmd", Value=200)]
      stGmCommandUserCmd = 200,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stGmCommandToSceneUserCmd", Value=201)]
      stGmCommandToSceneUserCmd = 201,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stForceChangeSexGmUserCmd", Value=202)]
      stForceChangeSexGmUserCmd = 202,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stRequestMobileInfoGmUserCmd", Value=203)]
      stRequestMobileInfoGmUserCmd = 203,
            
      [global::ProtoBuf.ProtoEnum(Name=@"stDeleteQuestionByGmUserCmd", Value=204)]
      stDeleteQuestionByGmUserCmd = 204,
            
      /// <summary>
      /// Code 205 is the highest value and the last member, and it has no trailing comma. A member
      /// added after it needs a comma here, plus a new Value that no other member uses.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"stNewGameClientMessageBoxGmUserCmd", Value=205)]
      stNewGameClientMessageBoxGmUserCmd = 205
    }
  
}
}
#pragma warning restore 1591, 0612, 3021
