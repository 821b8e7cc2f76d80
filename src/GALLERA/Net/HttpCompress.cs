/*
 * Compression options for HTTP content, numbered 0 to 4, with None as 0.
 */
namespace GALLERA.Net
{
	public enum HttpCompress : int
	{
		None = 0,
		gzip = 1,
		flate = 2,
		zlib = 3,
		lzw = 4,
	}
}
