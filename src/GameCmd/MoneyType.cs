/*
 * Money kinds that protobuf-net maps through the ProtoContract and ProtoEnum attributes, which fix
 * each member's schema name and number, so editing a Value changes the serialized form.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"MoneyType")]
  public enum MoneyType
  {

    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_Invalid", Value=0)]
    MoneyType_Invalid = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_MoneyTicket", Value=1)]
    MoneyType_MoneyTicket = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_Money", Value=2)]
    MoneyType_Money = 2,
    /// <summary>
    /// 3 equals MoneyType_MoneyTicket|MoneyType_Money (1|2), so when read as a mask it covers both
    /// of those kinds.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_MoneyorTicket", Value=3)]
    MoneyType_MoneyorTicket = 3,
    /// <summary>
    /// From here on each value is a single bit, 4 up to 256, so these members can be ORed into one
    /// mask without overlapping.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_GoldTicket", Value=4)]
    MoneyType_GoldTicket = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_Gold", Value=8)]
    MoneyType_Gold = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_XunZhang_CZ", Value=16)]
    MoneyType_XunZhang_CZ = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_XunZhang_LL", Value=32)]
    MoneyType_XunZhang_LL = 32,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_XunZhang_ZZ", Value=64)]
    MoneyType_XunZhang_ZZ = 64,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_Corp_ZJ", Value=128)]
    MoneyType_Corp_ZJ = 128,
    [global::ProtoBuf.ProtoEnum(Name=@"MoneyType_Corp_XZ", Value=256)]
    MoneyType_Corp_XZ = 256
  }

}
