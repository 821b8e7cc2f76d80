using System.Text;

/// <summary>
/// Fixed-length UTF-8 string fields of the binary streams (Extensions.Read/Write with a fixLength).
/// </summary>
public static class MyConvert
{
    /// <summary>
    /// The text up to the first zero byte.
    /// </summary>
    public static string ToString(byte[] bytes)
    {
        int len = System.Array.IndexOf(bytes, (byte)0);
        return Encoding.UTF8.GetString(bytes, 0, len < 0 ? bytes.Length : len);
    }

    /// <summary>
    /// Exactly fixLength bytes: the text cut to fit, padded with zeros.
    /// </summary>
    public static byte[] ToBytes(string value, int fixLength)
    {
        byte[] result = new byte[fixLength];
        byte[] text = Encoding.UTF8.GetBytes(value ?? string.Empty);
        System.Array.Copy(text, result, System.Math.Min(text.Length, fixLength));
        return result;
    }
}
