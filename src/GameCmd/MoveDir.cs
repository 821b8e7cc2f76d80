/*
 * Eight move directions numbered 0 to 7 plus _DIR_WRONG at 8, serialized by protobuf-net under the
 * attribute names and values, with several names sharing one number.
 */
namespace GameCmd
{
  [global::ProtoBuf.ProtoContract(Name=@"MoveDir")]
  public enum MoveDir
  {

    /// <summary>
    /// The values step from right through up, left and down, so (d + 4) % 8 gives the opposite
    /// name, e.g. _DIR_RIGHT 0 becomes _DIR_LEFT 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_RIGHT", Value=0)]
    _DIR_RIGHT = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_UPRIGHT", Value=1)]
    _DIR_UPRIGHT = 1,
    /// <summary>
    /// Alias of _DIR_UPRIGHT with the same value 1, so turning 1 back into a name may give either
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_RIGHTUP", Value=1)]
    _DIR_RIGHTUP = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_UP", Value=2)]
    _DIR_UP = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_LEFTUP", Value=3)]
    _DIR_LEFTUP = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_UPLEFT", Value=3)]
    _DIR_UPLEFT = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_LEFT", Value=4)]
    _DIR_LEFT = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_DOWNLEFT", Value=5)]
    _DIR_DOWNLEFT = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_LEFTDOWN", Value=5)]
    _DIR_LEFTDOWN = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_DOWN", Value=6)]
    _DIR_DOWN = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_RIGHTDOWN", Value=7)]
    _DIR_RIGHTDOWN = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_DOWNRIGHT", Value=7)]
    _DIR_DOWNRIGHT = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"_DIR_WRONG", Value=8)]
    _DIR_WRONG = 8
  }

}
