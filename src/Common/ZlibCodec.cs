/*
 * Compresses and decompresses zlib data through Ionic.Zlib. Each direction has a byte-array
 * overload, an array-segment overload and a stream-to-stream overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ionic.Zlib;
using System.IO;

namespace Common
{
    public class ZlibCodec
    {
        public static byte[] Encode(byte[] buf)
        {
            return ZlibStream.CompressBuffer(buf);
        }

        public static byte[] Encode(ArraySegment<byte> buf)
        {
            using (MemoryStream msEncode = new MemoryStream())
            {
                // The ZlibStream has to be disposed before ToArray runs, so its last compressed
                // block and checksum are flushed into the memory stream.
                using (ZlibStream zlibstream = new ZlibStream(msEncode, CompressionMode.Compress))
                {
                    zlibstream.Write(buf.Array, buf.Offset, buf.Count);
                }
                return msEncode.ToArray();
            }
        }

        public static void Encode(Stream src, Stream dst)
        {
            // Passing true leaves dst open after the ZlibStream is disposed, so the caller can
            // keep using it. The source is read from its current position to its end.
            using (ZlibStream zlibstream = new ZlibStream(dst, CompressionMode.Compress, true))
            {
                src.CopyTo(zlibstream);
            }
        }

        public static byte[] Decode(byte[] buf)
        {
            return ZlibStream.UncompressBuffer(buf);
        }

        public static byte[] Decode(ArraySegment<byte> buf)
        {
           // The stream reads only Count bytes starting at Offset in the backing array, and it is
           // read-only.
           using (var msDecoded = new MemoryStream(buf.Array, buf.Offset, buf.Count, false))
            {
                using (ZlibStream zlibCodec = new ZlibStream(msDecoded, CompressionMode.Decompress))
                {
                    return zlibCodec.ReadAllBytes();
                }
            }
        }

        public static void Decode(Stream src, Stream dst)
        {
            // Passing true keeps src open after decompression ends. The decompressed bytes are
            // written to dst from its current position onward.
            using (ZlibStream zlibstream = new ZlibStream(src, CompressionMode.Decompress, true))
            {
                zlibstream.CopyTo(dst);
            }
        }
    }
}
