/// <summary>
/// zuobiStr starts as an empty string, so it is never null unless assigned null.
/// </summary>
public class bsZuobiInfo
{
    public int zuobiType;
    public string zuobiStr = string.Empty;
}
