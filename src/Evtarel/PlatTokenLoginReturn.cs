namespace Evtarel
{
    /// <summary>The platform login reply under its Evtarel name, as JsonHttp.Login's callers take it (same fields).</summary>
    public class PlatTokenLoginReturn : BelvoDor.PlatTokenLoginReturn
    {
    }
}
