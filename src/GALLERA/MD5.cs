namespace GALLERA
{
    using System.Text;

    /// <summary>MD5 of a UTF-8 string, as lower-case hex (the gateway login token).</summary>
    public static class MD5
    {
        public static string ComputeHashString(string s)
        {
            byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(s ?? string.Empty));
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
