/*
 * Turns input on an empty UI area into camera zoom through cameraControl. On builds other than
 * OSX, iPhone and Android, the OnDrag callback zooms from vertical drag after a dead zone. On
 * those three platforms Update reads the two-finger pinch distance each frame. OnPress resets the
 * tracking state and, on release, passes a mouse-up to the controlled role's skill selection.
 */
using UnityEngine;

public class UI_Com_emptyEvt : MonoBehaviour {

	public enum fingerState
	{
		FS_NORMAL,
		FS_BLOW_UP,
		FS_REDUCE,
	}

	fingerState curState = fingerState.FS_NORMAL;

	float lastSpace = 0.0f;
	float spaceDist = 0.0f;
	float moveDist = 0.0f;
	bool onMulTouch = false;

	void OnDrag (Vector2 delta) {
		if (Application.platform != RuntimePlatform.OSXPlayer &&
			Application.platform != RuntimePlatform.IPhonePlayer && 
			Application.platform != RuntimePlatform.Android)
		{
			// moveDist adds up the drag length since the last press, and zoom starts only after it
			// exceeds 154. Each delta.y is then scaled by -0.1, so a drag of +10 gives
			// addCamDist(-1).
			moveDist += delta.magnitude;
			if (moveDist > 154) 
			{
                cameraControl.inst.addCamDist(0.1f * -delta.y);
			}
		}
	}
	public void updateFinger()
	{
	}
	void Update()
	{		
		if (Application.platform == RuntimePlatform.OSXPlayer ||
			Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.Android)
		{
			if (Input.touchCount > 1)
			{
				Vector2 a = Input.GetTouch(0).position;
				Vector2 b = Input.GetTouch(1).position;
				Vector2 dist = a - b;
                float newSpace = dist.magnitude;
				
				// Touches at the same spot reset the pinch state and skip zoom for this frame.
				if(newSpace < 0.00001f)
				{
					curState = fingerState.FS_NORMAL;
					spaceDist = 0.0f;
					lastSpace = 0.0f;
					onMulTouch = false;
					return;
				}
				
				if (!onMulTouch)
				{
					// The first two-finger frame records a baseline, so its change is 0 and the
					// state is FS_NORMAL.
					spaceDist = 0.0f;
					lastSpace = newSpace;
					onMulTouch = true;
				}
				
				// Spreading the fingers sets FS_REDUCE and pinching sets FS_BLOW_UP. The zoom is
				// -0.1 times the change, so spreading by 20 gives addCamDist(-2).
				if (newSpace > lastSpace)
				{
					curState = fingerState.FS_REDUCE;
                }
                else if (newSpace < lastSpace)
				{
                    //move twoTouch to be near
					curState = fingerState.FS_BLOW_UP;
                }
                else
                {
                    curState = fingerState.FS_NORMAL;
                }
                spaceDist = (newSpace - lastSpace);
                lastSpace = newSpace;
                moveDist += Mathf.Abs(spaceDist);
                if (curState != fingerState.FS_NORMAL)
                {
                    cameraControl.inst.addCamDist(0.1f * -spaceDist);
                }
			}
		}
	}

    void OnPress(bool isPressed)
    {
		// Every press or release clears onMulTouch, so the next pinch records a new baseline.
		onMulTouch = false;

        if (isPressed)
        {		
			
			if (Application.platform == RuntimePlatform.OSXPlayer ||
			    Application.platform == RuntimePlatform.IPhonePlayer || 
			    Application.platform == RuntimePlatform.Android)
			{
				if (Input.touchCount > 1)
				{
					// A press that arrives while a second finger is down keeps moveDist.
					return;
				}
			}
            moveDist = 0.0f;
        }
        else
        {
            // RoleLogic.sm_CurrentControlledRole must be set whenever a release arrives.
            RoleLogic.sm_CurrentControlledRole.SkillSelectMouseUp();
        }
    }

}
