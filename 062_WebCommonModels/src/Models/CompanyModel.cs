/*
 * Serializable company record carrying storage and database credentials, branding images, contact
 * and address fields, parent link and lifecycle dates.
 */
using System;

namespace Web.CommonModels.Models
{
    [Serializable]
    public class CompanyModel
    {
        public string ValvaRiaServiceSecretKey { get; set; }
        public string BucketName { get; set; }
        public string DbUser { get; set; }
        /// <summary>
        /// Kept as raw bytes; this class neither encrypts nor decrypts it.
        /// </summary>
        public byte[] DbPasswordEncrypted { get; set; }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string EmailFooterLogo { get; set; }
        public string LoggedUserLogo { get; set; }
        public string Slogan { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }
        public string NoProjectDataLogo { get; set; }
        public string Address { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string Location { get; set; }
        public string Country { get; set; }
        public string EmailHeaderLogo { get; set; }
        public string DefaultReportingCoverLogo { get; set; }
        /// <summary>
        /// Null when no parent company is set.
        /// </summary>
        public Guid? ParentCompanyId { get; set; }
        public Guid? RegistrationToken { get; set; }

        public string AwsS3Region { get; set; }
        public string AwsHostingRegion { get; set; }
        /// <summary>
        /// Nullable, unlike Created, which defaults to DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime? Deleted { get; set; }
        public DateTime Created { get; set; }
        public string ChangeAuthor { get; set; }
    }
}
