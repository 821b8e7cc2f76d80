/// <summary>
/// Localized text entry. dbToGDB splits the '|'-separated text_d and pic_d into arrays, and
/// tex_od_0 and pic_od_0 return the first element, or "undefined" when the array is empty. Both
/// getters read Length, so dbToGDB must run before either getter is used; otherwise the arrays are
/// still null.
/// </summary>
public class bsMultiplexLanguageData
{
	public string   key_d = string.Empty;
	public string   text_d = "undefined";
	public string   pic_d = "undefined";

	public string   key_od = string.Empty;
	public string[] text_od;
	public string[] pic_od;

    public string tex_od_0
    {
        get
        {
            if (text_od.Length > 0)
                return text_od[0];
            else
                return "undefined";
        }
    }

    public string pic_od_0
    {
        get
        {

            if (pic_od.Length > 0)
                return pic_od[0];
            else
                return "undefined";
        }
    }
	
	public void  dbToGDB()
	{
		key_od = key_d;
		text_od = bsStrAnsy.strTrans_Dot_String(text_d,'|');
		pic_od = bsStrAnsy.strTrans_Dot_String(pic_d,'|');
    }
}
