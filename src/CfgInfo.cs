/// <summary>
/// Plain settable record of a name, url and integer id.
/// </summary>
public class CfgInfo
{
    public CfgInfo() { }
    public string name { get; set; }
    public string url { get; set; }
    public int id { get; set; }
}
