/*
 * Plays the clip named AudioName after DelayPlay seconds each time the object is enabled, and on
 * disable cancels the pending wait and stops any clip it started.
 */
using UnityEngine;
using System.Collections;

public class SuperAudioPlayer : MonoBehaviour
{
    public float DelayPlay = 0.0f;
    public string AudioName = string.Empty;

    private Coroutine _co = null;
    private AudioController _ac = null;

    // Use this for initialization
    void Start()
    {

    }

    IEnumerator PlayAudioClip()
    {
        yield return new WaitForSeconds(DelayPlay);

        // The returned controller is kept so OnDisable can stop this clip.
        _ac = AudioMgr.Instance.d2EffectPlay(AudioName, false);
    }

    void OnEnable()
    {
        _co = StartCoroutine(PlayAudioClip());
    }

    void OnDisable()
    {
        // Stopping the coroutine first keeps a pending play from firing once disabled.
        if (_co != null)
        {
            StopCoroutine(_co);
            _co = null;
        }

        if (_ac != null)
        {
            _ac.Stop();
            _ac = null;
        }
    }

    void Destory()
    {
        if (_co != null)
        {
            StopCoroutine(_co);
            _co = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
