using System;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.ValvaRia.WebIntegration
{
    /// <summary>
    /// In Miraculix there can be multiple projects with same name, so we need to make GUID.
    /// This GUID is used to identify DB on Web, and it need to be same as on Miraculix every time
    /// to ensure that database is not re-created. 
    /// Miraculix GUIDs are random
    /// </summary>
    [Obsolete("This is only for tests - to be removed later and all related Miraculix stuff")]
    public class MiraculixProjectGuidCreator
    {
        /// <summary>
        /// The same projectName always yields the same Guid, so the Web database maps to it on
        /// every run.
        /// </summary>
        public Guid Create(string projectName)
        {
            return GenerateGuid(projectName);
        }

        private Guid GenerateGuid(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Encoding.Default is the system ANSI code page, so non-ASCII names may give
                // different GUIDs on machines with other locales. The 16-byte MD5 hash fills the
                // Guid exactly.
                return new Guid(md5.ComputeHash(Encoding.Default.GetBytes(input)));
            }
        }
    }
}
