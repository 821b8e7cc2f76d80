// Stand-in for the camera-shake plug-in (ThinksquirrelSoftware.Utilities): CameraShake and its ShakeData asset.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class ShakeData : ScriptableObject
    {
        public Vector3 shakeAmount = Vector3.one;
        public Vector3 rotationAmount = Vector3.one;
        public float distance = 0.1f;
        public float speed = 50f;
        public float decay = 0.2f;
        public float shakeTime = 0.5f;
    }

    public class CameraShake : MonoBehaviour
    {
        public Vector3 shakeAmount = Vector3.one;
        public Vector3 rotationAmount = Vector3.one;
        public float distance = 0.1f;
        public float speed = 50f;
        public float decay = 0.2f;
        public float shakeTime = 0.5f;
        public ShakeData shakeData;

        private float _elapsed = -1f;
        private Vector3 _posOffset;
        private Quaternion _rotOffset = Quaternion.identity;

        public void ImportShakeData()
        {
            if (shakeData == null)
                return;
            shakeAmount = shakeData.shakeAmount;
            rotationAmount = shakeData.rotationAmount;
            distance = shakeData.distance;
            speed = shakeData.speed;
            decay = shakeData.decay;
            shakeTime = shakeData.shakeTime;
        }

        public void DoShake()
        {
            _elapsed = 0f;
        }

        // The offset of the last frame is taken off before the new one is put on, so whatever else
        // moves the camera keeps working.
        void LateUpdate()
        {
            if (_elapsed < 0f)
                return;
            transform.localPosition -= _posOffset;
            transform.localRotation = transform.localRotation * Quaternion.Inverse(_rotOffset);
            _posOffset = Vector3.zero;
            _rotOffset = Quaternion.identity;
            _elapsed += Time.deltaTime;
            if (_elapsed >= shakeTime)
            {
                _elapsed = -1f;
                return;
            }
            float amp = distance * Mathf.Exp(-decay * _elapsed) * (1f - _elapsed / shakeTime);
            float t = _elapsed * speed;
            Vector3 noise = new Vector3(Mathf.Sin(t), Mathf.Sin(t * 1.3f + 1f), Mathf.Sin(t * 0.7f + 2f));
            _posOffset = Vector3.Scale(shakeAmount, noise) * amp;
            _rotOffset = Quaternion.Euler(Vector3.Scale(rotationAmount, noise) * amp);
            transform.localPosition += _posOffset;
            transform.localRotation = transform.localRotation * _rotOffset;
        }
    }
}
