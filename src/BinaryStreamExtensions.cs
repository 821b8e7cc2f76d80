/*
 * Reads and writes primitive values on a Stream in little-endian byte order, as the layer under
 * Extensions.Read<T>/Write<T>. Each read fills a new array of the type's size through ReadBytes
 * and decodes it with BinaryPrimitives. Each write encodes into a small stack buffer and writes
 * that buffer whole. A bool travels as one byte, and the read and write overloads pair up type for
 * type, so a value written comes back unchanged.
 */
using System;
using System.Buffers.Binary;
using System.IO;

/// <summary>
/// The primitive reads and writes under Extensions.Read&lt;T&gt;/Write&lt;T&gt;: little-endian binary,
/// bool as one byte. A read past the end of the stream throws EndOfStreamException.
/// </summary>
public static class BinaryStreamExtensions
{
    public static byte[] ReadBytes(this Stream s, int count)
    {
        byte[] buffer = new byte[count];
        // ReadExactly keeps reading until count bytes have arrived, so a short Stream.Read cannot
        // leave zeros at the end. A stream that ends first throws EndOfStreamException, and a
        // count of zero returns an empty array.
        s.ReadExactly(buffer, 0, count);
        return buffer;
    }

    /// <summary>
    /// Any nonzero byte reads as true, so 0x02 gives true, while Write(bool) only ever emits 1 or
    /// 0.
    /// </summary>
    public static void Read(this Stream s, out bool value) { value = s.ReadBytes(1)[0] != 0; }
    public static void Read(this Stream s, out byte value) { value = s.ReadBytes(1)[0]; }
    /// <summary>
    /// The cast keeps the bit pattern, so byte 0xFF reads as -1.
    /// </summary>
    public static void Read(this Stream s, out sbyte value) { value = (sbyte)s.ReadBytes(1)[0]; }
    public static void Read(this Stream s, out ushort value) { value = BinaryPrimitives.ReadUInt16LittleEndian(s.ReadBytes(2)); }
    public static void Read(this Stream s, out short value) { value = BinaryPrimitives.ReadInt16LittleEndian(s.ReadBytes(2)); }
    /// <summary>
    /// Bytes 01 00 00 00 read as 1, and 00 00 00 01 read as 16777216.
    /// </summary>
    public static void Read(this Stream s, out uint value) { value = BinaryPrimitives.ReadUInt32LittleEndian(s.ReadBytes(4)); }
    public static void Read(this Stream s, out int value) { value = BinaryPrimitives.ReadInt32LittleEndian(s.ReadBytes(4)); }
    public static void Read(this Stream s, out ulong value) { value = BinaryPrimitives.ReadUInt64LittleEndian(s.ReadBytes(8)); }
    public static void Read(this Stream s, out long value) { value = BinaryPrimitives.ReadInt64LittleEndian(s.ReadBytes(8)); }
    /// <summary>
    /// The four bytes are taken as the float's bit pattern, so -0.0 keeps its sign.
    /// </summary>
    public static void Read(this Stream s, out float value) { value = BinaryPrimitives.ReadSingleLittleEndian(s.ReadBytes(4)); }
    public static void Read(this Stream s, out double value) { value = BinaryPrimitives.ReadDoubleLittleEndian(s.ReadBytes(8)); }

    public static void Write(this Stream s, bool value) { s.WriteByte(value ? (byte)1 : (byte)0); }
    public static void Write(this Stream s, byte value) { s.WriteByte(value); }
    /// <summary>
    /// -1 is written as 0xFF, which Read(out sbyte) turns back into -1.
    /// </summary>
    public static void Write(this Stream s, sbyte value) { s.WriteByte((byte)value); }
    /// <summary>
    /// The span lives on the stack, so a write allocates nothing. 0x1234 goes out as 34 12.
    /// </summary>
    public static void Write(this Stream s, ushort value) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, short value) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteInt16LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, uint value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, int value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, ulong value) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, long value) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, float value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteSingleLittleEndian(b, value); s.Write(b); }
    public static void Write(this Stream s, double value) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(b, value); s.Write(b); }
}
