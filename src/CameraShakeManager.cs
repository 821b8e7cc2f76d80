/*
 * Lazily created singleton that drives one CameraShake component. The component is added to the
 * main camera's object on first use and then reused by every entry point. DoShake loads the shake
 * asset once and imports its settings. DoShake2 reimports the cached data and then overrides time,
 * speed, decay and distance. DoShake3 skips the asset and sets the shake axes directly from a type
 * code.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

public class CameraShakeManager
{
    private static CameraShakeManager _instance = null;
    private ShakeData shakeData = null;

	private ShakeData shakeData2 = null;

    public static CameraShakeManager Instance
    {
        get
        {
            return _instance ?? (_instance = new CameraShakeManager());
        }
    }

    /// <summary>
    /// Kept across calls, so shakes act on the camera that was main on first use for as long as
    /// that component exists.
    /// </summary>
    ThinksquirrelSoftware.Utilities.CameraShake _cameraShake;

    public void DoShake()
    {
        if (shakeData == null)
        {
            // Loaded on the first DoShake only; later calls reuse the cached asset.
            shakeData = AssetCacheMgr.AssetMgr.SynLoadAsset("shake.asset") as ShakeData;
        }
        if (_cameraShake == null)
        {
            _cameraShake= Camera.main.gameObject.AddComponent<ThinksquirrelSoftware.Utilities.CameraShake>();
            _cameraShake.shakeData = shakeData;
            _cameraShake.ImportShakeData();
        }
        else
        {
            _cameraShake.shakeData = shakeData;
            _cameraShake.ImportShakeData();
        }
        _cameraShake.DoShake();
    }

	public void DoShake2(float shakeTime, float shakeSpeed, float decay, float distance)
	{
		if (_cameraShake == null)
		{
			_cameraShake = Camera.main.gameObject.AddComponent<ThinksquirrelSoftware.Utilities.CameraShake>();
		}

		_cameraShake.shakeData = shakeData;
		// The explicit arguments are written after ImportShakeData, so they are the last values
		// set before DoShake runs.
		_cameraShake.ImportShakeData();
		_cameraShake.shakeTime = shakeTime;
		_cameraShake.speed = shakeSpeed;
		_cameraShake.decay = decay;
		_cameraShake.distance = distance;
		_cameraShake.DoShake();
	}

    public void DoShake3(float shakeTime, float shakeSpeed, float decay, float distance, int type = 0)
    {
        if (_cameraShake == null)
        {
            _cameraShake = Camera.main.gameObject.AddComponent<ThinksquirrelSoftware.Utilities.CameraShake>();
        }

        // Type 1 shakes only along Y by distance and type 2 only along X, both with no rotation;
        // any other value uses unit shake and rotation on all three axes.
        if (type == 1)
        {
            _cameraShake.shakeAmount = new Vector3(0f, distance, 0f);
            _cameraShake.rotationAmount = new Vector3(0f, 0f, 0f);
        }else if(type ==2)
        {
            _cameraShake.shakeAmount = new Vector3(distance, 0f, 0f);
            _cameraShake.rotationAmount = new Vector3(0f, 0f, 0f);
        }
        else
        {
            _cameraShake.shakeAmount = new Vector3(1f, 1f, 1f);
            _cameraShake.rotationAmount = new Vector3(1f, 1f, 1f);
        }
        
        _cameraShake.shakeTime = shakeTime;
        _cameraShake.speed = shakeSpeed;
        _cameraShake.decay = decay;
        _cameraShake.distance = distance;
        _cameraShake.DoShake();
    }
	
}
