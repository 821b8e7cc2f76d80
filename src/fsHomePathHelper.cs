using UnityEngine;

/// <summary>
/// Draws a unit wire cube at the local position in the editor, so path points are visible even
/// outside play mode.
/// </summary>
[ExecuteInEditMode]
public class fsHomePathHelper : MonoBehaviour {
    public Color color = Color.blue;
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawWireCube(gameObject.transform.localPosition,Vector3.one);
    }
}
