using System;

namespace TORLATIX.ValvaRia.WebPublishing
{
    /// <summary>
    /// Project import settings.
    /// </summary>
    public class ImportSettings
    {
        /// <summary>
        /// Email addreses to be informed about incoming project.
        /// </summary>
        public string EmailRecipients
        {
            // Read from the import settings XML in the uploaded folder; this class does not use
            // it.
            get;
            set;
        }

        /// <summary>
        /// Company ID.
        /// </summary>
        public Guid CompanyId
        {
            // Must not be Guid.Empty, or publishing to the web portal throws.
            get;
            set;
        }

        /// <summary>
        /// Operator ID.
        /// </summary>
        public string OperatorId
        {
            // Login name used to look up the web user; blank makes publishing throw.
            get;
            set;
        }
    }
}
