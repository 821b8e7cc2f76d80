/*
 * Entry states where SceneEntry_Normal is 0 and the others are single bits 1 to 16, so states
 * combine, e.g. SceneEntry_Death|SceneEntry_Hide is 3.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"SceneEntryState")]
  public enum SceneEntryState
  {

    /// <summary>
    /// 0 means no state bit is set, so it is tested with == rather than with AND.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_Normal", Value=0)]
    SceneEntry_Normal = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_Death", Value=1)]
    SceneEntry_Death = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_Hide", Value=2)]
    SceneEntry_Hide = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_NotShow", Value=4)]
    SceneEntry_NotShow = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_God", Value=8)]
    SceneEntry_God = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"SceneEntry_PreDeath", Value=16)]
    SceneEntry_PreDeath = 16
  }

}
