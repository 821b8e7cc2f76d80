/*
 * Animates a sweeping flash over an NGUI sprite by setting shader properties on its draw call's
 * shared material. init moves the sprite onto a cloned atlas whose cloned material uses the named
 * shader and the flash textures. Update then either pushes user-set values each frame or runs a
 * three-state cycle: pick a random wait, wait, then sweep _uvMove from 1 to -1 while fading
 * _CpenTexAdd. Because the material is shared, the values reach every renderer that uses it.
 */
using UnityEngine;

public class bsSpritTexMove : MonoBehaviour 
{
	/// <summary>
	/// When true, Update only writes the two userControl values, and the automatic cycle does not
	/// run.
	/// </summary>
	public bool userControlMove=false;
	public bool moveLeftRight=false;
	public float userControlMoveValue=0;
	public float userControlFadedValue=0;
	
	public float AlphaFadedTime=0.5f;//<=0 for no inout
	/// <summary>
	/// The wait between sweeps is JiangeTime plus a random 0 to JiangeRandomTime. The sweep lasts
	/// gunDongTime plus a random 0 to gunDongRandomTime.
	/// </summary>
	public float JiangeTime=0.5f;
	public float JiangeRandomTime=2.5f;
	public float gunDongTime=0.5f;
	public float gunDongRandomTime=0.0f;
	
	public Texture flashTex;
	public Texture flashTex_Mask;
	
	/// <summary>
	/// Cycle state: 0 starts a new cycle, 1 waits and 2 sweeps.
	/// </summary>
	int inState=0;
	float lastJiangeTime=0;
	float lastGunDongTime=0;
	float lastJiangeAge=0;
	float lastFadeAge=0;
	float lastGunDongAge=0;

	UISprite me=null;
	Material meMt;
	
	void Awake()
	{
	}
	
	void Start () 
	{
		init();
	}
	
	float age = 0.0f;
	void Update () 
	{
		if(userControlMove)
		{
			if(me.drawCall!=null)
			{
				me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_uvMove", userControlMoveValue);
				me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAdd", userControlFadedValue);
				me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAddMask", 1);
			}
			return;
		}
		switch(inState)
		{
			case 0:
			{//隔
				inState=1;
				// With the defaults the wait falls between 0.5 s and 3 s.
				lastJiangeTime=JiangeTime+Random.Range(0,JiangeRandomTime);
				lastJiangeAge=0;
				lastGunDongAge=0;
				lastFadeAge=0;
				if( me.drawCall != null ){
					me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_uvMove", moveLeftRight?1:-1);
				}
			}
			break;
			case 1:
			{
				lastJiangeAge+=Time.deltaTime;

				if(lastJiangeAge>=lastJiangeTime)
				{
					inState=2;
					lastGunDongTime=gunDongTime+Random.Range(0,gunDongRandomTime);
					lastGunDongAge=0;
					// The fade clock starts at minus half the sweep length, so fading begins
					// midway through the sweep.
					lastFadeAge=-lastGunDongTime*0.5f;

					if( flashTex_Mask != null && me.drawCall != null )
					{
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex2", flashTex_Mask);
					}
					if( flashTex != null && me.drawCall != null )
					{
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex3", flashTex);
					}
				}
				
				if( me.drawCall != null )
				{
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_uvMove", moveLeftRight?1:-1);
				}
			}
			break;
			case 2:
			{
				lastGunDongAge+=Time.deltaTime;
				lastFadeAge+=Time.deltaTime;
				if(lastGunDongAge>lastGunDongTime)
				{
					// The reset age makes this frame draw uvAddTime = 1, the sweep's start
					// position, before state 0 runs next frame.
					lastGunDongAge=0;
					inState=0;
				}
				// Maps sweep progress from 0..1 to 1..-1, so halfway gives 0; the result is then
				// clamped to [-1, 1].
				float uvAddTime=1-(lastGunDongAge/lastGunDongTime)*2;
				if(uvAddTime>1)
				{
					uvAddTime=1;
				}
				
				if(uvAddTime<-1)
				{
					uvAddTime=-1;
				}
				
				float cpenTexAdd=Mathf.Max(0,-uvAddTime);
				
				if(me.drawCall!=null)
				{
					me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_uvMove", moveLeftRight?(-uvAddTime):uvAddTime);
					if(AlphaFadedTime>0.000001f)
					{
						// Once lastFadeAge passes 0, the value drops from 1 to 0 over
						// AlphaFadedTime. With a 0.5 s sweep and AlphaFadedTime 0.5, lastFadeAge
						// starts at -0.25, so at sweep age 0.5 the value is 1 - 0.25/0.5 = 0.5.
						float fadedValue=1-Mathf.Max(Mathf.Min(1,lastFadeAge/AlphaFadedTime),0);
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAdd", fadedValue);
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAddMask",1);
					}
					else
					{
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAdd", 1);
						me.drawCall.GetComponent<Renderer>().sharedMaterial.SetFloat("_CpenTexAddMask",1);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Called from Start before any Update reads me. A sprite with no atlas makes transAtlas return
	/// null, and reading spriteMaterial from it then throws.
	/// </summary>
	public void init()
	{
		inState=0;
		me=this.GetComponent<UISprite>();
		UIAtlas newAtlas = transAtlas(me.atlas, "Unlit/Transparent Colored", "_slash");
		meMt=newAtlas.spriteMaterial;
		meMt.SetFloat("_CpenTexAdd", 1);
		meMt.SetFloat("_CpenTexAddMask", 1);

		if(flashTex!=null)
		{
			meMt.SetTexture("_MainTex3", flashTex);
		}
		
		if(flashTex_Mask!=null)
		{
			meMt.SetTexture("_MainTex2", flashTex_Mask);
		}
		
		me.atlas=newAtlas;

	}
	
	/// <summary>
	/// Clones the atlas and its material, applies the shader found by name or loaded from
	/// Resources, and parents the clone under a holder object. Returns null when the atlas is null
	/// or no shader is found.
	/// </summary>
	public static UIAtlas transAtlas(UIAtlas oldAtlas,string shaderName,string newAtlasName)
	{
		if( oldAtlas == null )
		{
			return null;
		}

		Shader shader = Shader.Find( shaderName );
		if( !shader )
		{
			shader = ( Shader )Resources.Load( shaderName, typeof( Shader ) );
			if( !shader )
			{
				return null;
			}
		}

		// All clones share one holder object that is kept across scene loads and created on first
		// use.
		GameObject otherAtlasDirGo = GameObject.Find( "ortherAtlasDir" );

		UIAtlas newAtlas = UnityEngine.Object.Instantiate( oldAtlas ) as UIAtlas;

		if( !otherAtlasDirGo )
		{
			otherAtlasDirGo = new GameObject( "ortherAtlasDir" );
			GameObject.DontDestroyOnLoad( otherAtlasDirGo );
		}

		newAtlas.transform.parent = otherAtlasDirGo.transform;
		
		// The material is cloned too, so the shader change leaves the original atlas material
		// untouched.
		Material newMat = UnityEngine.Object.Instantiate( newAtlas.spriteMaterial ) as Material;
		newMat.shader = shader;
		newAtlas.spriteMaterial=newMat;
		newAtlas.name=oldAtlas.name+newAtlasName;

		return newAtlas;
	}

}
