// Stand-in for the WeaponTrail script: keeps the trail's sections (points over time) and its fading length.
using System.Collections.Generic;
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
    public float height = 1f;

    private struct Section
    {
        public Vector3 point;
        public float time;
    }

    private readonly List<Section> _sections = new List<Section>();
    private float _trailTime;
    private float _timeTarget;
    private float _tweenSpeed;

    public void SetTime(float trailTime, float timeToTweenTo, float tweenSpeed)
    {
        _trailTime = trailTime;
        _timeTarget = timeToTweenTo;
        _tweenSpeed = tweenSpeed;
        if (trailTime <= 0f)
            _sections.Clear();
    }

    public void StartTrail(float timeToTweenTo, float fadeInTime)
    {
        _timeTarget = timeToTweenTo;
        _tweenSpeed = fadeInTime > 0f ? timeToTweenTo / fadeInTime : 0f;
        if (fadeInTime <= 0f)
            _trailTime = timeToTweenTo;
        _sections.Clear();
    }

    // Adds a section where the object is now.
    public void Itterate(float itterateTime)
    {
        _sections.Add(new Section { point = transform.position, time = itterateTime });
    }

    // Tweens the trail's length and drops sections older than it.
    public void UpdateTrail(float currentTime, float deltaTime)
    {
        _trailTime = Mathf.MoveTowards(_trailTime, _timeTarget, _tweenSpeed * deltaTime);
        _sections.RemoveAll(s => currentTime - s.time > _trailTime);
    }
}
