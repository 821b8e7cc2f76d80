/*
 * Rescales an effect object in two separate ways: its transform is adjusted until its world x
 * scale equals a target, and its child particle systems have start speed and start size multiplied
 * by a factor. The inspector-backed properties apply a change as soon as it is set. The old
 * particle factor is divided out before a new one is applied, so factors do not stack. Modify
 * applies both adjustments to an Fx instance from outside.
 */
using UnityEngine;

public class FxModifier : MonoBehaviour
{
    [SerializeField]
    [SetProperty("AutoSet")]
    private bool _autoSet = false;
    [SerializeField]
    [SetProperty("ScaleSize")]
    private float _scaleSize = 1f;
    [SerializeField]
    [SetProperty("LossyScale")]
    private float _lossyScale = 1f;

    /// <summary>
    /// _bIsModified and _fLastScale hold the factor last applied by ModifyParticles, so
    /// ResetParticles can divide it back out.
    /// </summary>
    private bool _bIsModified = false;
    private float _fLastScale = 1f;
    public float ScaleSize
    {
        get
        {
            return _scaleSize;
        }
        set
        {
            // Zero or negative factors are ignored, and _fLastScale is only set from here, so
            // ResetParticles never divides by zero.
            if (value <= 0f)
            {
                return;
            }
            // Example: factor 2 is active and 3 is set; the reset divides by 2, then 3 is applied,
            // leaving the particles at three times their base values.
            ResetParticles();
            _scaleSize = value;
            ModifyParticles();
        }
    }
    public float LossyScale
    {
        get
        {
            return _lossyScale;
        }
        set
        {
            if (value <= 0f)
            {
                return;
            }
            _lossyScale = value;
            ModifyScale();
        }
    }
    public bool AutoSet
    {
        get
        {
            return _autoSet;
        }
        set
        {
            // Both scales are taken from the root transform's x scale; the assigned value only
            // sets the flag.
            ScaleSize = transform.root.localScale.x;
            LossyScale = transform.root.localScale.x;
            _autoSet = value;
        }
    }

    public void Modify(Fx fx, float scaleSize, float lossyScale)
    {
        _scaleSize = scaleSize;
        _lossyScale = lossyScale;
        Modify(fx);
    }
    public void Modify(Fx fx)
    {
        // Multiplying local scale by the target over the current world x scale makes world x scale
        // equal the target: with world 0.5 and target 1, local scale doubles.
        Vector3 lossyScale = fx.mInstance.transform.lossyScale;
        fx.mInstance.transform.localScale *= (_lossyScale / lossyScale.x);

        ParticleSystem[] particleSystemArr = fx.mInstance.GetComponentsInChildren<ParticleSystem>();
        if (particleSystemArr.Length == 0)
        {
            return;
        }
        // Unlike ModifyParticles, this does not set _bIsModified, so ResetParticles will not undo
        // these multiplications.
        for (int i = 0; i < particleSystemArr.Length; i++)
        {
            particleSystemArr[i].startSpeed *= _scaleSize;
            particleSystemArr[i].startSize *= _scaleSize;
        }
    }

    private void ResetParticles()
    {
        if (!_bIsModified)
        {
            return;
        }
        ParticleSystem[] particleSystemArr = gameObject.GetComponentsInChildren<ParticleSystem>();

        for (int i = 0; i < particleSystemArr.Length; i++)
        {
            particleSystemArr[i].startSpeed /= _fLastScale;
            particleSystemArr[i].startSize /= _fLastScale;
        }
        _bIsModified = false;
        Debuger.Log("Reset: " + _fLastScale);

        _fLastScale = 1f;
    }
    private void ModifyScale()
    {
        Vector3 lossyScale = transform.lossyScale;
        transform.localScale *= (_lossyScale / lossyScale.x);
    }
    private void ModifyParticles()
    {
        ParticleSystem[] particleSystemArr = gameObject.GetComponentsInChildren<ParticleSystem>();
        if (particleSystemArr.Length == 0)
        {
            return;
        }
        for (int i = 0; i < particleSystemArr.Length; i++)
        {
            particleSystemArr[i].startSpeed *= _scaleSize;
            particleSystemArr[i].startSize *= _scaleSize;
        }
        _bIsModified = true;
        _fLastScale = _scaleSize;
        Debuger.Log("ModifyParticles: " + _scaleSize);
    }
}
