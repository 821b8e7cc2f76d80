/*
 * Plain static fields with no logic; other code sets and reads them, and most start at their
 * type's default.
 */
namespace Soltato
{
    /// <summary>The session's account, zone and gateway values shared by the TCP login paths.</summary>
    public static class UserData
    {
        public static string LoginServerIP;
        public static int LoginServerPort;
        public static string GatewayServerIP;
        public static int GatewayServerPort;
        public static uint GameID;
        public static string Account;
        /// <summary>
        /// Zone starts as an empty ZoneInfo rather than null, so its members can be read before a
        /// zone is set.
        /// </summary>
        public static Evtarel.ZoneInfo Zone = new Evtarel.ZoneInfo();
        public static uint zoneid;
        public static ulong AccountID;
        public static ulong LoginTempID;
        public static ulong TokenID;
        /// <summary>
        /// Starts empty, not null, unlike Account and the server addresses.
        /// </summary>
        public static string token = string.Empty;
        public static string ClientIP;
        public static uint Version = 20150912;
    }
}
