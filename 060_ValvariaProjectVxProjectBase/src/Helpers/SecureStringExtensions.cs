/*
 * Converts between SecureString and plain string. Null input gives null in both directions.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Valvaria.Project.VxProjectBase.Helpers
{
    public static class SecureStringExtensions
    {
        public static string? ToInsecureString(this SecureString? value)
        {
            if (value is null)
                return null;

            // It starts at zero so the finally block has a defined value even if
            // SecureStringToBSTR throws before assigning it.
            var valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToBSTR(value);
                // The characters are copied into a managed string before the finally block frees
                // the unmanaged BSTR, so the returned string remains valid.
                return Marshal.PtrToStringBSTR(valuePtr);
            }
            finally
            {
                Marshal.FreeBSTR(valuePtr);
            }
        }

        public static SecureString? ToSecureString(this string? source)
        {
            // Blank input such as "" or "   " gives null, not an empty SecureString.
            if (string.IsNullOrWhiteSpace(source))
                return null;

            var secure_string = new SecureString();
            var chars = source.ToCharArray();
            foreach (var c in chars)
            {
                secure_string.AppendChar(c);
            }
            // The instance is not made read-only, and the caller owns and disposes it.
            return secure_string;
        }
    }
}
