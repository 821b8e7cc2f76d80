using System.Collections.Generic;
using ProtoBuf;

// The Login-module gateway messages the client sends or handles over TCP, as protobuf contracts (their
// JSON twins are in Evtarel/Login.proto.cs; their wire ids are Evtarel.Login.Param).
namespace BelvoDor
{
    /// <summary>Gateway login with the platform token; tokenmd5 = MD5(accountid + logintempid + timestamp + platkey).</summary>
    [ProtoContract(Name = @"UserLoginTokenLoginUserEvtarel_C")]
    public class UserLoginTokenLoginUserEvtarel_C
    {
        [ProtoMember(1)] public uint gameid { get; set; }
        [ProtoMember(2)] public uint zoneid { get; set; }
        [ProtoMember(3)] public ulong accountid { get; set; }
        [ProtoMember(4)] public ulong logintempid { get; set; }
        [ProtoMember(5)] public uint timestamp { get; set; }
        [ProtoMember(6)] public string tokenmd5 { get; set; }
        [ProtoMember(7)] public string compress { get; set; }
        [ProtoMember(8)] public string encrypt { get; set; }
        [ProtoMember(9)] public string encryptkey { get; set; }
        [ProtoMember(10)] public uint version { get; set; }
        /// <summary>On a reconnect, the seq of the last packet received, so the gateway resends what came after.</summary>
        [ProtoMember(11)] public uint lastseq { get; set; }
    }

    [ProtoContract(Name = @"UserLoginReturnFailLoginUserEvtarel_S")]
    public class UserLoginReturnFailLoginUserEvtarel_S
    {
        [ProtoMember(1)] public int retcode { get; set; }
        [ProtoMember(2)] public string desc { get; set; }
    }

    [ProtoContract(Name = @"RequestClientIPLoginUserEvtarel_C")]
    public class RequestClientIPLoginUserEvtarel_C
    {
    }

    [ProtoContract(Name = @"ReturnClientIPLoginUserEvtarel_S")]
    public class ReturnClientIPLoginUserEvtarel_S
    {
        [ProtoMember(1)] public string pstrip { get; set; }
    }

    [ProtoContract(Name = @"CheckVersionLoginUserEvtarel_C")]
    public class CheckVersionLoginUserEvtarel_C
    {
        [ProtoMember(1)] public uint version { get; set; }
    }

    [ProtoContract(Name = @"RequestUserZoneInfoLoginUserEvtarel_C")]
    public class RequestUserZoneInfoLoginUserEvtarel_C
    {
        [ProtoMember(1)] public uint gameid { get; set; }
    }

    [ProtoContract(Name = @"UserZoneInfo")]
    public class UserZoneInfo
    {
        [ProtoMember(1)] public string charname { get; set; }
        [ProtoMember(2)] public ZoneInfo zoneinfo { get; set; }
        [ProtoMember(3)] public uint onlinenum { get; set; }
    }

    [ProtoContract(Name = @"RequestUserZoneInfoLoginUserEvtarel_S")]
    public class RequestUserZoneInfoLoginUserEvtarel_S
    {
        [ProtoMember(1)] public List<UserZoneInfo> userzoneinfo { get; set; } = new List<UserZoneInfo>();
    }

    /// <summary>A JSON message tunnelled through the gateway ({"do": type name, "data": message}).</summary>
    [ProtoContract(Name = @"UserJsMessageForwardUserEvtarel_CS")]
    public class UserJsMessageForwardUserEvtarel_CS
    {
        [ProtoMember(1)] public string msg { get; set; }
        [ProtoMember(2)] public byte[] msgbytes { get; set; }
    }
}

namespace BelvoDor
{
    /// <summary>The platform account block of the platform login messages (no field is read by the client).</summary>
    [ProtoContract(Name = @"PlatInfo")]
    public class PlatInfo
    {
    }

    /// <summary>The payload of StGameClientCmdExitMonitorUserCmd_S (no field is read by the client).</summary>
    [ProtoContract(Name = @"ClientCmdExitInfo")]
    public class ClientCmdExitInfo
    {
    }
}
