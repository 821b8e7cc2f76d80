/*
 * Three summon kinds 0 to 2 with protobuf-net names and numbers.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"SceneUserReliveSummonType")]
  public enum SceneUserReliveSummonType
  {

    [global::ProtoBuf.ProtoEnum(Name=@"ReliveSummonCompanion", Value=0)]
    ReliveSummonCompanion = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveSummonCountry", Value=1)]
    ReliveSummonCountry = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveSummonCoprs", Value=2)]
    ReliveSummonCoprs = 2,
    /// <summary>
    /// 3 is the count of kinds before it, usable as a loop or array bound.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReliveSummonMax", Value=3)]
    ReliveSummonMax = 3
  }

}
