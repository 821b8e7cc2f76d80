/*
 * Scrolls the main texture offset of this object's renderer at ScrollX and ScrollY units per
 * second, in the negative direction. In Meshs mode it scrolls every frame. In Particles mode it
 * scrolls only while the particle system plays, starting after its startDelay, and it snaps the
 * offset back to zero when emission starts and whenever the system is not playing.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
	public float ScrollX;
	public float ScrollY;
	private ParticleSystem _particleSystem;
    private bool _isEmitting;
    /// <summary>
    /// Seconds counted since the particle system started playing; reset to zero once emission
    /// begins and again when playback stops.
    /// </summary>
    private float _fTimeAge;
    public enum ScrollTarget
	{
		Particles = 1,
		Meshs,
	}

	public ScrollTarget scrollTarget = ScrollTarget.Particles;

	// Use this for initialization
	void Start ()
	{
        if (scrollTarget == ScrollTarget.Meshs)
        {
            
        }
        else if (scrollTarget == ScrollTarget.Particles)
        {
            _particleSystem = GetComponent<ParticleSystem>();
            if (_particleSystem == null)
            {
                Debuger.LogError("没有找到粒子！");
            }
        }        
    }
	
	// Update is called once per frame
	void Update ()
	{
        if (scrollTarget == ScrollTarget.Meshs)
        {
            GetComponent<Renderer>().material.mainTextureOffset += new Vector2(-ScrollX * Time.deltaTime, -ScrollY * Time.deltaTime);
        }
        else if (scrollTarget == ScrollTarget.Particles)
        {
            if (_particleSystem.isPlaying)
            {
                _fTimeAge += Time.deltaTime;
                // Example: with startDelay 0.5 the offset stays put for the first half second of
                // playback, then resets to zero, and scrolling begins on that same frame because
                // _isEmitting is already true below.
                if (!_isEmitting && _fTimeAge >= _particleSystem.startDelay)
                {
                    _isEmitting = true;
                    _fTimeAge = 0;
                    GetComponent<Renderer>().material.mainTextureOffset = Vector2.zero;
                }
                if (_isEmitting)
                {
                    GetComponent<Renderer>().material.mainTextureOffset += new Vector2(-ScrollX * Time.deltaTime, -ScrollY * Time.deltaTime);
                }
            }
            else
            {
                GetComponent<Renderer>().material.mainTextureOffset = Vector2.zero;
                _fTimeAge = 0;
                _isEmitting = false;
            }
        }
    }
}
