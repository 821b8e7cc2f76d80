// Stand-in for the Unity zip plug-in's ZipUtil: Unzip an archive into a folder, over System.IO.Compression.
using System.IO;
using System.IO.Compression;

public class ZipUtil
{
    // Files already in the folder are overwritten.
    public static void Unzip(string zipFilePath, string location)
    {
        Directory.CreateDirectory(location);
        ZipFile.ExtractToDirectory(zipFilePath, location, true);
    }
}
