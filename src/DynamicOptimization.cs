/*
 * Reduces draw work in two ways. At Start it statically batches the meshes under its own object.
 * On request it merges every skinned mesh under a given object into one skinned renderer on that
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicOptimization : MonoBehaviour
{
	void Start ()
	{
		StaticBatchingUtility.Combine(this.gameObject);
	}

	
	public void DynamicObjectOptimization(GameObject gameObject)
	{
		SkinnedMeshRenderer[] renders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();


		List<CombineInstance> cis = new List<CombineInstance>();
		List<Material> mas = new List<Material>();
		List<Transform> bones = new List<Transform>();


        // Each submesh becomes its own CombineInstance, and materials and bones are appended in
        // renderer order. Child renderer objects are destroyed, but Unity defers destruction to
        // the end of the frame, so their data stays readable within this loop.
        for (int i= 0; i< renders.Length; i++)
        {
            mas.AddRange(renders[i].materials);
            bones.AddRange(renders[i].bones);

            for (int j = 0; j < renders[i].sharedMesh.subMeshCount; j++)
            {
                CombineInstance ci = new CombineInstance();
                ci.mesh = renders[i].sharedMesh;
                ci.subMeshIndex = j;
                cis.Add(ci);
            }

            if (renders[i].gameObject != gameObject)
                GameObject.Destroy(renders[i].gameObject);
        }

        SkinnedMeshRenderer skin = gameObject.GetComponent<SkinnedMeshRenderer>();

        if (skin == null)
        {
        skin = gameObject.AddComponent<SkinnedMeshRenderer>();
        }
        skin.sharedMesh = new Mesh();
        skin.bones = bones.ToArray();
        // Only the first collected material is kept, one for the single submesh that CombineMeshes
        // produces with mergeSubMeshes true. At least one renderer with a material is required, or
        // mas[0] throws.
        skin.materials = new Material[] {mas[0]};
        skin.rootBone = gameObject.transform;
        skin.sharedMesh.CombineMeshes(cis.ToArray(), true);
	}
}
