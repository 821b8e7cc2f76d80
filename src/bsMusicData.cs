/// <summary>
/// Plain record pairing a music name with its path; both strings start null because they have no
/// initializer.
/// </summary>
public class bsMusicData
{
	

    public string name;
    public string path;


    public bsMusicData()
    {
		
	}
}
