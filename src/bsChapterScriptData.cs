using ICSharpCode.SharpZipLib.Zip;

///<summary>
///@brief bsChapterScriptData.cs .
///@brief bsChapterScriptData.cs 。
///</summary>
public class bsChapterScriptData
{
    /// <summary>
    /// One script entry for a chapter, keyed by id.
    /// </summary>
    public int id;
    public string content = string.Empty;
}
