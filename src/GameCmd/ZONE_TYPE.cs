/*
 * Zone attributes as bit flags mapped by protobuf-net: ZONE_NONE is 0 and each other member is one
 * bit, 2^0 through 2^25, so a zone's attributes are the OR of its members.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"ZONE_TYPE")]
  public enum ZONE_TYPE
  {

    /// <summary>
    /// 0 has no bits set, so (zone &amp; ZONE_NONE) != 0 is false for every zone; compare with ==
    /// to find a zone with no attributes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_NONE", Value=0)]
    ZONE_NONE = 0,
    /// <summary>
    /// A combined value such as ZONE_SAFE|ZONE_FISH is 131072 + 1024 = 132096, and (132096 &amp;
    /// ZONE_FISH) != 0 shows the fish bit is set.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_HOME_SAFE", Value=1)]
    ZONE_HOME_SAFE = 1,
    /// <summary>
    /// Each member here holds exactly one bit; giving two members the same bit would make them
    /// indistinguishable inside a mask.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_FOREIGN_SAFE", Value=2)]
    ZONE_FOREIGN_SAFE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_RELIVE", Value=4)]
    ZONE_RELIVE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_NEWBIE", Value=8)]
    ZONE_NEWBIE = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_SPORTS", Value=16)]
    ZONE_SPORTS = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_FOREIGN_RELIVE", Value=32)]
    ZONE_FOREIGN_RELIVE = 32,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_TEAM_EXP", Value=64)]
    ZONE_TEAM_EXP = 64,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_PRIVATE_STORE", Value=128)]
    ZONE_PRIVATE_STORE = 128,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_METAL_MINING", Value=256)]
    ZONE_METAL_MINING = 256,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_QUESTANSW", Value=512)]
    ZONE_QUESTANSW = 512,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_FISH", Value=1024)]
    ZONE_FISH = 1024,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_DANCE", Value=2048)]
    ZONE_DANCE = 2048,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_ABSOLUTE", Value=4096)]
    ZONE_ABSOLUTE = 4096,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_SWIM", Value=8192)]
    ZONE_SWIM = 8192,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_DEEPWATER", Value=16384)]
    ZONE_DEEPWATER = 16384,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_RED_BATTLE", Value=32768)]
    ZONE_RED_BATTLE = 32768,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_BLUE_BATTLE", Value=65536)]
    ZONE_BLUE_BATTLE = 65536,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_SAFE", Value=131072)]
    ZONE_SAFE = 131072,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_NONE_LEVEL", Value=262144)]
    ZONE_NONE_LEVEL = 262144,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_FARMING_MINING", Value=524288)]
    ZONE_FARMING_MINING = 524288,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_TRAFFICTYPE_BRIDGE", Value=1048576)]
    ZONE_TRAFFICTYPE_BRIDGE = 1048576,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_FISH_CORP", Value=2097152)]
    ZONE_FISH_CORP = 2097152,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_CORP_TREASURY", Value=4194304)]
    ZONE_CORP_TREASURY = 4194304,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_SUNBATHE", Value=8388608)]
    ZONE_SUNBATHE = 8388608,
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_BATH", Value=16777216)]
    ZONE_BATH = 16777216,
    /// <summary>
    /// 2^25 is the highest bit used; an int enum has bits 2^26 to 2^30 free below the sign bit, so
    /// five more flags fit.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_YELLOW_BATTLE", Value=33554432)]
    ZONE_YELLOW_BATTLE = 33554432
  }

}
