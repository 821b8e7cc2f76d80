/*
 * Entry kinds 0 to 3 carried by protobuf-net under the attribute names and numbers.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"SceneEntryType")]
  public enum SceneEntryType
  {

    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_Player", Value=0)]
    SceneEntry_Player = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_NPC", Value=1)]
    SceneEntry_NPC = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_Object", Value=2)]
    SceneEntry_Object = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_AIEntity", Value=3)]
    SceneEntry_AIEntity = 3,
    /// <summary>
    /// 4 equals the number of kinds before it, so it bounds loops and arrays indexed by kind.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_MAX", Value=4)]
    SceneEntry_MAX = 4
  }

}
