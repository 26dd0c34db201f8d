/*
 * Holds a company's profile settings: contact details, logo file name and path, slogan, and two
 * flags for links created or made downloadable after upload.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebSettingsCompanyModel
    {
		public Guid Id { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string Location { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string LogoFileName { get; set; }
        public string LogoFilePath { get; set; }
        public string Slogan { get; set; }
        public bool IsLinkCreatedAfterUploading { get; set; }
        public bool IsLinkDownloadableAfterUploading { get; set; }
    }
}
