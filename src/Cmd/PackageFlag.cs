/*
 * Bit flags stored in a ushort; None is 0 and Compress is the single bit 16384 (0x4000).
 */
using System;

namespace Cmd
{
	[Flags]
	internal enum PackageFlag : ushort
	{
		None = 0,
		Compress = 16384,
	}
}
