// Stand-in for NGUI: UISprite, a widget showing a named sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	public override Material material
	{
		get { return atlas != null ? atlas.spriteMaterial : base.material; }
	}
}
