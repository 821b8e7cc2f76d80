/*
 * Keeps 0–255 colour fields that animation can drive and writes them to the renderer's material
 * each LateUpdate. For shaders whose name contains Outlined/RimNoLight only a drives _AlphaValue;
 * otherwise r, g, b and a drive _TintColor. In edit mode the shared material is written, in play
 * mode the renderer's own material instance.
 */
using UnityEngine;

/// <summary>
// 支持自定义材质、TintColor，还可以支持RimNoLight中的Alpha
/// </summary>
[ExecuteInEditMode]
public class AnimatedRendererColor : MonoBehaviour
{
	[Range(0f, 255f)]
	public float r;
	[Range(0f, 255f)]
	public float g;
	[Range(0f, 255f)]
	public float b;
	[Range(0f, 255f)]
	public float a;
	
    private Renderer _renderer;

    private void OnEnable()
    {
		_renderer = GetComponent<Renderer>();
		if (_renderer == null)
		{
			Debuger.LogError("没有找到材质");
			return;
		}
		// Seeds the fields from the shared material so that enabling the component keeps the
		// current look.
		if (_renderer.sharedMaterial.shader.name.Contains("Outlined/RimNoLight"))
		{
			a = _renderer.sharedMaterial.GetFloat("_AlphaValue") * 255;
		}
		else
		{
			r = _renderer.sharedMaterial.GetColor("_TintColor").r*255;
			g = _renderer.sharedMaterial.GetColor("_TintColor").g*255;
			b = _renderer.sharedMaterial.GetColor("_TintColor").b*255;
	        a = _renderer.sharedMaterial.GetColor("_TintColor").a * 255;
		}		
		// Writes the values once at once rather than waiting for the next frame.
		LateUpdate();
    }

	void LateUpdate()
	{
		if (_renderer != null)
		{
			if (Application.isPlaying)
			{
				if (_renderer.material.shader.name.Contains("Outlined/RimNoLight"))
				{
					_renderer.material.SetFloat("_AlphaValue", a / 255);
				}
				else
				{
					_renderer.material.SetColor("_TintColor", new Color(r / 255, g / 255, b / 255, a / 255));
				}
			}
			else
			{
				if (_renderer.sharedMaterial.shader.name.Contains("Outlined/RimNoLight"))
				{
					_renderer.sharedMaterial.SetFloat("_AlphaValue", a / 255);
				}
				else
				{
					_renderer.sharedMaterial.SetColor("_TintColor", new Color(r / 255, g / 255, b / 255, a / 255));
				}
			}
		}
	}
}
