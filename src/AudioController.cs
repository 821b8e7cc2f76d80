/*
 * Wraps one AudioSource so a caller can stop the sound it started; with a null source, Stop does
 * nothing.
 */
using UnityEngine;

public class AudioController
{
    AudioSource _as;

    public AudioController(AudioSource @as)
    {
        _as = @as;
    }

    /// <summary>
    /// 停止声音的播放
    /// </summary>
    public void Stop()
    {
        if (_as == null)
            return;
        _as.Stop();
    }
}
