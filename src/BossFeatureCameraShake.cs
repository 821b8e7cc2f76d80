/*
 * Gives callers camera effects to call by name or by message. It offers a fixed shake, a shake
 * built from a comma-separated string, a global time-scale setter, and a seek on the parent's
 * camera path animator.
 */
using UnityEngine;

public class BossFeatureCameraShake : MonoBehaviour 
{
    public void DefaultCameraShake()
    {
		Debug.Log ("CPECallRecieve Method - Void");
		CameraShakeManager.Instance.DoShake2(3.0f, 50.0f, 0.6f, 0.2f);
    }

	public void CallCameraShake(string msg){
		// msg holds four floats and an optional integer mode, separated by commas. Fewer than four
		// fields logs an error and returns without shaking.
		string[] paramArr = msg.Split (',');
		if (paramArr == null || paramArr.Length < 4) {
			Debug.Log ("call_camera_shake param error");
			return;
		}
		float arg0 = 1.0f;
		// The invariant culture makes "0.5" read as a half whatever the device locale. If parsing
		// fails, TryParse sets the out value to 0, so the 1.0 above does not survive a bad field.
		float.TryParse(paramArr [0], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out arg0);
		float arg1 = 1.0f;
		float.TryParse(paramArr [1], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out arg1);
		float arg2 = 1.0f;
		float.TryParse(paramArr [2], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out arg2);
		float arg3 = 1.0f;
		float.TryParse(paramArr [3], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out arg3);
		int mode = 0;
		if (paramArr.Length > 4) {
			// A non-numeric fifth field also gives mode 0, because a failed TryParse writes 0.
			int.TryParse (paramArr [4], out mode);
		}
		CameraShakeManager.Instance.DoShake3(arg0, arg1, arg2, arg3, mode);
	}

	public void SetTimeScale(float timescale){
		Time.timeScale = timescale;
	}

	public void SeekCameraPath(float percent){
		// The parent object must carry a CameraPathAnimator. Stop, then Seek, then Play restarts
		// playback from percent.
		CameraPathAnimator animator = transform.parent.gameObject.GetComponent<CameraPathAnimator>();
		animator.Stop();
		animator.Seek(percent);
		animator.Play();
	}
}
