/// <summary>
/// Pairs an integer r with a json_login_data d; it has no behaviour.
/// </summary>
public class json_login
{
    public int r;
    public json_login_data d;
}
