/// <summary>
/// Kinds of PVP mirror record for GameDriver.createMirrorData; 0 is a role (as PVPTollgate passes it).
/// </summary>
public enum MIRROR_NTF_ID
{
    ADD_EFFECT = 1,
}
