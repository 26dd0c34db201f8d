/*
 * Turns a string into lowercase hex by rotating each UTF-8 byte left, and turns that hex back into
 * the string. EnCrypt first shortens the input to at most 250 UTF-8 bytes and then writes two hex
 * digits per byte. DeCrypt parses the digit pairs and undoes each rotation with the same
 * position-based count. The two methods must keep the same rotation schedule, or decoding breaks.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.ValvaRia.Catalog
{
    static class CatalogCrypto
    {
        /// <summary>
        /// Shifts left by one bit and moves the old bit 7 into bit 0.
        /// </summary>
        private static Byte RotateLeft(Byte value)
        {
            bool isSet = (value & 0x80) == 0x80;
            value = (Byte)(value & 0x7F);
            value = (Byte) (value << 1);
            if (isSet)
                value = (Byte)(value | 0x01);
            return value;
        }
        /// <summary>
        /// The inverse of RotateLeft: the old bit 0 moves into bit 7.
        /// </summary>
        private static Byte RotateRight(Byte value)
        {
            bool isSet = (value & 0x01) == 0x01;
            value = (Byte) (value >> 1);
            if (isSet)
                value = (Byte)(value | 0x80);
            return value;
        }
        public static String EnCrypt(String value)
        {
            String resultValue = "";
            if (!String.IsNullOrEmpty(value))
            {
                String utfString;
                int len = value.Length;
                byte[] utfArray = Encoding.UTF8.GetBytes(value);
                int utfLen = utfArray.Length;
                // Characters are removed from the end one at a time, so a multi-byte character is
                // never split. The output is therefore at most 500 hex characters.
                while (utfLen > 250)
                {
                    utfString = value.Remove(--len);
                    utfArray = Encoding.UTF8.GetBytes(utfString);
                    utfLen = utfArray.Length;
                }
                for (int I = 0; I < utfLen; I++)
                {
                    byte b = utfArray[I];
                    // The rotation count depends on the byte position and cycles 2, 3, 4, 5, 1.
                    // For example, 0x81 at index 0 is rotated twice: 0x03 after the first turn,
                    // then 0x06.
                    for (int J = 1; J <= ((I + 1) % 5) + 1; J++)
                    {
                        b = RotateLeft(b);
                    }
                    resultValue += String.Format("{0:x2}", b);
                }
            }
            return resultValue;
        }
        private static int asciiHex2Int(byte asciiHex)
        {
            if (asciiHex <= '9')
                return asciiHex - '0';
            if (asciiHex >= 'a')
                return asciiHex - 'a' + 10;
            if (asciiHex >= 'A')
                return asciiHex - 'A' + 10;
            return 0;
        }
        public static String DeCrypt(String value)
        {
            String resultValue = "";
            if (!String.IsNullOrEmpty(value))
            {
                // With an odd length, integer division drops the last hex character.
                int len = value.Length / 2;
                byte[] utfArray = new byte[len];
                byte[] hexArray = Encoding.UTF8.GetBytes(value);
                for (int I = 0, K=0; I < len; I++, K+=2)
                {
                    byte first = hexArray[K];
                    byte second = hexArray[K + 1];

                    // Only lowercase hex is expected here, which is what EnCrypt's "x2" format
                    // writes.
                    int val = (first <= '9' ? first - '0' : first - 'a' + 10) * 16 + (second <= '9' ? second - '0' : second - 'a' + 10);
                    // Shifting left by 8 minus the count, then folding the high byte into the low
                    // byte, rotates right by the count. For 0x06 at index 0: 0x06 << 6 = 0x180,
                    // and 0x80 | 0x01 gives 0x81.
                    val <<= 8 - ((I + 1) % 5 +1);
                    utfArray[I] = (byte) ((val & 0xff) | (val >> 8));
                }
                resultValue = Encoding.UTF8.GetString(utfArray);
            }
            return resultValue;
        }
    }
}
