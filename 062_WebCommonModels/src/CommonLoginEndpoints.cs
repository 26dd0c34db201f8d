/*
 * Relative request paths for user, company, token and single sign-on calls, kept as constants so
 * callers share one spelling; entries containing {0} are composite format strings taking one
 * argument, and the rest are used as they stand.
 */
using Web.Translations;

namespace Web.CommonModels
{
    public static class CommonLoginEndpoints
    {
        public const string ResetPassword = "common/user/reset";
        public const string Register = "common/user/registration";
        public const string Login = "common/user/login";
        public const string Logout = "common/user/logout";
        public const string LoginGuest = "common/user/guest-token";
        /// <summary>
        /// string.Format(GetUser, 42) yields common/user/application-user?userId=42; values such as
        /// emails go into a query string, so they need URL-escaping before formatting.
        /// </summary>
        public const string GetUser = "common/user/application-user?userId={0}";
        public const string UsersList = "common/user/application-user/list";
        public const string AddUser = "common/user/to-confirm";
        public const string UpdateUser = "common/user/application-user";
        /// <summary>
        /// These two paths sit under info/ rather than common/.
        /// </summary>
        public const string CheckToken = "info/token";
        public const string GetStatus = "info/Status/Get";
        public const string GetIdentityUser = "common/user?userId={0}";
        public const string GetIdentityUserByEmail = "common/user/email?email={0}";
        public const string UpdateIdentityUser = "common/user";
        public const string GetUserByName = "common/user/application-user-by-alias?alias={0}";
        /// <summary>
        /// Same string as GetUser, so the path alone does not tell the two calls apart.
        /// </summary>
        public const string DeleteUser = "common/user/application-user?userId={0}";
        /// <summary>
        /// The query always carries includeDeleted=true, whatever id is filled in.
        /// </summary>
        public const string GetCompany = "common/company?id={0}&includeDeleted=true";
        public const string UpdateCompany = "common/company";
        public const string GetCompaniesList = "common/company/list";
        public const string GetCompaniesListFilter = "common/company/filter";
        public const string GetCompaniesByParent = "common/company/subaccounts?id={0}";
        public const string CreateCompany = "common/company/registration";
        public const string GetCompanyByRegistrationToken = "common/company/registration-token?token={0}";
        public const string GetCompanyByEmail = "common/company/email?email={0}";

        /// <summary>
        /// Same string as CreateCompany.
        /// </summary>
        public const string RegisterCompany = "common/company/registration";
        public const string DeleteCompany = "common/company?id={0}";

        public const string RemindPassword = "common/user/remind";

        public const string ImpersonateAdmin = "common/user/access-token";
        public const string LoginApplicationUser = "common/user/token";

        public const string SsoSettings = "common/company/sso/settings";
        public const string GetSsoSettings = "common/company/sso/settings?companyId={0}";
        public const string SsoCheckName = "common/company/sso/checkname";

        /// <summary>
        /// Unlike the other entries, this path has no common/ or info/ prefix.
        /// </summary>
        public const string LegacyToken = "Token";
    }
}
