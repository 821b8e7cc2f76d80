/*
 * Clips child particle systems to the soft-clip area of the nearest parent UIPanel. Start checks
 * the panel, loads the clipping shader and runs Clip once. Clip gets the area from CalcClipArea
 * and writes it into each particle material, along with a render queue set from the panel's.
 */
using System;
using UnityEngine;
//用来clip粒子系统
[ExecuteInEditMode]
public class ParticleSystemClipper : MonoBehaviour
{
	/// 裁切类型 
	public enum clipType
	{
		pvpReward,
		OreReward,
	}
	

	private const string ShaderName = "Custom/myAdditive";
	private const float ClipInterval = 1;	// 检测clip区域变化的间隔
	private UIPanel m_targetPanel;
	
	private Shader m_shader;

	public clipType currentClipType;
	private void Start()
	{
		m_targetPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		if(m_targetPanel == null)
		{
			// Start throws rather than clipping, so the particle materials keep their own shader.
			throw new ArgumentNullException("Cann't find the right UIPanel");
		}
		if(m_targetPanel.clipping != UIDrawCall.Clipping.SoftClip)
		{
			throw new InvalidOperationException("Don't need to clip");
		}
		
		m_shader = Shader.Find(ShaderName);
		Clip();
	}
	
	private Vector4 CalcClipArea()
	{
		Vector4 clipArea = new Vector4();
		Vector4 panelClipRange = m_targetPanel.finalClipRegion;
		// Turns the panel's center-and-size region into edges: center x 0 with width 400 gives
		// left -200 and right 200.
		clipArea.x = panelClipRange.x - panelClipRange.z / 2f;
		clipArea.y = panelClipRange.y - panelClipRange.w / 2f;
		clipArea.z = panelClipRange.x + panelClipRange.z / 2f;
		clipArea.w = panelClipRange.y + panelClipRange.w / 2f;
		
		UIRoot uiRoot = FindObjectOfType<UIRoot>();
		float uiRootHeight = 2f;
		float curAspect     = (float)Screen.width / (float)Screen.height;
		float desiredAspect = (float)uiRoot.manualWidth / (float)uiRoot.manualHeight;
		float widthClipArea = 0f;
		Vector4 resultClipArea = new Vector4();

		if(currentClipType == clipType.pvpReward)
		{
			widthClipArea = (1f / curAspect + 1f / desiredAspect)/2f - 1f/(curAspect * desiredAspect*10f);
			
			// Y edges map the manual height onto a span of 2. X edges scale by screen aspect over
			// manual width, then widen by widthClipArea on each side.
			resultClipArea.x = - widthClipArea + clipArea.x * curAspect / uiRoot.manualWidth;
			resultClipArea.y = clipArea.y * uiRootHeight / uiRoot.manualHeight;
			resultClipArea.z = widthClipArea + clipArea.z * curAspect / uiRoot.manualWidth;
			resultClipArea.w = clipArea.w * uiRootHeight / uiRoot.manualHeight;
		}
		else if (currentClipType == clipType.OreReward)
		{
			widthClipArea =  (1f / curAspect + 1f / desiredAspect)/2f - 1f/(curAspect * desiredAspect*10f) -0.1f;
			// OreReward keeps fixed horizontal edges and derives only the vertical ones from the
			// panel.
			resultClipArea.x = -1.12f ;   //? patch
			resultClipArea.y = clipArea.y * uiRootHeight / uiRoot.manualHeight;
			resultClipArea.z = 1.12f;	//? patch
			resultClipArea.w = clipArea.w * uiRootHeight / uiRoot.manualHeight;
		}


		
		
		Debuger.Log(resultClipArea);
		
		return resultClipArea;
	}
	
	private void Clip()
	{
		Vector4 clipArea = CalcClipArea();
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in particleSystems)
		{
			// Editing sharedMaterial gives every renderer sharing it the same queue, shader and
			// area.
			Material material = p.GetComponent<Renderer>().sharedMaterial;
			material.renderQueue = m_targetPanel.startingRenderQueue + 30;
			if(material.shader.name != ShaderName)
			{
				material.shader = m_shader;
			}
			material.SetVector("_Area", clipArea);
		}
	}
	
	private void OnDestroy()
	{
	}
}
