using System;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// DCS (CDCSS) codes as 23-bit Golay(23,12) codewords: the 12 data bits are "100" followed by
    /// the 9-bit code, the 11 check bits follow them. An inverted ("I") code is the 23-bit
    /// complement of the normal one.
    /// </summary>
    class CommonFuncticon
    {
        /// <summary>
        /// Generator polynomial x^11 + x^10 + x^6 + x^5 + x^4 + x^2 + 1.
        /// </summary>
        private const int GOLAY_GENERATOR = 0xC75;
        private const int WORD_MASK = 0x7FFFFF;

        /// <summary>
        /// "DxyzN" or "DxyzI", xyz in octal, to the 3-byte codeword with the high byte first;
        /// type 1 gives the complement (I).
        /// </summary>
        public static byte[] caculateFMnormalcode(string code, int type)
        {
            int word = golayWord(0x800 | Convert.ToInt32(code.Substring(1, 3), 8));
            if (type == 1)
            {
                word ^= WORD_MASK;
            }
            return new byte[] { (byte)(word >> 16), (byte)(word >> 8), (byte)word };
        }

        /// <summary>
        /// The inverse of caculateFMnormalcode: 3 bytes, high byte first, to "DxyzN" or "DxyzI".
        /// Bytes that hold no DCS codeword give "".
        /// </summary>
        public static string octal_code_process(byte[] dat)
        {
            int word = (dat[0] << 16) | (dat[1] << 8) | dat[2];
            string suffix = "N";
            if ((word >> 20) != 0x4)
            {
                word ^= WORD_MASK;
                suffix = "I";
            }
            int data = word >> 11;
            if ((data >> 9) != 0x4 || golayWord(data) != word)
            {
                return "";
            }
            return "D" + Convert.ToString(data & 0x1FF, 8).PadLeft(3, '0') + suffix;
        }

        /// <summary>
        /// The 12 data bits followed by the remainder of their division by the generator.
        /// </summary>
        private static int golayWord(int data)
        {
            int rem = data << 11;
            for (int bit = 22; bit >= 11; bit--)
            {
                if (((rem >> bit) & 1) != 0)
                {
                    rem ^= GOLAY_GENERATOR << (bit - 11);
                }
            }
            return (data << 11) | rem;
        }
    }
}
