/*
 * Turns a string into lowercase hex text and back, by rotating the bits of each UTF-8 byte.
 * EnCrypt first cuts the input until its UTF-8 form fits in 250 bytes. It then rotates byte i left
 * by ((i + 1) % 5) + 1 bits, so the rotation counts repeat 2, 3, 4, 5, 1. DeCrypt reads two hex
 * characters per byte and undoes the same rotation counts by position. Exceptions in either method
 * are passed to Core.GenerateError.
 */
using System;
using System.Text;

namespace TORLATIX.Core
{
    /// <summary>
    /// 2018-04-14 uprava specifikacie spojena s funkciou EnCrypt na bloky po max 250 bytoch (????)
    /// </summary>
    public static class CatalogCrypto
    {
        #region RotateLeft, RotateRight
        /// <summary>
        /// Rotates left by one bit within the byte. For example 0x81 becomes 0x03: the top bit
        /// moves to bit 0.
        /// </summary>
        static byte RotateLeft(byte value) {
            //Save the leftmost bit to carry
            bool leftBit = (value & 0x80) == 0x80;

            //Clear the leftmost bit
            value &= 0x7F;

            //Shift left one bit
            value <<= 1;

            //Put the carried bit on the right
            if (leftBit)
                value |= 0x01;
            return value;
        }

        /// <summary>
        /// Rotates right by one bit within the byte. For example 0x03 becomes 0x81.
        /// </summary>
        static byte RotateRight(byte value) {
            //Save the rightmost bit to carry
            bool rightBit = (value & 0x01) == 0x01;
            //Shift right one bit
            value >>= 1;
            //Put the carried bit on the left
            if (rightBit)
                value |= 0x80;

            return value;
        }
        #endregion RotateLeft, RotateRight

        #region public EnCrypt, DeCrypt, asciiHex2Int
        /// <summary>
        /// Returns an empty string for null or empty input. The output has two hex characters per
        /// byte kept.
        /// </summary>
        public static string EnCrypt(string value) {
            string res = "";
            if (!string.IsNullOrEmpty(value)) {
                try {
                    //kontrola dlzky a orezanie o znak
                    //specifikacia: 250 max;
                    string s;
                    int cnt = value.Length; //vyska zasobnika;
                    byte[] buf = System.Text.Encoding.UTF8.GetBytes(value);
                    int len = buf.Length;
                    // Drops one more trailing character from the original string on each pass,
                    // until the encoded form is at most 250 bytes.
                    while (len > 250) {
                        s = value.Remove(--cnt);
                        buf = System.Text.Encoding.UTF8.GetBytes(s);
                        len = buf.Length;
                    }

                    //vlastna sifra
                    for (int i = 0; i < len; i++) {
                        byte b = buf[i];

                        // The rotation count depends only on the position. At i = 0 it is (1 % 5)
                        // + 1 = 2 rotations, and at i = 4 it is (5 % 5) + 1 = 1.
                        for (int cycle = 1; cycle <= ((i + 1) % 5) + 1; cycle++) {
                            b = RotateLeft(b);
                        }
                        res += string.Format("{0:x2}", b);
                    }
                } catch (Exception ex) {
                    // If an exception happens part way through, the hex built so far is returned.
                    Core.GenerateError(nameof(CatalogCrypto), nameof(EnCrypt), 1, ex);
                }
            }
            return res;
        }


        /// <summary>
        /// Maps '0'-'9', 'a'-'f' and 'A'-'F' to their values 0 to 15.
        /// </summary>
        private static int asciiHex2Int(byte asciiHex) {
            if (asciiHex <= 57)
                return asciiHex - '0';
            else if (asciiHex >= 97) return asciiHex - 'a' + 10;
            else if (asciiHex >= 65) return asciiHex - 'A' + 10;
            return 0;
        }


        public static string DeCrypt(string value) {
            string res = "";
            if (!string.IsNullOrEmpty(value)) {
                try {
                    // An odd trailing character is ignored, because the integer division drops it.
                    int lenS = value.Length / 2;
                    var outArray = new byte[lenS];

                    int i, j;
                    var temp = System.Text.Encoding.UTF8.GetBytes(value);


                    for (i = 0, j = 0; i < lenS; i++) {
                        byte hbv = temp[j];
                        byte lbv = temp[j + 1];

                        // Characters above '9' are shifted down by a further 39, which maps
                        // 'a'-'f' to 10-15.
                        Int32 hi = (hbv <= 57 ? hbv - '0' : hbv - '0' - 39) * 16;
                        Int32 low = (lbv <= 57 ? lbv - '0' : lbv - '0' - 39);

                        // Shifting left by 8 - n and then folding the high bits back into the low
                        // byte rotates the byte right by n. At i = 0, n = 2, so the shift is 6.
                        Int32 value16 = (hi + low) << (8 - (((i + 1) % 5) + 1));
                        outArray[i] = (byte)((value16 & 0xff) | (value16 >> 8));

                        j += 2;
                    }
                    res = System.Text.Encoding.UTF8.GetString(outArray);
                } catch (Exception ex) {
                    Core.GenerateError(nameof(CatalogCrypto), nameof(DeCrypt), 1, ex);
                }

            }
            return res;
        }
        #endregion public EnCrypt, DeCrypt, asciiHex2Int
    }
}
