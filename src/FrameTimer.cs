using UnityEngine;

/// <summary>
/// Counts physics frames for the battle replay, which records and replays actions by this count in
/// FixedUpdate. Reset stops it at 0; Begin starts it.
/// </summary>
public class FrameTimer : MonoBehaviour
{
    public int CurrentCount { get; private set; }
    public bool IsPause { get; private set; } = true;

    public void Reset()
    {
        CurrentCount = 0;
        IsPause = true;
    }

    public void Begin()
    {
        IsPause = false;
    }

    void FixedUpdate()
    {
        if (!IsPause)
        {
            CurrentCount++;
        }
    }
}
