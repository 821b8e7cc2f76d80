using System.IO;

namespace Engine
{
	/// <summary>One framed packet going out on a link: the bytes written to the stream and its command number.</summary>
	public class PackageOut
	{
		public readonly int cmd;
		public readonly byte[] data;

		public PackageOut(Stream stream, int cmd)
		{
			this.cmd = cmd;
			MemoryStream ms = stream as MemoryStream;
			if (ms != null)
			{
				data = ms.ToArray();
			}
			else
			{
				stream.Position = 0;
				data = new BinaryReader(stream).ReadBytes((int)stream.Length);
			}
		}
	}

	/// <summary>One whole packet received on a link (its bytes without the length prefix).</summary>
	public class PackageIn
	{
		public readonly byte[] data;

		public PackageIn(byte[] data)
		{
			this.data = data;
		}
	}
}
