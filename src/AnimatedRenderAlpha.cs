/*
 * Each LateUpdate, even in edit mode, sets the skinned mesh's material color to white at this
 * alpha.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimatedRenderAlpha : MonoBehaviour
{
    Renderer render;

    [Range(0, 1)]
    public float alpha = 1f;
    void Start()
    {
        render = GetComponent<SkinnedMeshRenderer>();  
    }

    // Update is called once per frame
    void LateUpdate()
    {
        var  color = new Color(1, 1, 1, alpha);
        // Shared material, so every renderer using it changes too.
        render.sharedMaterial.color = color;
    }
}
