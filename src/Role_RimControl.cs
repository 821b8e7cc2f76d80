/*
 * Writes deadRimAlpha and deadRimAtten into the materials of the sibling RoleLogic's
 * footManRendererList every frame while alpha stays above about -0.00001. reset restores 1 and 2
 * and writes them at once. Awake, Start, reset and Update each look the RoleLogic up again while
 * it is still null. Renderer.material gives each renderer its own material instance, so only this
 * role's materials change.
 */
using UnityEngine;

public class Role_RimControl : MonoBehaviour
{
	private RoleLogic lg ;
	public float deadRimAtten = 2f;
	public float deadRimAlpha = 1f;
	
	void Awake(){
		if (lg == null) {
			lg = this.GetComponent<RoleLogic> ();
		}
	}
	
	void Start(){
		if (lg == null) {
			lg = this.GetComponent<RoleLogic> ();
		}
	}
	
	public void reset(){
		deadRimAlpha = 1.0f;
		deadRimAtten = 2.0f;
		if (lg == null) {
			lg = this.GetComponent<RoleLogic> ();
		}
		if (lg != null) {
			for (int i = 0; i < lg.footManRendererList.Count; i++) {
				lg.footManRendererList [i].material.SetFloat ("_AlphaValue", deadRimAlpha);
				lg.footManRendererList [i].material.SetFloat ("_AttenLight", deadRimAtten);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Once alpha drops to -0.00001 or below, writes stop until reset brings alpha back.
		if(deadRimAlpha > -0.00001f){
			if (lg == null) {
				lg = this.GetComponent<RoleLogic> ();
			}
			if (lg != null) {
				for (int i = 0; i < lg.footManRendererList.Count; i++) {
					lg.footManRendererList [i].material.SetFloat ("_AlphaValue", deadRimAlpha);
					lg.footManRendererList [i].material.SetFloat ("_AttenLight", deadRimAtten);
				}
			}
		}
	}
}
