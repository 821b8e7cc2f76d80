/*
 * Professions with protobuf-net names and numbers: Profession_None at 0, six professions at 1 to
 * 6, and Profession_Max at 7.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"enumProfession")]
  public enum enumProfession
  {

    [global::ProtoBuf.ProtoEnum(Name=@"Profession_None", Value=0)]
    Profession_None = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Soldier", Value=1)]
    Profession_Soldier = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Spy", Value=2)]
    Profession_Spy = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Freeman", Value=3)]
    Profession_Freeman = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Doctor", Value=4)]
    Profession_Doctor = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Gunman", Value=5)]
    Profession_Gunman = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Blast", Value=6)]
    Profession_Blast = 6,
    /// <summary>
    /// 7 is one past the last profession, so valid professions satisfy 0 &lt; p &lt; Profession_Max
    /// and arrays indexed by profession need 7 slots.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Profession_Max", Value=7)]
    Profession_Max = 7
  }

}
