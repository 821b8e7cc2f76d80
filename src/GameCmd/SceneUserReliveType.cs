/*
 * Relive kinds numbered 0 to 17 without gaps, mapped by protobuf-net through the attribute names
 * and values, with ReliveType_Max ending that run and ReliveSystem set apart at 100.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"SceneUserReliveType")]
  public enum SceneUserReliveType
  {

    /// <summary>
    /// ReliveHome is 0 and so the default value of the type.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveHome", Value=0)]
    ReliveHome = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveHealth", Value=1)]
    ReliveHealth = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveNature", Value=2)]
    ReliveNature = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveCopy", Value=3)]
    ReliveCopy = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveCopyNear", Value=4)]
    ReliveCopyNear = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveBorderGuard", Value=5)]
    ReliveBorderGuard = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveOutCity", Value=6)]
    ReliveOutCity = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveRandom", Value=7)]
    ReliveRandom = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveWeak", Value=8)]
    ReliveWeak = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveMiddle", Value=9)]
    ReliveMiddle = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveQiLaiZaiZhan", Value=10)]
    ReliveQiLaiZaiZhan = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveShangBuQi", Value=11)]
    ReliveShangBuQi = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveZhenShangBuQi", Value=12)]
    ReliveZhenShangBuQi = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveXinChunGe", Value=13)]
    ReliveXinChunGe = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveRandom1", Value=14)]
    ReliveRandom1 = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"RelivePalace1", Value=15)]
    RelivePalace1 = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"RelivePalace2", Value=16)]
    RelivePalace2 = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveTemple", Value=17)]
    ReliveTemple = 17,
    /// <summary>
    /// 18 equals the number of members before it, so it serves as a loop or array bound over 0 to
    /// 17.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveType_Max", Value=18)]
    ReliveType_Max = 18,
    /// <summary>
    /// 100 sits above ReliveType_Max, so a bound test such as value &lt; ReliveType_Max rejects it
    /// and an array sized by ReliveType_Max cannot be indexed with it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveSystem", Value=100)]
    ReliveSystem = 100
  }

}
