using System.IO;

namespace Common
{
	/// <summary>Stream helpers of the network code.</summary>
	public static class StreamExtensions
	{
		/// <summary>Reads the stream to its end (for streams without a length, such as a zlib stream).</summary>
		public static byte[] ReadAllBytes(this Stream stream)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				stream.CopyTo(ms);
				return ms.ToArray();
			}
		}
	}
}
