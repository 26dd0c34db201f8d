/*
 * Reversibly scrambles a string into a hex string and restores it. EnCrypt takes the string's
 * UTF-8 bytes, cutting the text down to at most 125 bytes first. It then rotates each byte left a
 * number of times that depends on its position and writes it as two uppercase hex digits. DeCrypt
 * reads the digits back in pairs, rotates each byte right by the same count and decodes UTF-8.
 * Both methods return an empty string for null or empty input.
 */
using System;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.Business;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Standards
{
	/// <summary>
	/// Valvaria.mdb Module CatalogCrypto
    /// V1/2012-12-20:0.1 First implementation.
	/// </summary>
	public static class CatalogCryptoOld
	{
        /// <summary>
        /// Rotiere ein Byte nach links
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte RotateLeft(byte value)
        {
            // The high bit is saved and masked off before the shift, then put back as bit 0, so no
            // bit is lost.
            bool usebit = ((value & 0x80) == 0x80);
            value = (byte)(value & 0x7F);
            value <<= 1;
            if (usebit) value |= 1;
            return (value);
        }

        /// <summary>
        /// Rotiere ein Byte nach rechts
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte RotateRight(byte value)
        {
            // The low bit that the shift drops is put back as the high bit, which undoes one
            // RotateLeft.
            bool usebit = ((value & 0x01) == 0x01);
            value >>= 1;
            if (usebit) value |= 0x80;
            return (value);
        }

        /// <summary>
        /// Einfache Verschlüsselung
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EnCrypt(string value)
        {
            string ret = "";
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    var bys = Encoding.UTF8.GetBytes(value);
                    int lng = bys.Length;
                    int cnt = Math.Min(124, value.Length);
                    // Text that is too long is cut to cnt characters plus "…", one character
                    // shorter on each pass, until it fits in 125 bytes.
                    while (lng > 125)
                    {
                        bys = Encoding.UTF8.GetBytes(value.Substring(0, cnt--) + "…");
                        lng = bys.Length;
                    }

                    for (int i = 0; i < lng; i++)
                    {
                        var bit8 = bys[i];
                        // The rotation count cycles 2, 3, 4, 5, 1 by position. For example "A"
                        // (0x41) at index 0 is rotated twice to 0x05.
                        for (int j = 1; j <= ((i + 1) % 5) + 1; j++) bit8 = RotateLeft(bit8);
                        ret = ret + string.Format("{0:X2}", bit8);
                    }
                }
                catch (CatalogError ex)
                {
                    ValvaRiaStandards.GenerateError("CatalogCrypto", "EnCrypt", 1, ex);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Einfache Entschlüsselung
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DeCrypt(string value)
        {
            string ret = "";
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    // A trailing odd character is ignored.
                    var single = value.Length / 2;
                    var bys = new byte[single];

                    for (int i = 0; i < single; i++)
                    {
                        var h8 = value[2 * i].ToString() + value[2 * i + 1].ToString();
                        byte bit8;
                        // DeCrypt must use the same position-based count as EnCrypt, so "05" at
                        // index 0 is rotated right twice back to 0x41.
                        if (byte.TryParse(h8, NumberStyles.HexNumber, null, out bit8))
                        {
                            for (int j = 1; j <= ((i + 1) % 5) + 1; j++) bit8 = RotateRight(bit8);
                        }
                        else
                        {
                            // A pair that is not valid hex decodes as '?'.
                            bit8 = (byte)'?';
                        }
                        bys[i] = bit8;
                    }
                    ret = Encoding.UTF8.GetString(bys);
                }
                catch (CatalogError ex)
                {
                    ValvaRiaStandards.GenerateError("CatalogCrypto", "DeCrypt", 1, ex);
                }
            }
            return (ret);
        }
	}
}
