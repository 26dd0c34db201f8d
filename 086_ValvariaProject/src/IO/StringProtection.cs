using System;
using System.Security.Cryptography;
using System.Text;

namespace Valvaria.Project.IO
{
    /// <summary>
    /// Protects texts kept in settings files (such as database passwords) for the current Windows
    /// user with the Data Protection API; the protected form is Base64. Null stays null.
    /// </summary>
    public static class StringProtection
    {
        public static string Encrypt(this string text)
        {
            if (text == null)
            {
                return null;
            }

            var protectedBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(protectedBytes);
        }

        public static string Decrypt(this string text)
        {
            if (text == null)
            {
                return null;
            }

            var bytes = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
