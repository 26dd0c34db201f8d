using System;
using System.Collections.Generic;
using static Web.CommonModels.Const;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>
    /// Class WebConnectorTokenData contains data from the AccessTokenResponse model.
    /// </summary>
    public class WebConnectorTokenData
    {
        /// <summary>
        /// Gets and sets Jwt Token required for API calls authentication.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Gets and sets UserName.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Gets and sets UserRoles.
        /// </summary>
        public string UserRoles { get; set; }
        /// <summary>
        /// Gets and sets UserId.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Gets and sets UserCompanyId.
        /// </summary>
        public Guid UserCompanyId { get; set; }
        /// <summary>
        /// Gets and sets CompanyBucketName.
        /// </summary>
        public string CompanyBucketName { get; set; }
        /// <summary>
        /// Gets and sets UserLicenseStatus.
        /// </summary>
        public CompanyLicenseStatus UserLicenseStatus { get; set; }
        /// <summary>
        /// Gets and sets ValvaRia.web url of retrieved data user account.
        /// </summary>
        public string BaseUrl { get; set; }
        /// <summary>
        /// Roles is built on first read by splitting UserRoles on commas, then cached; later
        /// changes to UserRoles are not reflected. UserRoles must be non-null by then. "Admin,User"
        /// gives ["Admin", "User"]; "Admin, User" keeps the leading space in " User", and an empty
        /// string gives one empty entry.
        /// </summary>
        private List<string> _roles;
        /// <summary>
        /// Gets List of roles of logged user.
        /// </summary>
        public List<string> Roles => _roles = _roles ?? new List<string>(UserRoles.Split(','));
        /// <summary>
        /// Gets informations if logged user company is master company.
        /// </summary>
        public bool IsMasterCompany { get; set; }
        /// <summary>
        /// Gets information if logged user have an access to SubAccount feature.
        /// </summary>
        public bool IsSubAccountFeature { get; set; }
        /// <summary>
        /// Gets information if logged user have an access to enterprise feature.
        /// </summary>
        public bool HasAccessToEnterprise { get; set; }
        /// <summary>
        /// Contains both JwtToken and ValvariaWeb URL base. Decoded and auto-assigned to [BaseUrl]
        /// </summary>
        public string CommonLoginToken{ get; set; }
    }
}
