// Stand-in for NGUI: UILabel, a text widget.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";
	public UIFont bitmapFont;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
