/// <summary>
/// The camera blur of the battle-end pause: battleInPause(true, win) turns the blur back on for the
/// result screen. It keeps the state; the blur itself is drawn by no stand-in renderer.
/// </summary>
public class bsBlurEffectMgr
{
    private static bsBlurEffectMgr _ins;
    public static bsBlurEffectMgr Ins
    {
        get { return _ins ?? (_ins = new bsBlurEffectMgr()); }
    }

    public bool isBlur;
    public bool isWin;

    public void battleInPause(bool blur, bool win)
    {
        isBlur = blur;
        isWin = win;
    }
}
