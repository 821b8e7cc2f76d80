/*
 * Relation kinds numbered 0 to 12, serialized by protobuf-net under the attribute names and
 * values, with Relation_MAX as an end marker.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"RelationType")]
  public enum RelationType
  {

    /// <summary>
    /// default(RelationType) is 0, which is Relation_Friend, so a value never assigned cannot be
    /// told apart from a friend relation.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Friend", Value=0)]
    Relation_Friend = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Honey", Value=1)]
    Relation_Honey = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Spouse", Value=2)]
    Relation_Spouse = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Enemy", Value=3)]
    Relation_Enemy = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Black", Value=4)]
    Relation_Black = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Soldier", Value=5)]
    Relation_Soldier = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Team", Value=6)]
    Relation_Team = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Corps", Value=7)]
    Relation_Corps = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Army", Value=8)]
    Relation_Army = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Country", Value=9)]
    Relation_Country = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_World", Value=10)]
    Relation_World = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_FightTeam", Value=11)]
    Relation_FightTeam = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_Companion", Value=12)]
    Relation_Companion = 12,
    /// <summary>
    /// 13 equals the count of members before it, so a loop from 0 while below Relation_MAX visits
    /// each kind once and it can size arrays indexed by relation.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Relation_MAX", Value=13)]
    Relation_MAX = 13
  }

}
