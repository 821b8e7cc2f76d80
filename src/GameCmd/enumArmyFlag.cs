/*
 * Flag kinds numbered 1 to 6 with protobuf-net names and values.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"enumArmyFlag")]
  public enum enumArmyFlag
  {

    /// <summary>
    /// Numbering starts at 1, so default(enumArmyFlag), which is 0, matches no member and prints as
    /// the bare number 0.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_CORP", Value=1)]
    FLAG_CORP = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_ARMY", Value=2)]
    FLAG_ARMY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_COUNTRY", Value=3)]
    FLAG_COUNTRY = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_NETBAR", Value=4)]
    FLAG_NETBAR = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_FRIEND", Value=5)]
    FLAG_FRIEND = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"FLAG_SPOUSE", Value=6)]
    FLAG_SPOUSE = 6
  }

}
