/*
 * Lazily created singleton holding client configuration, plus a static helper that maps the
 * running platform to a short OS label.
 */
using UnityEngine;

public class bsCfgInfo
{
    private static bsCfgInfo Inst = null;

    public static bsCfgInfo inst
    {
        get
        {
            if (null == Inst)
            {
                Inst = new bsCfgInfo();
                Inst.instSelf();
            }
            return Inst;
        }
    }


    public static string getOS()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                return "IOS";
            case RuntimePlatform.Android:
                return "ANDROID";
            case RuntimePlatform.WP8Player:
                return "WP8";
            default:
                return "OTHER";
        }
    }

    public float beforeCDTime = 1.0f;

    private void instSelf()
    {

    }
}
