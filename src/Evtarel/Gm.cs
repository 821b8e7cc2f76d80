/*
 * Integer codes for GM messages, gathered in one enum. Every value is written out, so adding,
 * removing or reordering members leaves the other numbers unchanged. A reused number would make
 * two names equal, and Enum.ToString could then return either name. Many members share a name with
 * a class in this namespace, such as GameOrderListGmUserEvtarel_CS = 59, which ties a code to a
 * payload type by name only. Casting an int that has no member, such as 12, gives an unnamed value
 * rather than an error.
 */
namespace Evtarel {
    public class Gm {
        /// <summary>
        /// The underlying type is int. Values run from 1 to 205 and skip 12 to 17, 31 to 34, 40, 53
        /// and 54, 68, and 87 to 104.
        /// </summary>
        public enum Param {
            /// <summary>
            /// Request and Return pairs take consecutive numbers, request first: 1 and 2 here, 3
            /// and 4 below.
            /// </summary>
            StartUpGameRequestGmEvtarel_C = 1,
            StartUpGameReturnGmEvtarel_S = 2,

            SurportGameZoneRequestGmEvtarel_C = 3,
            SurportGameZoneReturnGmEvtarel_S = 4,
            /// <summary>
            /// 5 has no partner and ends in GmSmd_S rather than GmEvtarel_S.
            /// </summary>
            ReconnectKickoutGmSmd_S = 5,

            /// <summary>
            /// 6 and 7 form a pair. 8 to 11 end in _CS and take one number each.
            /// </summary>
            RequestLoginGmUserEvtarel_C = 6,
            ReturnLoginGmUserEvtarel_S = 7,
            SetPasswordGmUserEvtarel_CS = 8,
            AddNewGmUserEvtarel_CS = 9,
            RequestDelGmUserEvtarel_CS = 10,
            RequestModifyPriGmUserEvtarel_CS = 11,

            /// <summary>
            /// Three pairs from 18 to 23. Each even number starts a pair and the next odd number
            /// completes it.
            /// </summary>
            BroadcastNewGmUserEvtarel_C = 18,
            ReturnBroadcastNewGmUserEvtarel_S = 19,
            BroadcastDeleteGmUserEvtarel_C = 20,
            ReturnBroadcastDeleteGmUserEvtarel_S = 21,
            RequestBroadcastListGmUserEvtarel_C = 22,
            ReturnBroadcastListGmUserEvtarel_S = 23,

            /// <summary>
            /// The same pattern runs from 24 to 29, an even _C member followed by an odd _S member.
            /// </summary>
            PunishUserGmUserEvtarel_C = 24,
            ReturnPunishUserGmUserEvtarel_S = 25,
            DeletePunishUserGmUserEvtarel_C = 26,
            ReturnDeletePunishUserGmUserEvtarel_S = 27,
            RequestPunishListGmUserEvtarel_C = 28,
            ReturnPunishListGmUserEvtarel_S = 29,

            /// <summary>
            /// A lone _CS member. The next value is 35, which leaves 31 to 34 without a name.
            /// </summary>
            RequestItemTypeInfoGmUserEvtarel_CS = 30,

            /// <summary>
            /// 35 to 38 form two pairs. 39 stands alone, and 41 and 42 pair again, so 40 has no
            /// member.
            /// </summary>
            RequestUserInfoGmUserEvtarel_C = 35,
            ReturnUserInfoGmUserEvtarel_S = 36,
            RequestModifyUserInfoGmUserEvtarel_C = 37,
            ReturnModifyUserInfoGmUserEvtarel_S = 38,
            RequestUserPackageGmUserEvtarel_CS = 39,
            RequestUserRecordGmUserEvtarel_C = 41,
            ReturnUserRecordGmUserEvtarel_S = 42,
            /// <summary>
            /// 43 ends in _SC and 44 in _S. Their classes carry a msg string and a retcode with
            /// retdesc respectively.
            /// </summary>
            RequestExecGmCommandGmEvtarel_SC = 43,
            RequestGameZoneErrorGmEvtarel_S = 44,

            /// <summary>
            /// In this pair the Request member ends in _S and the Return member in _C, the reverse
            /// of pairs such as 6 and 7.
            /// </summary>
            RequestExecScriptGmEvtarel_S = 45,
            ReturnExecScriptGmEvtarel_C = 46,
            /// <summary>
            /// 47 and 48 both carry PushUserList rows. The class for 47 also holds a charids list
            /// and a script string.
            /// </summary>
            GmRequestPushMessageUserListGmUserEvtarel_CS = 47,
            GameRequestPushMessageUserListGmUserEvtarel_C = 48,
            /// <summary>
            /// The class for 49 holds UserItemsHistory rows whose balance and diff are signed.
            /// </summary>
            RequestUserItemsHistoryListGmUserEvtarel_CS = 49,

            /// <summary>
            /// The classes for 50, 51 and 52 have identical fields: gameid, zoneid, gmid and a uint
            /// ret.
            /// </summary>
            RequestHotRestartGmUserEvtarel_CS = 50,
            RequesetScriptUpdateGmUserEvtarel_CS = 51,
            RequesetRefreshGatewaylistGmUserEvtarel_CS = 52,

            /// <summary>
            /// After a jump from 52 to 55, two pairs follow: 55 with 56 for code generation, and 57
            /// with 58, whose Return class holds a CodeInfo.
            /// </summary>
            RequestGenerateCodeGmUserEvtarel_C = 55,
            ReturnGenerateCodeGmUserEvtarel_S = 56,
            RequestOpeartorCodeGmUserEvtarel_C = 57,
            ReturnOpreatorCodeGmUserEvtarel_S = 58,
            /// <summary>
            /// 59 to 61 are single _CS codes. The classes for 60 and 61 match except that flag in
            /// one is typemutex in the other.
            /// </summary>
            GameOrderListGmUserEvtarel_CS = 59,
            QueryPackageCodeGmUserEvtarel_CS = 60,
            RequestUsePackageCodeGmUserEvtarel_CS = 61,

            /// <summary>
            /// 62 carries a page of protobuf-tagged FeedbackData, 63 holds filter and paging fields
            /// for a list, and 64 pages PointReportData.
            /// </summary>
            FeedbackGmUserEvtarel_CS = 62,
            RequestFeedbackListGmUserEvtarel_C = 63,
            RequestPointReportGmUserEvtarel_CS = 64,
            RequestPointDetailGmUserEvtarel_CS = 65,
            RequestBettingDetailGmUserEvtarel_CS = 66,

            /// <summary>
            /// 68 is skipped between 67 and 69.
            /// </summary>
            RequestStockInfoGmUserEvtarel_CS = 67,
            RequestRedPacketsGmUserEvtarel_CS = 69,
            RequestedSubgameListGmUserEvtarel_CS = 70,
            RequestOnlineUserInfoGmUserEvtarel_CS = 71,
            RequestWinningListGmUserEvtarel_CS = 72,

            /// <summary>
            /// The class for 73 updates one feedback record by a uint recordid. 73 to 86 run
            /// without gaps.
            /// </summary>
            RequestDealFeedbackGmUserEvtarel_CS = 73,
            AddBlackWhitelistGmUserEvtarel_CS = 74,
            ModBlackWhitelistGmUserEvtarel_CS = 75,
            DelBlackWhitelistGmUserEvtarel_CS = 76,
            RequestBlackWhitelistGmUserEvtarel_CS = 77,
            RequestSendMailGmUserEvtarel_CS = 78,
            RequestLoginRecordGmUserEvtarel_CS = 79,
            RequestConsumeRecordGmUserEvtarel_CS = 80,
            RequestActionRecordGmUserEvtarel_CS = 81,
            RequestStrengthenRecordGmUserEvtarel_CS = 82,
            RequestMailRecordGmUserEvtarel_CS = 83,
            RequestRankRecordGmUserEvtarel_CS = 84,
            RequestBossRecordGmUserEvtarel_CS = 85,
            RequestRenameRecordGmUserEvtarel_CS = 86,

            /// <summary>
            /// This st-prefixed block holds 101 members numbered 105 to 205 with no gaps. A new
            /// member must take 206 or a value outside the block, because every number in between
            /// is in use.
            /// </summary>
            stRequestLoginGmUserCmd = 105,
            stReturnLoginGmUserCmd = 106,
            stConfigGmUserCmd = 107,
            stSetPasswordGmUserCmd = 108,
            stReturnPasswordGmUserCmd = 109,
            stAddNewGmUserCmd = 110,
            stReturnAddNewGmUserCmd = 111,
            stQueryListGmUserCmd = 112,
            stReturnListGmUserCmd = 113,
            stRequestZoneConfigGmUserCmd = 114,
            stReturnZoneDicCountryGmUserCmd = 115,
            stReturnZoneDicMapGmUserCmd = 116,
            stForwardToAllGmUserCmd = 117,
            stForwardToOnlyGmUserCmd = 118,
            stBroadcastNewGmUserCmd = 119,
            stBroadcastDeleteGmUserCmd = 120,
            stBroadcastRequestGmUserCmd = 121,
            stRequestTimeGmUserCmd = 122,
            stReturnTimeGmUserCmd = 123,
            stServerShutdownGmUserCmd = 124,
            stRequestZoneDicGmUserCmd = 125,
            stReturnZoneDicGmUserCmd = 126,
            stAddChatConfigGmUserCmd = 127,
            stCancelChatConfigGmUserCmd = 128,
            stRequestChatTypesGmUserCmd = 129,
            stReturnChatTypesGmUserCmd = 130,
            stServerStartupGmUserCmd = 131,
            stNotifyShutdownGmUserCmd = 132,
            stCancelShutdownGmUserCmd = 133,
            stGmServerMessageGmUserCmd = 134,
            stRequestDelGmUserGmUserCmd = 135,
            stRequestResetGmUserPasswordGmUserCmd = 136,
            /// <summary>
            /// Names here, such as stQequestShutDownGmUserCmd, must be matched exactly wherever
            /// they are referenced.
            /// </summary>
            stQequestShutDownGmUserCmd = 137,
            stRequestForbidAccountGmUserCmd = 138,
            stQueryForbidAccountGmUserCmd = 139,
            stReturnForbidAccountListGmUserCmd = 140,
            stRequestUnForbidAccountGmUserCmd = 141,
            stBroadcastDeleteZoneGmUserCmd = 142,
            stRequestNameAccountGmUserCmd = 143,
            stReturnNameAccountGmUserCmd = 144,
            stRequestDBConnectionConfigGmUserCmd = 145,
            stReturnDBConnectionConfigGmUserCmd = 146,
            stQueryNameExistGmUserCmd = 147,
            stForceInsertNameGmUserCmd = 148,
            stForceModifyNameGmUserCmd = 149,
            stCheckOnlineGmUserCmd = 150,
            stReturnCheckOnlineGmUserCmd = 151,
            stPunishUserGmUserCmd = 152,
            stRequestUserPosUserGmUserCmd = 153,
            stReturnUserPosUserGmUserCmd = 154,
            stEndUserPosUserGmUserCmd = 155,
            stBroadcastReallySendGmUserCmd = 156,
            stDBQueryGmUserCmd = 157,
            stDBReturnDataGmUserCmd = 158,
            stDBReturnEndGmUserCmd = 159,
            stFullForbidAccountLogDataGmUserCmd = 160,
            stFullGameGmCmdLogDataGmUserCmd = 161,
            stRequestAddQuestionGmUserCmd = 162,
            stReturnQuestionGmUserCmd = 163,
            stSequenceQuestionGmUserCmd = 164,
            stDeleteQuestionGmUserCmd = 165,
            stRequestQuestionGmUserCmd = 166,
            stRequestSeqQuestionGmUserCmd = 167,
            stReturnNoneQuestionGmUserCmd = 168,
            stUserCmdForwardGmUserCmd = 169,
            stProcessQuestionGmUserCmd = 170,
            stGMToolBeginQuestionGmUserCmd = 171,
            stGMToolEndQuestionGmUserCmd = 172,
            stDisableGMChatInputGmUserCmd = 173,
            stQuestionOverGmUserCmd = 174,
            stQueryQuestionLimitGmUserCmd = 175,
            stReturnQuestionLimitGmUserCmd = 176,
            stResetQuestionLimitGmUserCmd = 177,
            stBroadcastToWorldGmUserCmd = 178,
            stSetActivityNoteGmUserCmd = 179,
            stRequestRefreshUserQuestionGmUserCmd = 180,
            stRequestSetUserGoldInGmUserCmd = 181,
            stSetPrivilegesGmUserCmd = 182,
            stRequestSaveChatGmUserCmd = 183,
            stGameClientMessageBoxGmUserCmd = 184,
            stGameClientChatMessageGMUserCmd = 185,
            stRequestGameClientMessageConfigGmUserCmd = 186,
            stReturnGameClientMessageConfigGmUserCmd = 187,
            stPlayerSatisfactionGmUserCmd = 188,
            stRequestMyQuestionGmUserCmd = 189,
            stRequestQuestionSubmitableGmUserCmd = 190,
            stVerifyOnlineQaGmUserCmd = 191,
            stRequestPreProcessQuestionGmUserCmd = 192,
            stReturnPreProcessQuestionGmUserCmd = 193,
            stReturnNowPreProcessQusetGmUserCmd = 194,
            stDeleteProcessedQuestionGmUserCmd = 195,
            stRequestOneQuestionGmUserCmd = 196,
            stReturnOneQuestionGmUserCmd = 197,
            stRequestResetGmWorkStateGmUserCmd = 198,
            stReturnResetGmWorkStateGmUserCmd = 199,
            stGmCommandUserCmd = 200,
            stGmCommandToSceneUserCmd = 201,
            stForceChangeSexGmUserCmd = 202,
            stRequestMobileInfoGmUserCmd = 203,
            stDeleteQuestionByGmUserCmd = 204,
            stNewGameClientMessageBoxGmUserCmd = 205,
        }
    }
}
