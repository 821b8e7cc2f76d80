/*
 * Sex codes 0 to 2 mapped by protobuf-net; None at 0 is the default value.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"enmCharSex")]
  public enum enmCharSex
  {

    [global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
    None = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"MALE", Value=1)]
    MALE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FEMALE", Value=2)]
    FEMALE = 2
  }

}
