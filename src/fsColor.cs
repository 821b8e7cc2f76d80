/*
 * Holds shared colours in two forms. String constants are bracketed hex colour tags, with End
 * closing a tagged span. Static Color fields are for code that sets colours directly.
 * GetQualityColor turns a numeric quality into one of the tags.
 */
using UnityEngine;

public class fsColor
{
    #region end
    /// <summary>
    /// Appended after coloured text to end the colour span opened by one of the tags below.
    /// </summary>
    public const string End = "[-]";
    #endregion

    #region color code
    public const string FontDefault = "[b3ab9b]";
    public const string Red = "[9e4040]";
    public const string White = "[eae1d8]";
    public const string Green = "[82dc69]";
    public const string Blue = "[7ac7ee]";
    public const string Purple = "[e788ff]";
    public const string Orange = "[ffac4b]";
    public const string Ancient = "[fcf032]";
    public const string Grey = "[4d4d4d]";
    public const string GreenUp = "[5db668]";
    public const string Pale = "[887d68]";
    public const string Brown = "[ae986d]";
    public const string CurrentNormal = "[ffbd4b]";
    public const string NoqualityItem = "[cdab7b]";
	#endregion

    /// <summary>
    /// Maps 1 to White, 2 to Green, 3 to Blue, 4 to Purple, 5 to Orange and 6 to Ancient. Any other
    /// number returns an empty string, so prefixing the result leaves the text uncoloured.
    /// </summary>
    public static string GetQualityColor(int nQuality)
    {
        string result = string.Empty;

        switch (nQuality)
        {
            case 1:
                result = White; break;
            case 2:
                result = Green; break;
            case 3:
                result = Blue; break;
            case 4:
                result = Purple; break;
            case 5:
                result = Orange; break;
            case 6:
                result = Ancient; break;
            default: 
                break;
        }
        return result;
    }

    /// <summary>
    /// Plain public static fields, so assigning one changes the colour for every reader.
    /// </summary>
    public static Color C_WHITE = new Color(1.0f, 1.0f, 1.0f);
    public static Color C_RED = new Color(0.6196f, 0.251f, 0.251f);
    public static Color C_GREEN = new Color(0.3647f, 0.7137f, 0.4078f);
    public static Color C_GREY = new Color(0.300f, 0.300f, 0.300f);
    public static Color C_BROWN = new Color(0.702f, 0.6706f, 0.6078f);
    public static Color C_BATTLEGREY = new Color(0.5882f, 0.56f, 0.5058f);
    public static Color C_BATTLEWHITE = new Color(0.94f, 0.91f, 0.83f);
    public static Color C_DIFCT_GREEN = new Color(0.7137f, 0.9451f, 0.4863f);
    public static Color C_DIFCT_ORANGE = new Color(0.9843f, 0.6706f, 0.3922f);
    public static Color C_DIFCT_RED = new Color(1.0f, 0.5882f, 0.6471f);
}
