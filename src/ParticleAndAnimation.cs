/*
 * Restarts every ParticleSystem and legacy Animation under this object, inactive ones included,
 * either looping or playing once. Start plays once, and both modes can also be triggered from the
 * component's context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {
	bool bPlay;

	void Start()
	{
		PlayOnce ();
	}

	[ContextMenu("Play Loop")]
	public void PlayLoop()
	{
		ParticleSystem[] cpsArray = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem cps in cpsArray) {
			cps.loop = true;	
			cps.Play();
		}
		Animation[] ans =  GetComponentsInChildren<Animation>(true);

		foreach (Animation an in ans) {
			an.wrapMode = WrapMode.Loop;	
			an.Play();
		}
	}

	[ContextMenu("Play Once")]
	public void PlayOnce()
	{
		ParticleSystem[] cpsArray = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem cps in cpsArray) {
			cps.loop = false;	
			cps.Play();
		}
		Animation[] ans =  GetComponentsInChildren<Animation>(true);

		foreach (Animation an in ans) {
			an.wrapMode = WrapMode.Once;	
			an.Play();
		}

		bPlay = !bPlay;
		Animator[] pas = GetComponentsInChildren<Animator>(true);
		// Each Animator found is restarted on layer 0 at normalized time 0 in the named state,
		// whatever state it was in before.
		foreach (Animator pa in pas)
		{
			AnimatorStateInfo stateInfo = pa.GetCurrentAnimatorStateInfo(0);
			pa.Play("EF_pb_leisha_B_b", 0, 0f);
		}
	}
}
