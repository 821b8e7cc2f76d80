// Stand-in for the Camera Path Animator plug-in: moves animationObject along the child points of its object.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public Transform animationObject;

    private const float Duration = 10f;
    private float _percent;
    private bool _playing;

    void Start()
    {
        Play();
    }

    public void Play()
    {
        _playing = true;
    }

    public void Stop()
    {
        _playing = false;
        _percent = 0f;
    }

    public void Seek(float percent)
    {
        _percent = Mathf.Clamp01(percent);
        Apply();
    }

    void Update()
    {
        if (!_playing)
            return;
        _percent += Time.deltaTime / Duration;
        if (_percent >= 1f)
        {
            _percent = 1f;
            _playing = false;
        }
        Apply();
    }

    // The path is the object's children in order; the object itself is the path when it has none.
    private void Apply()
    {
        if (animationObject == null)
            return;
        int count = transform.childCount;
        if (count == 0)
        {
            animationObject.position = transform.position;
            animationObject.rotation = transform.rotation;
            return;
        }
        float f = _percent * (count - 1);
        int i = Mathf.Min((int)f, count - 1);
        Transform a = transform.GetChild(i);
        Transform b = transform.GetChild(Mathf.Min(i + 1, count - 1));
        float t = f - i;
        animationObject.position = Vector3.Lerp(a.position, b.position, t);
        animationObject.rotation = Quaternion.Slerp(a.rotation, b.rotation, t);
    }
}
