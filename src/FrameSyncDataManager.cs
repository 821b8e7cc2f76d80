/*
 * Holds shared frame-sync state in one instance that Instance creates on first access: a
 * first-sync flag, a start frame, the frame objects, a speed and the logic rate.
 */
using System.Collections.Generic;


public class FrameSyncDataManager
{
    public bool bFirstSync = false;
    public uint StartSyncFrame;
    public List<IFrame> frameObjList = new List<IFrame>();
    public float speed = 20f;
    //逻辑刷新频率
    private uint frameRate = 100;
    private static FrameSyncDataManager instance = null;
    public static FrameSyncDataManager Instance {
        get {
            if (instance == null)
            {
                instance = new FrameSyncDataManager();
            }
            return instance;
        }
    }

    public uint FrameRate {
        get {
            return frameRate;
        }
        set {
            frameRate = value;
        }
    }
}
