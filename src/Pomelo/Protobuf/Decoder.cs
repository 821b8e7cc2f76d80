/*
 * Decodes protobuf-style base-128 varints from byte arrays: decodeUInt32 sums the low seven bits
 * of each byte until one below 0x80, and decodeSInt32 undoes zigzag signing.
 */
namespace Pomelo.Protobuf
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class Decoder
    {
        public static uint decodeUInt32(int offset, byte[] bytes, out int length)
        {
            uint num = 0;
            length = 0;
            for (int i = offset; i < bytes.Length; i++)
            {
                length++;
                uint num3 = Convert.ToUInt32(bytes[i]);
                // Group k is weighted by 2^(7k): bytes {0xAC, 0x02} give 44*1 + 2*128 = 300, with
                // length 2.
                num += Convert.ToUInt32(((double) (num3 & 0x7f)) * Math.Pow(2.0, (double) (7 * (i - offset))));
                if (num3 < 0x80)
                {
                    break;
                }
            }
            return num;
        }

        public static uint decodeUInt32(byte[] bytes)
        {
            int num;
            return decodeUInt32(0, bytes, out num);
        }

        public static int decodeSInt32(byte[] bytes)
        {
            uint n = decodeUInt32(bytes);
            int num2 = (n % 2) == 1 ? -1 : 1;
            // Odd n is negative: n=3 gives (1+3)/2 = 2, so -2; n=4 gives 2.
            return Convert.ToInt32(((n % 2) + n) / 2 * num2);
        }
    }
}
