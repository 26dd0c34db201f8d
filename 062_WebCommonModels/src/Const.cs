/*
 * Holds the shared string and number constants of the web projects: HTTP route templates grouped
 * into nested static classes, claim, role and job names, storage folder names, file-name patterns,
 * theme keys and external endpoint paths. Route templates mark variable parts as {name}, sometimes
 * with a :guid constraint, a trailing ? or a leading **. Many templates are joined at compile time
 * from a shared prefix such as ProjectModule.Project, so editing one prefix moves every route
 * built from it. The only run-time logic is in Route.ApiStorage. Its helpers join a base URL, the
 * text "api/" and a filled template, URL-encode a path query value and, for company files, pass
 * the result to a signing function supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Web.CommonModels {

    /// <summary>
    /// Every member here is a compile-time const except the two folder paths in
    /// ValvariaFileSystemItemTypes. C# copies const values into each assembly that reads them when
    /// that assembly is compiled. A changed route, role or key therefore reaches another project
    /// only after that project is rebuilt; a stale build keeps the old string without any error.
    /// </summary>
    public static class Const {

        /// <summary>
        /// A placeholder whose :guid marker is part of the text. A Replace call has to use this
        /// exact string, marker included; searching for "{token}" would not find it inside a
        /// template that contains this value.
        /// </summary>
        public const string TOKEN_PLACEHOLDER = "{token:guid}";

        /// <summary>
        /// Display strings for file-system entries, plus the two folder-path prefixes built from
        /// EncodedDelimiter.
        /// </summary>
        public static class ValvariaFileSystemItemTypes {

            public const string Folder = "Folder";
            public const string File = "File";
            /// <summary>
            /// The display string "Parent folder" differs from the enum member name Parent.
            /// ValvariaFileSystemItemEnum.Parent.ToString() does not produce it, and Enum.Parse of
            /// it fails; only Folder and File line up by name.
            /// </summary>
            public const string Parent = "Parent folder";

            /// <summary>
            /// Because this is a char, the interpolations below cannot be const strings, so the two
            /// paths are static readonly. They are built once, when the class is first used, and
            /// other assemblies read them at run time from this one. Unlike the consts, a change to
            /// them therefore takes effect without rebuilding the readers.
            /// </summary>
            public const char EncodedDelimiter = '/';
            /// <summary>
            /// Evaluates to "Misc/Docu/", ending in the delimiter. ProjectMiscFolderPath evaluates
            /// to "Misc/", so ProjectDocumentsFolderPath.StartsWith(ProjectMiscFolderPath) is true.
            /// </summary>
            public static readonly string ProjectDocumentsFolderPath = $"Misc{EncodedDelimiter}Docu{EncodedDelimiter}";
            public static readonly string ProjectMiscFolderPath = $"Misc{EncodedDelimiter}";

        }

        /// <summary>
        /// The values are explicit and sparse: 3 to 9 have no name, and
        /// default(CompanyLicenseStatus) is NotExisting. A cast such as (CompanyLicenseStatus)5 is
        /// still a legal value of the type, so only Enum.IsDefined or an explicit check rejects it.
        /// </summary>
        public enum CompanyLicenseStatus {
            NotExisting = 0,
            Disabled = 1,
            Expired = 2,
            /// <summary>
            /// Valid and Active share 10, so they compare equal and both names parse to 10. For a
            /// shared value, Enum.ToString and Enum.GetName return one of the names with no promise
            /// of which, so stored text should not depend on the name that comes back.
            /// </summary>
            Valid = 10,
            // the web integration reads a valid licence as Active
            Active = Valid
        }

        /// <summary>
        /// The values are explicit, and Parent, not Folder, is 0. It is therefore
        /// default(ValvariaFileSystemItemEnum), the value an unassigned field of this type holds.
        /// </summary>
        public enum ValvariaFileSystemItemEnum {
            Parent = 0,
            Folder = 1,
            File = 2
        }

        /// <summary>
        /// Detail view names. Each inspection variant is its base name plus _inspection, written
        /// out in full rather than derived, so renaming a base name leaves its partner unchanged.
        /// </summary>
        public static class View {

            public const string SECTION_LATERAL_VIEW = "detail_s";
            public const string SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
            public const string NODE_VIEW = "detail_n";
            public const string NODE_INSPECTION_VIEW = "detail_n_inspection";

        }

        /// <summary>
        /// Route templates. {name:guid} accepts only a GUID, {name?} may be left out, and {**name}
        /// is a catch-all that keeps slashes. Placeholder names differ between templates
        /// ({projectId}, {webProjectId}, {webProjectIdOrProjectId}), so any code that fills them by
        /// text must use the exact name found in that template.
        /// </summary>
        public static class Route {
            /// <summary>
            /// A single literal segment with no placeholder, placed directly in Route rather than
            /// in a nested group.
            /// </summary>
            public const string STATUS = "status";

            /// <summary>
            /// Storage templates, plus helpers that turn some of them into full URLs. Each helper
            /// builds url + "api/" + filled template, so url must end in '/'. With url "srv" the
            /// result starts "srvapi/"; with "srv/" it starts "srv/api/".
            /// </summary>
            public static class ApiStorage {

                /// <summary>
                /// The multipart and pre-signed project routes all start with
                /// Storage/Project/{projectId}/ and differ only in their last segment.
                /// </summary>
                public const string MULTIPART_INIT = "Storage/Project/{projectId}/MultipartInit";
                public const string MULTIPART_COMPLETE = "Storage/Project/{projectId}/MultipartComplete";
                public const string MULTIPART_ABORT = "Storage/Project/{projectId}/MultipartAbort";
                public const string MULTIPART_UPLOAD_FILE = "Storage/Project/{projectId}/MultipartUploadPreSignedUrl";
                public const string MULTIPART_UPLOAD_FILE_ALL_PARTS = "Storage/Project/{projectId}/MultipartUploadAllPartsPreSignedUrls";
                public const string PROJECT_FILE_PRE_SIGNED_UPLOAD = "Storage/Project/{projectId}/PreSignedUpload";
                public const string PROJECT_FILE_PRE_SIGNED_BATCH_UPLOAD = "Storage/Project/{projectId}/PreSignedBatchUpload";
                public const string PROJECT_FILE_PRE_SIGNED_DOWNLOAD = "Storage/Project/{projectId}/PreSignedDownload";
                public const string PROJECT_FILE_PRE_SIGNED_BATCH_DOWNLOAD = "Storage/Project/{projectId}/PreSignedBatchDownload";
                public const string PROJECT_FILE_PRE_SIGNED_HEAD = "Storage/Project/{projectId}/PreSignedHead";
                /// <summary>
                /// {**prefix} takes the rest of the path, slashes included:
                /// Storage/Project/p1/Files/a/b/c binds prefix to "a/b/c". COMPANY_FILES and
                /// USER_FILES use the same pattern without a project id.
                /// </summary>
                public const string PROJECT_FILES = "Storage/Project/{projectId}/Files/{**prefix}";
                public const string PROJECT_FILES_DELETE = "Storage/Project/{projectId}/Delete";
                /// <summary>
                /// Uses {webProjectId}, not {projectId}. GenerateProjectFileUrl replaces exactly
                /// that text, and string.Replace returns its input unchanged when nothing matches.
                /// Renaming the placeholder here alone would therefore leave the literal braces in
                /// every generated URL.
                /// </summary>
                public const string PROJECT_FILE = "Storage/Project/{webProjectId}/File";
                public const string PROJECT_MEDIA_FILE = "Storage/Project/MediaFile";
                public const string PROJECT_OBSERVATION_PHOTO = "Storage/Project/ObservationPhoto";
                public const string PROJECT_MEDIA_BUCKET = "Storage/Project/MediaBucket";
                public const string PROJECT_CLEVERSCAN_VIDEO = "Storage/Project/CleverScan/Video";
                public const string COMPANY_FILE_PRE_SIGNED_UPLOAD = "Storage/Company/PreSignedUpload";
                public const string COMPANY_FILE_PRE_SIGNED_DOWNLOAD = "Storage/Company/PreSignedDownload";
                public const string COMPANY_FILES = "Storage/Company/Files/{**prefix}";
                public const string COMPANY_FILES_DELETE = "Storage/Company/Delete";
                /// <summary>
                /// GenerateCompanyFileUrl fills this by replacing the whole "{companyId:guid}"
                /// text, constraint included. COMPANY_FILE_SHARE adds one segment to it and is not
                /// produced by any helper here.
                /// </summary>
                public const string COMPANY_FILE = "Storage/Company/{companyId:guid}/File";
                public const string COMPANY_FILE_SHARE = "Storage/Company/{companyId:guid}/File/share";
                public const string USER_FILE_PRE_SIGNED_UPLOAD = "Storage/User/PreSignedUpload";
                public const string USER_FILE_PRE_SIGNED_DOWNLOAD = "Storage/User/PreSignedDownload";
                public const string USER_FILES = "Storage/User/Files/{**prefix}";
                public const string USER_FILES_DELETE = "Storage/User/Delete";
                /// <summary>
                /// {timestamp} has no constraint. The two email-logo helpers below fill it with
                /// Unix seconds, and the header template differs from this one only in its fourth
                /// segment.
                /// </summary>
                public const string EMAIL_FOOTER_COMPANY_LOGO = "Storage/Email/Logo/Footer/{companyId:guid}/{timestamp}";
                public const string EMAIL_HEADER_COMPANY_LOGO = "Storage/Email/Logo/Header/{companyId:guid}/{timestamp}";
                public const string CLEVERSCAN = "Storage/cleverScan";
                public const string CLEVERSCAN_PRE_SIGNED = "Storage/Project/CleverScan/PreSigned";
                /// <summary>
                /// Has no placeholder. GenerateSystemFileUrl appends only the encoded path query to
                /// it.
                /// </summary>
                public const string SYSTEM_FILE = "Storage/System/File";

                // themes
                public const string THEME = "storage/root-theme/{companyId?}";
                /// <summary>
                /// Unlike THEME, this already carries "api/" and drops the optional segment. It
                /// equals "api/" + THEME with the trailing "/{companyId?}" removed, and it is not
                /// passed through any helper here.
                /// </summary>
                public const string THEME_PREFIX = "api/storage/root-theme";

                /// <summary>
                /// Fills {webProjectId} with the GUID in its default hyphenated form and
                /// URL-encodes relativePath as one query value. WebUtility.UrlEncode turns '/' into
                /// %2F and a space into '+'. With url "srv/" and path "Docs/a b.pdf" the result
                /// ends "/File?path=Docs%2Fa+b.pdf". The path is encoded here once, so a caller
                /// that passes it already encoded gets '%' turned into %25.
                /// </summary>
                public static string GenerateProjectFileUrl(string url, Guid webProjectId, string relativePath) {
                    string encodedPath = WebUtility.UrlEncode(relativePath);
                    return url + "api/" + PROJECT_FILE.Replace("{webProjectId}", webProjectId.ToString()) + "?path=" + encodedPath;
                }

                /// <summary>
                /// The same shape as GenerateProjectFileUrl but with no placeholder to fill. "srv/"
                /// and "logo.png" give "srv/api/Storage/System/File?path=logo.png". No expiry or
                /// signature is added.
                /// </summary>
                public static string GenerateSystemFileUrl(string url, string path) {
                    return url + "api/" + SYSTEM_FILE + "?path=" + WebUtility.UrlEncode(path);
                }

                /// <summary>
                /// Builds the unsigned company-file URL, then passes it to signUrlFunc together
                /// with an expiry and a parameter list, and returns whatever that function returns.
                /// The signing scheme lives entirely in the caller. signUrlFunc must not be null,
                /// because Invoke on a null delegate throws NullReferenceException.
                /// </summary>
                public static string GenerateCompanyFileUrl(string url, Guid companyId, string path, Func<string, long, List<KeyValuePair<string, object>>, string> signUrlFunc) {
                    // The expiry is fixed at 12 hours from now in Unix seconds, that is, the
                    // current UTC second count plus 12 × 3600 = 43,200. The same value reaches
                    // signUrlFunc twice: once as its second argument and once inside signedParams.
                    long expires = DateTimeOffset.UtcNow.AddHours(12).ToUnixTimeSeconds();

                    // Despite its name, the variable holds the whole URL at this point; only the
                    // path query value inside it is encoded.
                    string encodedPath = url + "api/" + COMPANY_FILE.Replace("{companyId:guid}", companyId.ToString()) + "?path=" + WebUtility.UrlEncode(path);

                    // Parameters are listed in the order companyId, path, expires. companyId is
                    // the Guid boxed as object, and path is the raw value rather than the
                    // %-encoded text in the URL, so the list and the URL hold the path in
                    // different forms.
                    List<KeyValuePair<string, object>> signedParams = new List<KeyValuePair<string, object>> {
                        new KeyValuePair<string, object>("companyId", companyId),
                        new KeyValuePair<string, object>("path", path),
                        new KeyValuePair<string, object>("expires", expires),
                    };

                    // The return value replaces the unsigned URL outright. If signUrlFunc returns
                    // its first argument unchanged, the caller gets the unsigned URL back.
                    encodedPath = signUrlFunc.Invoke(encodedPath, expires, signedParams);

                    return encodedPath;
                }

                /// <summary>
                /// Fills {companyId:guid}, then {timestamp} with the current Unix seconds. Two
                /// calls in different seconds give different URLs for the same logo; calls within
                /// the same second give identical ones. new DateTimeOffset(DateTime.UtcNow) has
                /// offset zero, so its second count matches DateTimeOffset.UtcNow.
                /// </summary>
                public static string GenerateFullUrlForCompanyEmailFooterLogo(string url, Guid companyId) {
                    return url + "api/" + EMAIL_FOOTER_COMPANY_LOGO.Replace("{companyId:guid}", companyId.ToString()).Replace("{timestamp}", new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds().ToString());
                }

                /// <summary>
                /// Identical to the footer helper except for the template it fills. A change to the
                /// URL shape has to be made in both.
                /// </summary>
                public static string GenerateFullUrlForCompanyEmailHeaderLogo(string url, Guid companyId) {
                    return url + "api/" + EMAIL_HEADER_COMPANY_LOGO.Replace("{companyId:guid}", companyId.ToString()).Replace("{timestamp}", new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds().ToString());
                }

            }

            /// <summary>
            /// AUTO_AI_SCAN_SETTING puts a literal label segment before each placeholder, so a
            /// filled path reads UserSettings/userId/u1/autoAiScanType/t. COMPLETE_GUIDED_TOUR
            /// takes only {type}.
            /// </summary>
            public static class ApiUserSetting {

                public const string SETTING = "UserSettings";
                public const string NOTIFICATIONS_SETTINGS = "UserNotificationsSettings";
                public const string SETTING_MODEL = "UserSettingModel";
                public const string LOW_SPACE_NOTIFICATION = "UserLowSpaceNotification";
                /// <summary>
                /// Extends LOW_SPACE_NOTIFICATION by one literal segment.
                /// </summary>
                public const string LOW_SPACE_NOTIFICATION_LOG = "UserLowSpaceNotification/Log";
                public const string COMPLETE_GUIDED_TOUR = "GuidedTourCompleted/{type}";
                public const string AUTO_AI_SCAN_SETTING = "UserSettings/userId/{userId}/autoAiScanType/{type}";

            }

            /// <summary>
            /// Users/current and Users/{userId} overlap: {userId} has no constraint, so the text
            /// "current", and likewise "CheckTwoStepAuthentication" and "CheckToken", also fits it.
            /// The same holds one level down for Users/current/Photo against Users/{userId}/photo.
            /// </summary>
            public static class ApiUsers {

                public const string CURRENT = "Users/current";
                public const string CURRENT_DETAILS = "Users/current/details";
                public const string CURRENT_PHOTO = "Users/current/Photo";

                public const string USERS = "Users";
                public const string USER = "Users/{userId}";
                public const string USER_ROLES = "Users/{userId}/Roles";
                public const string USER_PHOTO = "Users/{userId}/photo";
                public const string USER_DETAILS = "Users/{userId}/Details";

                public const string COMPANY_USERS_FORCE_2FA = "Users/current/Company/2fa";
                public const string COMPANY_LOGO = "Users/current/Company/Logo";

                public const string USER_CHECK_TWO_STEP_AUTHENTICATION = "Users/CheckTwoStepAuthentication";
                public const string USER_CHECK_TOKEN = "Users/CheckToken";
                public const string USER_COUNTRY = "Users/current/Country";

            }

            /// <summary>
            /// UNASSIGN_UPLOADERS puts {webProjectId} where the other two put {userId}, so the
            /// second segment means a project in one route and a user in the others.
            /// </summary>
            public static class ApiUserProject {

                public const string USER_PROJECTS = "UserProject/{userId}/Projects";
                public const string USER_PROJECT = "UserProject/{userId}/Projects/{projectId}";
                public const string UNASSIGN_UPLOADERS = "UserProject/{webProjectId}/UnassignUploaders";

            }

            public static class ApiToken {

                public const string InitSession = "token/init";

            }

            /// <summary>
            /// The WEBPROJECT_* routes share UploadProject/{projectId}/.
            /// PRESIGNED_CREDENTIALS_DOWNLOAD alone starts with DownloadProject/, so a change to
            /// the UploadProject prefix does not reach it.
            /// </summary>
            public static class ApiUploadProject {

                public const string INIT_UPLOAD = "UploadProject/Init";
                public const string FILES_UPLOADED = "UploadProject/Uploaded";
                public const string CANCEL_UPLOAD = "UploadProject/Cancel";
                public const string WEBPROJECT_STATUS = "UploadProject/{projectId}/Status";
                public const string WEBPROJECT_STATUS_FAIL = "UploadProject/{projectId}/Fail";
                public const string WEBPROJECT_SET_STATUS_FAIL = "UploadProject/{projectId}/SetFail";
                public const string WEBPROJECT_STATUSES = "UploadProject/Statuses";
                public const string PRESIGNED_CREDENTIALS = "UploadProject/PresignedCredentials";
                public const string PRESIGNED_CREDENTIALS_DOWNLOAD = "DownloadProject/PresignedCredentials";
                /// <summary>
                /// The image and document variants each extend PROJECT_SIGNED_URL by one segment.
                /// </summary>
                public const string PROJECT_SIGNED_URL = "UploadProject/signed-url";
                public const string PROJECT_SIGNED_URL_IMAGE = "UploadProject/signed-url/image";
                public const string PROJECT_SIGNED_URL_DOCUMENT = "UploadProject/signed-url/document";

            }

            public static class ApiExportConfig {

                public const string ExportConfig = "config/{userId}";

            }

            /// <summary>
            /// The delete route puts {id} between the list path and /Delete rather than ending in
            /// the id.
            /// </summary>
            public static class ApiSystemSettings {

                public const string USER_AGENT_RESTRICTIONS = "System/Restrictions";
                public const string REMOVE_USER_AGENT_RESTRICTION = "System/Restrictions/{id}/Delete";

            }

            public static class ApiSystemInstallation {

                public const string CHECK = "system-installation/check";
                public const string INSTALL = "system-installation/install";

            }

            /// <summary>
            /// Routes with no Api-style prefix. Each is one lower-case literal followed by one
            /// unconstrained id.
            /// </summary>
            public static class Account {

                public const string DIRECT_ACCESS_AS_COMPANY = "directaccessascompany/{companyId}";
                public const string CONFIRMUSER = "confirmuser/{userId}";
                public const string CONFIRM_COMPANY = "confirmcompany/{companyId}";

            }

            /// <summary>
            /// IMPERSONATE is the only template here with a placeholder; the rest are fixed
            /// two-segment paths.
            /// </summary>
            public static class ApiAccount {

                public const string IMPERSONATE = "Account/Impersonate/{companyId}";
                public const string LOGOUT = "Account/Logout";
                public const string USERINFO = "Account/UserInfo";
                public const string REGISTERCOMPANY = "Account/RegisterCompany";
                public const string RESETPASSWORD = "Account/ResetPassword";
                public const string CHANGE_PASSWORD = "Account/ChangePassword";
                public const string PRIVACY_POLICY_ACCEPT = "Account/PrivacyPolicyAccept";

            }

            /// <summary>
            /// BACKUPS is the plural "backups", while the pre-signed route starts with the singular
            /// "backup/".
            /// </summary>
            public static class ApiBackup {

                public const string BACKUPS = "backups";
                public const string BACKUP_PRESIGNED_URL = "backup/presigned_url";

            }

            /// <summary>
            /// Mixes server routes with client-side hash routes. LINK_DIRECT and the *_ANGULAR
            /// values start with "#/", and everything from '#' on is a URL fragment that browsers
            /// do not send to the server.
            /// </summary>
            public static class Project {

                public const string GET_DOWNLOAD_TOOL = "Project/downloadTool";
                /// <summary>
                /// Two GUID segments, whereas LINK_FOR_GUEST_CUSTOM has one free segment.
                /// Project/x/y can fit only this template, and Project/name only the custom one.
                /// LINK_FOR_GUEST_CHECK adds a literal /check.
                /// </summary>
                public const string LINK_FOR_GUEST = "Project/{projectId:guid}/{linkId:guid}";
                public const string LINK_FOR_GUEST_CHECK = "Project/{projectId:guid}/{linkId:guid}/check";
                public const string LINK_FOR_GUEST_CUSTOM = "Project/{projectUrl}";
                /// <summary>
                /// The zip and viewer links put {projectId} before {companyId}, the reverse of the
                /// companies/{companyId}/projects/{projectId} order used in ProjectModule.
                /// </summary>
                public const string LINK_FOR_ZIP = "Zip/{projectId}/{companyId}";
                public const string LINK_FOR_EXPORT_ZIP = "ExportZip/{projectId}/{companyId}";
                public const string LINK_FOR_ZIP_DB_ONLY = "Zip/{projectId}/{companyId}/DbOnly";
                public const string LINK_FOR_ZIP_LIGTH_VIEWER = "LightViewer/{projectId}/{companyId}";
                public const string LINK_DIRECT = "#/app/project/{webProjectId:guid}";
                public const string LINK_FOR_GUEST_ANGULAR = "#/app/guest-project/{projectId:guid}/{linkId:guid}";
                public const string LINK_FOR_GUEST_CUSTOM_ANGULAR = "#/app/guest-project/{projectUrl}";
                public const string LEGACY_PROJECT = "project";

            }

            /// <summary>
            /// Most routes start with Projects/{projectId}/. PROJECT and
            /// PROJECT_INSPECTION_OBSERVATIONS use {webProjectIdOrProjectId} instead, and
            /// LINK_TO_PROJECT_LOGS takes three ids in the order companyId, projectId,
            /// webProjectId.
            /// </summary>
            public static class ApiProjects {

                public const string PROJECTS = "Projects";
                public const string PROJECT_SUB = "Projects/{projectId}/SubProjects";
                public const string PROJECTS_LOGS = "ProjectsLogs";
                public const string PROJECT = "Projects/{webProjectIdOrProjectId}";
                public const string PROJECT_DOWNLOAD_INFO = "Projects/{projectId}/DownloadInfo";
                public const string PROJECT_DETAILS = "Projects/{projectId}/Details";
                /// <summary>
                /// PROJECT_FILES_LEGACY stops at Files, while LEGACY_PROJECT_FILES continues with
                /// {**path}. The similar names hide different shapes, so choose by the value.
                /// </summary>
                public const string PROJECT_FILES_LEGACY = "Projects/{projectId}/Files";
                public const string PROJECT_FILES_STREAM = "Projects/{projectId}/FilesStream";
                public const string PROJECT_PICTURES = "Projects/{projectId}/Pictures";
                public const string PROJECT_SEWERELEMENT_PICTURES = "Projects/{projectId}/Inspections/{inspectionId}/Pictures";
                public const string PROJECT_SEWERELEMENT_OBSERVATIONS = "Projects/{projectId}/SewerElements/{elementId}/Observations";
                public const string PROJECT_INSPECTION_OBSERVATIONS = "Projects/{webProjectIdOrProjectId}/Inspections/{inspectionId}/Observations";
                public const string PROJECT_INSPECTION = "Projects/{projectId}/Inspections/{inspectionId}";
                public const string PROJECT_INSPECTION_SECTIONLATERALNODE = "Projects/{projectId}/Inspections/{elementId}/SectionLateralNodeDetails";
                public const string PROJECT_INSPECTION_JOBPOSITIONS = "Projects/{projectId}/Inspections/{inspectionId}/JobPositions";
                /// <summary>
                /// The two VxFiles routes end in a trailing slash, unlike most routes in this
                /// class.
                /// </summary>
                public const string PROJECT_FILES_VX_LEGACY = "Projects/{projectId}/VxFiles/";
                public const string PROJECT_FILES_VX_STREAM = "Projects/{projectId}/VxFilesStream/";
                /// <summary>
                /// {currentPath?} is a single optional segment. A value containing '/' would split
                /// into extra segments and no longer fit, whereas {**path} and {**projectUrl} in
                /// this class accept slashes.
                /// </summary>
                public const string PROJECT_FILES_BY_FILTER = "Projects/{projectId}/FilesFilter/{filter}/{currentPath?}";
                public const string PROJECT_FILES_BY_FILTER_STREAM = "Projects/{projectId}/FilesFilterStream/{filter}/{currentPath?}";
                public const string PROJECT_ADD_FILES = "Projects/{projectId}/UploadFiles/Add";
                public const string PROJECT_DOWNLOADED_LOG = "Projects/{projectId}/LogDownloaded";
                public const string PROJECT_LAST_MODIFIED_DATE = "Projects/{projectId}/LastModifiedDate";
                public const string LINK_TO_PROJECT_LOGS = "Projects/{companyId}/{projectId}/{webProjectId}/LinkToLogs";
                public const string PROJECT_LINK_FOR_GUEST = "Projects/{projectId:guid}/links/{linkId:guid}";
                /// <summary>
                /// The catch-all keeps slashes, so a custom guest link such as Projects/links/a/b
                /// binds projectUrl to "a/b".
                /// </summary>
                public const string PROJECT_LINK_FOR_GUEST_CUSTOM = "Projects/links/{**projectUrl}";
                public const string LEGACY_PROJECT_FILES = "Projects/{projectId}/Files/{**path}";
                public const string LEGACY_PROJECT_PROJECTLINKS = "Projects/{projectId}/ProjectLinks";
                public const string LEGACY_PROJECT_PROJECTLINK = "Projects/{projectId}/ProjectLink/{projectLinkId}";
                public const string LEGACY_PROJECT_PROJECTLINKURL_AFTERUPLOADING = "Projects/{projectId}/ProjectLinkUrlAfterUploading";
                public const string PROJECT_SENDEMAIL = "Projects/{projectId}/SendEmail";
                public const string PROJECT_PROJECTHISTORY = "Projects/{projectId}/ProjectHistory";
                public const string PROJECT_IS_PROJECTLINK_UNIQUE = "Projects/{projectId}/IsProjectLinkUnique";
                public const string PROJECT_DOWNLOAD_LINK = "Projects/{projectId}/DownloadLink";
                public const string PROJECT_EXPORT_DOWNLOAD_LINK = "Projects/{projectId}/ExportDownloadLink";
                /// <summary>
                /// The last segment of the value differs from the member name; only the value takes
                /// part in routing.
                /// </summary>
                public const string PROJECT_UPLOAD_COMPANY_VALVARIA_SERVICE = "Projects/companywincanservice";
                public const string PROJECT_PREPARE_DB_FOR_DOWNLOAD = "Projects/{projectId}/PrepareDbForDownload";
                public const string PROJECT_PREPARE_DB_FOR_DOWNLOAD_PROGRESS = "Projects/{projectId}/PrepareDbForDownload/Progress";
                public const string PROJECT_UPDATE_PROJECTION = "Projects/{projectId}/UpdateProjection";
                public const string PROJECT_UPDATE_JIRA_TASK_URL = "Projects/{projectId}/UpdateJiraTaskUrl";
                public const string PROJECT_DELETE_BACKUP = "Projects/{projectId}/DeleteBackup";
                public const string PROJECT_RESTORE_BACKUP = "Projects/{projectId}/RestoreBackup";
                public const string PROJECT_UPDATE_USED_SPACE = "Projects/{projectId}/UpdateUsedSpace";
                /// <summary>
                /// The Quickview routes hang from Projects/{projectId}/Quickview. {surveyId} and
                /// {fileName} are each one segment, so a file name containing '/' does not fit
                /// QUICKVIEW_PROJECT_GET_MEDIA_ITEM.
                /// </summary>
                public const string QUICKVIEW_PROJECT_PICTURES = "Projects/{projectId}/Quickview/{surveyId}/Pictures";
                public const string QUICKVIEW_PROJECT_VIDEOS = "Projects/{projectId}/Quickview/{surveyId}/Videos";
                public const string QUICKVIEW_PROJECT = "Projects/{projectId}/Quickview";
                public const string QUICKVIEW_PROJECT_SURVEYS = "Projects/{projectId}/Quickview/Surveys";
                public const string QUICKVIEW_PROJECT_MANHOLES = "Projects/{projectId}/Quickview/Manholes";
                public const string QUICKVIEW_PROJECT_GET_ALL_MEDIA = "Projects/{projectId}/Quickview/Media/Download";
                public const string QUICKVIEW_PROJECT_GET_MEDIA_ITEM = "Projects/{projectId}/Quickview/Media/{fileName}/Download";
                public const string SIMPLE_PROJECT_PICTURES = "Projects/{projectId}/Simple/Pictures";
                public const string SIMPLE_PROJECT_VIDEOS = "Projects/{projectId}/Simple/Videos";
                /// <summary>
                /// Projects/SyncMetadata has two segments, as does PROJECT
                /// ("Projects/{webProjectIdOrProjectId}"), so the literal SyncMetadata also fits
                /// that template's free parameter.
                /// </summary>
                public const string SYNC_METADATA_OF_ALL_PROJECTS = "Projects/SyncMetadata";

            }

            /// <summary>
            /// Some ids carry :guid and some do not, for example {companyId} in
            /// IS_PROJECT_TRANSCODED and RUN_AI_SCAN_JOB. Replacing "{companyId}" does not touch
            /// "{companyId:guid}", because the first text is not contained in the second.
            /// </summary>
            public static class ApiEnterprise {

                public const string PROJECT = "Enterprise/Project/{webProjectId:guid}";
                public const string PROJECT_RESTORE = "Enterprise/Project/Restore/{webProjectId:guid}";
                public const string PROJECT_COLUMNS = "Enterprise/ProjectColumns/{webProjectId:guid}";
                public const string ADD_PROJECT = "Enterprise/Project";
                public const string IS_PROJECT_TRANSCODED = "Enterprise/{companyId}/projects/{projectId}/Transcoded";
                public const string LEGACY_PROJECT_SEWERELEMENTS = "Enterprise/Projects/{companyId:guid}/SewerElements";
                public const string CHILD_PROJECTS = "Enterprise/Projects/{companyId:guid}/ChildProjects";
                public const string SECTION_SCORE_STATISTICS = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/sections/{sectionId:guid}/score";
                public const string NODE_SCORE_STATISTICS = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/nodes/{nodeId:guid}/score";
                public const string PUTUSERTOPROJECT = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/Users/{userId}";
                /// <summary>
                /// Differs from AIModule.ApiAI.RunAiScanJob by its Enterprise/ prefix and its extra
                /// Users/{userId} segments.
                /// </summary>
                public const string RUN_AI_SCAN_JOB = "Enterprise/ai/companies/{companyId}/projects/{projectId}/Users/{userId}/runScanJob";
                public const string REGENERATE_SORT_ORDER = "Enterprise/{companyId}/projects/{projectId}/RegenerateSO";
                /// <summary>
                /// The trailing {projectLinkId?} is optional, so the route without it ends in
                /// "projectLink/".
                /// </summary>
                public const string PROJECT_LINK = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/projectLink/{projectLinkId?}";
                public const string FILTER_FIELDS = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/templates/{templateId}/filterFields/{type}";
                /// <summary>
                /// Ends in a trailing slash, unlike the other company/project routes in this class.
                /// </summary>
                public const string PROJECT_HAS_ACTIVE_JOBS = "Enterprise/companies/{companyId:guid}/projects/{projectId:guid}/activeJobs/";
                /// <summary>
                /// Uses {masterProjectId:guid} where the neighbouring routes use {projectId:guid}.
                /// </summary>
                public const string PROJECT_SEWERELEMENTS = "Enterprise/companies/{companyId:guid}/projects/{masterProjectId:guid}/sewerElements";

            }

            /// <summary>
            /// Top-level map routes. ProjectModule.ApiMap is a different class with project-scoped
            /// routes, and inside ProjectModule the short name ApiMap refers to that nested class.
            /// </summary>
            public static class ApiMap {

                public const string WKT_STRING = "map/wktString";
                public const string REHABLEGEND = "map/rehablegend";
                public const string CUSTOMIZATION = "map/customization";
                public const string NODE_CLEVERSCANS = "map/node_cleverscans";

            }

            /// <summary>
            /// MERGE_ONGOING puts the literal "ongoing" before companies/, whereas the other
            /// id-bearing routes start with merge/companies/.
            /// </summary>
            public static class ApiMerger {

                public const string GET_PROJECT_DETAILS = "merge/companies/{companyId}/projects/{projectId}/details";
                public const string MERGE_PROJECTS = "merge/projects";
                public const string MERGE_ONGOING = "merge/ongoing/companies/{companyId}/projects/{projectId}";
                public const string SAVE_MERGE_CONFLICTS = "merge/companies/{companyId}/projects/{projectId}/saveMergeConflicts";

            }

            /// <summary>
            /// META_MAP_CUSTOMIZATION sits under map/ beside ApiMap.CUSTOMIZATION and differs from
            /// it only in its last segment.
            /// </summary>
            public static class ApiMetaDatabase {

                public const string SUGGESTIONS = "Elastic/Suggestions";
                public const string AVAILABLE_KEYWORDS = "Elastic/Keywords";
                public const string GET_MAP_DATA = "Elastic/GetMapData";
                public const string META_MAP_CUSTOMIZATION = "map/meta_customization";
                public const string META_FILTER_PRESETS = "meta/filters";
                /// <summary>
                /// The same path as META_FILTER_PRESETS plus one {filterId} segment.
                /// </summary>
                public const string META_FILTER_PRESET_DELETE = "meta/filters/{filterId}";

            }

            /// <summary>
            /// Only DELETE_NOTIFICATION carries an id, constrained to a GUID. PUT_NOTIFICATION's
            /// value ends in "Post".
            /// </summary>
            public static class ApiNotifications {

                public const string GET_NOTIFICATIONS = "Notifications/Get";
                public const string GET_ALL_NOTIFICATIONS = "Notifications/GetAll";
                public const string DELETE_NOTIFICATION = "Notifications/{id:guid}/Delete";
                public const string PUT_NOTIFICATION = "Notifications/Post";

            }

            public static class ApiDrawing {

                public const string CUSTOMIZATION = "drawing/customization";

            }

            public static class ApiSystem {

                public const string SYSTEM_SIGNED_URL = "System/signed-url";

            }

            /// <summary>
            /// Logo and image routes come in two forms, Companies/current/&lt;name&gt; and
            /// Companies/signed-url/&lt;name&gt;. Among the signed-url forms,
            /// COMPANY_SIGNED_URL_LOGO_USER is the only one that takes an id.
            /// </summary>
            public static class ApiCompanies {

                public const string CURRENT = "Companies/current";
                public const string SMTP_SETTINGS = "Companies/smtpSettings";
                public const string CURRENT_EMAIL_FOOTER_LOGO = "Companies/current/emailFooterLogo";
                public const string CURRENT_EMAIL_HEADER_LOGO = "Companies/current/emailHeaderLogo";
                public const string CURRENT_DEFAULT_REPORTING_COVER_LOGO = "Companies/current/defaultReportingCoverLogo";
                public const string CURRENT_LOGO_NOT_LOGGED_USER = "Companies/current/logoNotLoggedUser";
                public const string CURRENT_BACKGROUND_IMAGE = "Companies/current/backgroundImage";
                public const string CURRENT_LOGO_LOGGED_USER = "Companies/current/logoLoggedUser";
                public const string CURRENT_LOGO_NO_PROJECT_DATA = "Companies/current/logoNoProjectData";
                /// <summary>
                /// {path?} is one optional segment, and the literal Add in CURRENT_ADD_FILES fits
                /// it as well, since both paths have the same number of segments.
                /// </summary>
                public const string CURRENT_FILES = "Companies/current/Files/{path?}";
                public const string CURRENT_ADD_FILES = "Companies/current/Files/Add";
                public const string CURRENT_SETTING = "Companies/current/Settings";
                public const string CURRENT_BACK_PAGE_TEMPLATES = "Companies/current/backPageTemplates";
                public const string CURRENT_BACK_PAGE_TEMPLATE = "Companies/current/backPageTemplates/{templateId}";
                public const string CURRENT_SSO_SETTINGS = "Companies/current/ssoSettings";
                public const string CURRENT_SSO_SETTINGS_ENABLED = "Companies/current/ssoSettings/enabled";
                public const string CURRENT_SSO_NAME_CHECK = "Companies/current/ssoNameCheck";
                public const string CURRENT_SSO_DOMAIN_CHECK = "Companies/current/ssoDomainCheck";
                public const string CURRENT_SEND_FEEDBACK = "Companies/current/sendFeedback";
                public const string CURRENT_SIGNED_URL_EMAIL_FOOTER_LOGO = "Companies/signed-url/emailFooterLogo";
                public const string CURRENT_SIGNED_URL_EMAIL_HEADER_LOGO = "Companies/signed-url/emailHeaderLogo";
                public const string CURRENT_SIGNED_URL_LOGO_LOGGED_USER = "Companies/signed-url/logoLoggedUser";
                public const string COMPANY_SIGNED_URL_COMPANY_DEFAULT_REPORTING_COVER_PHOTO = "Companies/signed-url/defaultCompanyReportingCoverPhoto";
                public const string COMPANY_SIGNED_URL_LOGO_CURRENT_USER = "Companies/signed-url/userLogo";
                public const string COMPANY_SIGNED_URL_LOGO_USER = "Companies/signed-url/userLogo/{userId}";
                public const string COPY_COMPANY_DEFAULT_REPORTING_COVER_PHOTO = "Companies/defaultCompanyReportingCoverPhoto/copyFromParticipant";
                public const string COMPANY_LIST = "Companies/list";

            }

            /// <summary>
            /// GROUP ends in a trailing slash. GROUP_ASSIGN_USER takes a third value,
            /// {assignmentType}, after the user id.
            /// </summary>
            public static class ApiCompanyGroups {

                public const string GROUPS = "Groups";
                public const string GROUP = "Groups/{groupId}/";
                public const string GROUP_USERS = "Groups/{groupId}/Users";
                public const string GROUP_PROJECTS = "Groups/{groupId}/Projects";
                public const string GROUP_ASSIGN_USER = "Groups/{groupId}/Users/{userId}/{assignmentType}";
                public const string GROUP_ASSIGN_PROJECT = "Groups/{groupId}/Projects/{projectId}";

            }

            /// <summary>
            /// Lives under Users/{userId}/ like the ApiUsers routes but is kept in its own class.
            /// </summary>
            public static class ApiCoderSkills {

                public const string SKILLS = "Users/{userId}/coderSkills";

            }

            /// <summary>
            /// CREATE and SAVE use the singular subaccount/, the list uses subaccounts, and the id
            /// routes put an unconstrained {companyId} in the second segment.
            /// </summary>
            public static class ApiSubAccount {

                public const string CREATE = "subaccount/create";
                public const string SAVE = "subaccount/save";

                public const string SUB_ACCOUNTS = "subaccounts";
                public const string DISCONNECT = "subaccount/{companyId}/disconnect";
                public const string ASSIGN_USER = "subaccount/{companyId}/user/{userId}";
                public const string USERS = "subaccount/{companyId}/users";
                public const string ENTER = "subaccount/{companyId}/enter";
                public const string UPDATE_ALLOW_BRANDING = "subaccount/{companyId}/allowbranding";

            }

            /// <summary>
            /// The legacy pair begins with legacy/, written out literally rather than taken from
            /// LegacyJobConnector.LEGACY_PREFIX, whose value is "legacy/jobConnector".
            /// </summary>
            public static class ApiWorkerNotifications {

                public const string WORKER_NOTIFICATIONS = "WorkerNotifications/Receive";
                public const string WORKER_FAILED_NOTIFICATIONS = "WorkerNotifications/Dead/Receive";
                public const string LEGACY_WORKER_NOTIFICATIONS = "legacy/workerNotifications/receive";
                public const string LEGACY_WORKER_FAILED_NOTIFICATIONS = "legacy/workerNotifications/dead/receive";

            }

            public static class ApiImportProject {

                public const string CREATE_PROJECT = "import/project";

            }

            /// <summary>
            /// INFO and RULERS_CALIBRATION carry no ids. The rest hang from
            /// cleverscan/companies/{companyId}/projects/{projectId}/.
            /// </summary>
            public static class ApiCleverScan {

                public const string INFO = "cleverscan/info";
                public const string RULERS_CALIBRATION = "cleverscan/rulersCalibration";
                public const string SAVE_RULERS_CALIBRATION = "cleverscan/companies/{companyId}/projects/{projectId}/saveRulersCalibration";
                public const string GET_OBSERVATIONS = "cleverscan/companies/{companyId}/projects/{projectId}/observations";
                public const string SAVE_OBSERVATIONS = "cleverscan/companies/{companyId}/projects/{projectId}/saveObservations";
                public const string CLEVERSCAN_NODES = "cleverscan/companies/{companyId}/projects/{projectId}/nodes";

            }

            public static class ApiBrowserLogs {

                public const string Log = "log";

            }

            public static class DemoPages {

                public const string DEMO = "demo";

            }

            public static class Home {

                public const string PRIVACY_POLICY = "privacy-policy";

            }

            /// <summary>
            /// [Obsolete] without a message makes any use of these members outside the class a
            /// compiler warning, not an error. These paths start with lower-case storage/, and the
            /// two OBSOLETE_ values differ by one trailing {timestamp} segment.
            /// </summary>
            [Obsolete]
            public static class WebDav {
                public const string OBSOLETE_VALVARIA_WEBDAV_COMPANY_LOGO = "storage/company_logo/{companyId:guid}";
                public const string OBSOLETE_VALVARIA_WEBDAV_EMAIL_FOOTER_COMPANY_LOGO = "storage/company_logo/{companyId:guid}/{timestamp}";
                public const string VALVARIA_WEBDAV_EMAIL_FOOTER_COMPANY_LOGO = "storage/email_footer_company_logo/{companyId:guid}/{timestamp}";
                public const string VALVARIA_WEBDAV_EMAIL_HEADER_COMPANY_LOGO = "storage/email_header_company_logo/{companyId:guid}/{timestamp}";

            }

            /// <summary>
            /// THEME_RESET extends THEME by one segment.
            /// </summary>
            public static class ApiTheme {

                public const string THEME = "theme";
                public const string THEME_RESET = "theme/reset";

            }

            /// <summary>
            /// Translations has an optional {language?}, so Assets/Translations with nothing after
            /// it fits too.
            /// </summary>
            public static class ApiWebAssets {

                public const string Settings = "Assets/Settings";
                public const string UserSettings = "Assets/UserSettings";
                public const string Translations = "Assets/Translations/{language?}";

            }

            /// <summary>
            /// GROUP_PROJECT_LINKS has the same Projects/{x}/ shape as the ApiProjects routes, with
            /// {projectGroupId} in the id slot; only its last segment tells it apart from, for
            /// example, PROJECT_SUB. The two LINK_FOR_GUEST_CUSTOM values share the catch-all
            /// {**projectGroupUrl}, one as a server route and one as a "#/" fragment.
            /// </summary>
            public static class ApiWebProjectsGroup {

                public const string GROUP_PROJECT_LINKS = "Projects/{projectGroupId}/ProjectGroupLinks";
                public const string GROUP_PROJECT_LINK_ADD = "ProjectGroupLinks/{projectGroupId}/Add";
                public const string GROUP_PROJECT_LINK_UPDATE = "ProjectGroupLinks/{projectGroupId}/Update";
                public const string GROUP_PROJECT_LINK_REMOVE = "ProjectGroupLinks/{projectGroupId}/Remove/{linkId}";
                public const string GROUP_PROJECT_LINK_SEND_EMAIL = "ProjectGroupLinks/{projectGroupId}/SendEmail";
                public const string LINK_FOR_GUEST_CUSTOM = "ProjectGroup/{**projectGroupUrl}";
                public const string LINK_FOR_GUEST_CUSTOM_ANGULAR = "#/app/guest-project-group/{**projectGroupUrl}";

            }

            /// <summary>
            /// LICENSES_TO_BUY and LICENSE_TO_BUY overlap. Licenses/current/ToBuy/x fits the first
            /// with x as the currency, and the second with x as licenseItemId and no currency.
            /// </summary>
            public static class ApiLicense {

                public const string LICENSE_CURRENT = "Licenses/current";
                public const string LICENSE_MANAGE = "Licenses/manage";
                public const string LICENSES_TO_BUY = "Licenses/current/ToBuy/{currency?}";
                public const string LICENSE_TO_BUY = "Licenses/current/ToBuy/{licenseItemId}/{currency?}";
                public const string LICENSE_CURRENT_UPGRADE = "Licenses/current/Upgrade";
                public const string LICENSE_CURRENT_CANCEL_SUBSCRIPTION = "Licenses/current/Cancel";
                public const string LICENSE_CURRENT_ORDERS = "Licenses/current/Orders";
                public const string LICENSE_CURRENT_BILLING_ADDRESS = "Licenses/current/BillingAddress";
                public const string LICENSE_CURRENCIES = "LicenseCurrencies";
                public const string SHOP_CURRENCIES = "ShopCurrencies";
                public const string LICENSE_RENEW = "Licenses/{companyId}/renew";
                public const string LICENSE_DELETE = "Licenses/{companyId}/delete";
                public const string LICENSE_TRIAL_ABOUT_EXPIRE_NOTIFICATION = "Licenses/{companyId}/Notification/TrialExpire";
                public const string LICENSE_LOW_SPACE_NOTIFICATION = "Licenses/{companyId}/Notification/LowSpace";
                public const string LICENSE_NONE_SUBSCRIPTION_EXPIRE_NOTIFICATION = "Licenses/{companyId}/Notification/NoneSubscriptionExpire";
                public const string LICENSE_WILL_BE_DELETED_NOTIFICATION = "Licenses/{companyId}/Notification/WillBeDeleted";
                public const string APPLY_VOUCHER = "Licenses/Voucher";
                public const string ACTIVATE_AI_TRIAL = "Licenses/AI/Trial";
                /// <summary>
                /// Equals the placeholder text in the Licenses/{companyId}/... routes, so
                /// LICENSE_RENEW.Replace(COMPANY_ID_PLACHOLDER, "c1") gives "Licenses/c1/renew". It
                /// does not match the {companyId:guid} form used in other classes.
                /// </summary>
                public const string COMPANY_ID_PLACHOLDER = "{companyId}";

            }

            /// <summary>
            /// Each placeholder constant equals the text in its routes:
            /// INVOICE.Replace(ORDER_ID_PLACEHOLDER, "o7") gives "payment/invoice/o7". SUCCESS and
            /// CANCEL both use PAYMENT_ID_PLACEHOLDER.
            /// </summary>
            public static class ApiPayment {

                public const string ORDER_ID_PLACEHOLDER = "{orderId}";
                public const string PAYMENT_ID_PLACEHOLDER = "{paymentId}";
                public const string INVOICE = "payment/invoice/{orderId}";
                public const string SUCCESS = "payment/success/{paymentId}";
                public const string CANCEL = "payment/cancel/{paymentId}";

            }

            /// <summary>
            /// The same scheme with {subscriptionId}, under payment-agreement/ rather than
            /// payment/.
            /// </summary>
            public static class PaymentAgreement {

                public const string SUBSCRIPTION_ID_PLACEHOLDER = "{subscriptionId}";
                public const string SUCCESS = "payment-agreement/success/{subscriptionId}";
                public const string CANCEL = "payment-agreement/cancel/{subscriptionId}";

            }

            /// <summary>
            /// {id} has no constraint, so "maintenances/add" sits beside "maintenances/{id}/edit"
            /// and "maintenances/{id}/delete" with the action as the last segment.
            /// </summary>
            public static class Maintenances {

                public const string MAINTENANCES = "maintenances";
                public const string MAINTENANCES_ADD = "maintenances/add";
                public const string MAINTENANCES_EDIT = "maintenances/{id}/edit";
                public const string MAINTENANCES_DELETE = "maintenances/{id}/delete";
                public const string MAINTENANCES_ATTACHMENT = "maintenances/attachments";

            }

            /// <summary>
            /// Inside Route this simple name means this class; elsewhere in Const it means
            /// Const.ManholeReconstruction, which holds asset file names. Every route here starts
            /// with reconstruction/companies/{companyId}/projects/{projectId}/.
            /// </summary>
            public static class ManholeReconstruction {

                public const string RunReconstructionJob = "reconstruction/companies/{companyId}/projects/{projectId}/node/{nodeId}/init";
                public const string NotifyReconstructionCompleted = "reconstruction/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";
                public const string GetReconstructedNodes = "reconstruction/companies/{companyId}/projects/{projectId}/nodes";
                public const string GetReconstructionJobs = "reconstruction/companies/{companyId}/projects/{projectId}/manholeReconstructionJobs";
                public const string GetRulersCalibration = "reconstruction/companies/{companyId}/projects/{projectId}/rulersCalibration";
                public const string SaveRulersCalibration = "reconstruction/companies/{companyId}/projects/{projectId}/saveRulersCalibration";
                public const string GetObservations = "reconstruction/companies/{companyId}/projects/{projectId}/observations";
                public const string SaveObservations = "reconstruction/companies/{companyId}/projects/{projectId}/saveObservations";
                public const string RescaleModel = "reconstruction/companies/{companyId}/projects/{projectId}/rescaleModel";

            }

            /// <summary>
            /// All four routes start with
            /// partsDetection/companies/{companyId}/projects/{projectId}/. Only GetDetectedParts
            /// adds a node id.
            /// </summary>
            public static class NodePartsDetection {

                public const string RunNodePartsDetectionJob = "partsDetection/companies/{companyId}/projects/{projectId}/runPartsDetectionJob";
                public const string NotifyDetectionCompleted = "partsDetection/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";
                public const string GetDetectedParts = "partsDetection/companies/{companyId}/projects/{projectId}/node/{nodeId}/parts";
                public const string GetNodesForDetection = "partsDetection/companies/{companyId}/projects/{projectId}/nodes";

            }

            public static class OtherModule {

                public static class ApiTextEditor {

                    public const string Import = "other/textEditor/import";

                }

            }

            /// <summary>
            /// GetPanoramoFilesLegacy is GetPanoramoFiles plus "/legacy". The extra segment means a
            /// path fits only one of the two.
            /// </summary>
            public static class Panoramo {

                public const string RunPanoramoJob = "panoramo/companies/{companyId}/projects/{projectId}/init";
                public const string ConvertAllPanoramoObservations = "panoramo/companies/{companyId}/projects/{projectId}/convertAll";
                public const string ConvertAllPanoramoObservationsOverwrite = "panoramo/companies/{companyId}/projects/{projectId}/convertAllOverwrite";
                public const string NotifyPanoramoJobCompleted = "panoramo/companies/{companyId}/projects/{projectId}/job/{jobId}/completed";
                public const string GetPanoramoFiles = "panoramo/companies/{companyId}/projects/{projectId}/observationId/{observationId}/view/{view}";
                public const string GetPanoramoFilesLegacy = "panoramo/companies/{companyId}/projects/{projectId}/observationId/{observationId}/view/{view}/legacy";
                public const string GetPanoramoJobs = "panoramo/companies/{companyId}/projects/{projectId}/aiScanJobs";

            }

            public static class UsageLogs {

                public const string GET_AVAILABLE_OPTIONS = "UsageLog/Options";
                public const string GET_LOG_DATA = "UsageLog/GetUsageData";
                public const string EXPORT_LOG_DATA = "UsageLog/ExportToCsv";

            }

            public static class AIModule {

                public static class ApiAI {

                    /// <summary>
                    /// Private constants: code outside ApiAI cannot name them, but their text is
                    /// folded into each public constant at compile time.
                    /// </summary>
                    private const string AiPrefix = "ai/";
                    /// <summary>
                    /// Spelled out with its own "ai/" rather than built from AiPrefix, so changing
                    /// AiPrefix moves only GetObservationClasses and CompanyAIThresholdSettings.
                    /// RunAiScanJob, for example, is
                    /// "ai/companies/{companyId}/projects/{projectId}/runScanJob".
                    /// </summary>
                    private const string CompanyProject = "ai/companies/{companyId}/projects/{projectId}/";

                    public const string GetObservationsMedia = CompanyProject + "observations/media";
                    public const string RunAiScanJob = CompanyProject + "runScanJob";
                    /// <summary>
                    /// The deepest route here: section and inspection ids follow the
                    /// company/project prefix.
                    /// </summary>
                    public const string LogAiImageEvaluation = CompanyProject + "sections/{sectionId}/inspections/{inspectionId}/logAiImageEvaluated";
                    public const string GetProjectAiScanJobs = CompanyProject + "aiScanJobs";
                    public const string GetProjectScanJobs = CompanyProject + "scanJobs";
                    /// <summary>
                    /// The singular scanJob/{scanJobId}/ routes address one job, while
                    /// GetProjectAiScanJobs and GetProjectScanJobs end in different plural
                    /// segments.
                    /// </summary>
                    public const string NotifyAiScanJobCompleted = CompanyProject + "scanJob/{scanJobId}/completed";
                    public const string CheckAiScanJobProgress = CompanyProject + "scanJob/{scanJobId}/checkProgress";
                    public const string GetObservationClasses = AiPrefix + "observationClasses/catalog/{catalogId}";
                    public const string ClearProjectAiScanJobs = CompanyProject + "clearAiScanJobs";
                    public const string GetPanoramoDataForAiEngine = CompanyProject + "observationId/{observationId}/scanJob/{scanJobId}";
                    public const string SendInspectionToAI = CompanyProject + "sewerElementId/{sewerElementId}/inspectionId/{inspectionId}/view/{view}/sendInspectionToAI";
                    public const string CleanUpPolygonOrphansInternal = CompanyProject + "cleanUpPolygonOrphans";
                    public const string ReaddAiScanJobResults = CompanyProject + "scanJob/{scanJobId}/readdAiScanJobResults";
                    /// <summary>
                    /// Built on AiPrefix, with the literal companies/current/ and no placeholder.
                    /// </summary>
                    public const string CompanyAIThresholdSettings = AiPrefix + "companies/current/aiThresholdSettings";

                }

            }

            /// <summary>
            /// LEGACY_PREFIX has no trailing slash, so each member adds its own leading '/'.
            /// CANCEL_UPLOAD is "legacy/jobConnector/uploadProject/cancel".
            /// </summary>
            public static class LegacyJobConnector {

                public const string LEGACY_PREFIX = "legacy/jobConnector";
                public const string CANCEL_UPLOAD = LEGACY_PREFIX + "/uploadProject/cancel";
                public const string COMPLETE_UPLOAD = LEGACY_PREFIX + "/uploadProject/complete";
                public const string RESTORE_PROJECT = LEGACY_PREFIX + "/uploadProject/restore";
                public const string UPDATE_USED_SPACE = LEGACY_PREFIX + "/uploadProject/updateUsedSpace";
                public const string LOG_PROJECT_IMPORTED = LEGACY_PREFIX + "/uploadProject/logImported";
                public const string LOG_PROJECT_CREATED = LEGACY_PREFIX + "/uploadProject/logCreated";
                public const string LOG_PROJECT_UPLOADED = LEGACY_PREFIX + "/uploadProject/logUploaded";
                public const string SEND_PROJECT_UPLOAD_RESULT_EMAIL = LEGACY_PREFIX + "/uploadProject/sendEmail";

            }

            /// <summary>
            /// The compare routes carry company and project ids, except CompareUKInspections, which
            /// has none.
            /// </summary>
            public static class InspectionMarkingModule {

                public static class ApiInspectionMarking {

                    public const string GetInspections = "inspectionsMarking/inspections";
                    public const string MarkInspections = "inspectionsMarking/mark";
                    public const string CompareInspections = "inspectionsMarking/companies/{companyId}/projects/{projectId}/compare";
                    public const string CompareInspectionsAI = "inspectionsMarking/companies/{companyId}/projects/{projectId}/compareai";
                    public const string CompareUKInspections = "inspectionsMarking/companies/compare/uk";

                }

            }

            /// <summary>
            /// SectionType, LateralType and NodeType are mixed case ("Sec", "Lat", "Nod"), while
            /// SewerElementType uses upper case. An ordinal comparison between the two sets never
            /// matches; OrdinalIgnoreCase does.
            /// </summary>
            public static class ProjectModule {

                public const string SectionType = "Sec";
                public const string LateralType = "Lat";
                public const string NodeType = "Nod";

                /// <summary>
                /// Both end in '/', so nested classes append segments without a leading slash.
                /// Project is "companies/{companyId}/projects/{projectId}/". Nested classes use
                /// these by simple name because C# name lookup searches enclosing classes.
                /// </summary>
                public const string Company = "companies/{companyId}/";
                public const string Project = Company + "projects/{projectId}/";

                /// <summary>
                /// AdvancedFilter is public and also serves as the base of the others.
                /// GetSectionsReport is
                /// "companies/{companyId}/projects/{projectId}/advancedFilter/sections/report".
                /// </summary>
                public static class ApiAdvancedFilter {

                    public const string AdvancedFilter = Project + "advancedFilter/";
                    public const string GetSectionsReport = AdvancedFilter + "sections/report";
                    public const string GetLateralsReport = AdvancedFilter + "laterals/report";
                    public const string GetNodesReport = AdvancedFilter + "nodes/report";
                    public const string GetAutocomplete = AdvancedFilter + "autocomplete";
                    public const string GetUserFilterPresets = AdvancedFilter + "presets/{type}";
                    public const string SaveUserFilterPreset = AdvancedFilter + "presets";
                    public const string DeleteUserFilterPreset = AdvancedFilter + "presets/{presetId}";

                }

                public static class ApiComplexJob {

                    public const string UserActionResult = Project + "complexJob/userAction";

                }

                /// <summary>
                /// Not scoped under Company or Project; the path has no ids.
                /// </summary>
                public static class ApiCustomFeatures {

                    public const string FindSection = "customfeature/findsection";

                }

                public static class ApiDataExchange {

                    /// <summary>
                    /// Export ends in a trailing slash. CheckMiraculixStandard goes under import/
                    /// instead of export/.
                    /// </summary>
                    public const string Export = Project + "export/";
                    public const string CheckMiraculixStandard = Project + "import/checkMiraculix/";

                }

                public static class ApiDocument {

                    /// <summary>
                    /// SewerElementDocuments and GetSewerElementDocuments are the same
                    /// concatenation and so the same text; editing one alone turns them into
                    /// different paths. The sewer-element form inserts
                    /// sewerElement/{sewerElementId}/{sewerElementType}/ before documents/.
                    /// </summary>
                    private const string Document = "documents/";
                    private const string SewerElement = "sewerElement/{sewerElementId}/{sewerElementType}/";
                    public const string Documents = Project + Document;
                    public const string SewerElementDocuments = Project + SewerElement + Document;
                    public const string GetSewerElementDocuments = Project + SewerElement + Document;

                }

                /// <summary>
                /// Login and CheckToken carry no ids. GetAssets alone is project-scoped.
                /// </summary>
                public static class ApiFlyability {
                    public const string Login = "flyability/login";
                    public const string CheckToken = "flyability/checkToken";
                    public const string GetAssets = Project + "flyability/assets";
                }

                /// <summary>
                /// The last/ routes put the literal "last" where {jobId} stands in Job, so
                /// jobs/last/ also fits Job. The same last-versus-id overlap recurs for laterals,
                /// nodes and sections.
                /// </summary>
                public static class ApiJobs {
                    public const string Jobs = Project + "jobs/";
                    public const string JobsView = Project + "jobs/view/{view}";
                    public const string Job = Project + "jobs/{jobId}/";
                    public const string JobAssignedInspections = Project + "jobs/{jobId}/inspections";
                    public const string DeleteJob = Project + "jobs/{jobId}/delete";
                    public const string DefaultJob = Project + "jobs/{jobId}/default";
                    public const string JobView = Project + "jobs/{jobId}/view/{view}";
                    public const string JobLast = Project + "jobs/last/";
                    public const string JobLastView = Project + "jobs/last/view/{view}";
                }

                /// <summary>
                /// Three levels nest under Project: laterals/{lateralId}/, then
                /// inspections/{inspectionId}/, then observations/{observationId}/. Each level has
                /// list, view and item forms, and most have last or batch forms.
                /// </summary>
                public static class ApiLateral {

                    public const string Laterals = Project + "laterals/";
                    public const string LateralsView = Project + "laterals/view/{view}";
                    public const string Lateral = Project + "laterals/{lateralId}/";
                    public const string LateralPosition = Project + "laterals/{lateralId}/position";
                    public const string LateralView = Project + "laterals/{lateralId}/view/{view}";
                    public const string LateralLast = Project + "laterals/last/";
                    public const string LateralLastView = Project + "laterals/last/view/{view}";
                    public const string LateralsBatchAction = Project + "laterals/batch";

                    public const string Inspections = Project + "laterals/{lateralId}/inspections/";
                    public const string InspectionsView = Project + "laterals/{lateralId}/inspections/view/{view}";
                    public const string Inspection = Project + "laterals/{lateralId}/inspections/{inspectionId}/";
                    public const string InspectionView = Project + "laterals/{lateralId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType = Project + "laterals/{lateralId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionLast = Project + "laterals/{lateralId}/inspections/last/";
                    public const string InspectionLastView = Project + "laterals/{lateralId}/inspections/last/view/{view}";
                    /// <summary>
                    /// Both "last" literals are used, so this route needs only {view} beyond the
                    /// company and project ids.
                    /// </summary>
                    public const string InspectionLastLateralLastView = Project + "laterals/last/inspections/last/view/{view}";
                    public const string InspectionViewQuickAccess = Project + "laterals/{lateralId}/inspections/{inspectionId}/view/{view}/quickAccess";
                    public const string InspectionsInLaterals = Project + "laterals/inspections";
                    /// <summary>
                    /// Unlike its neighbours, this starts with "/api/" and is therefore an absolute
                    /// path that includes the api prefix:
                    /// "/api/companies/{companyId}/projects/{projectId}/laterals/inspections/{inspectionId}/observations".
                    /// It has no {lateralId}. ApiNode and ApiSection have the same form.
                    /// </summary>
                    public const string ObservationsGrid = "/api/" + Project + "laterals/inspections/{inspectionId}/observations";
                    public const string Observations = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/batch";
                    public const string ObservationsView = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/view/{view}";
                    public const string Observation = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationView = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/view/{view}";
                    public const string ObservationViewQuickAccess = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/view/{view}/quickAccess";
                    public const string ObservationMedia = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics = Project + "laterals/{lateralId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid = Project + "laterals/{lateralId}/inspections/{inspectionId}/statistics/grid/{view}";
                    /// <summary>
                    /// The segment is spelled continous-defects here and in ApiNode and ApiSection,
                    /// and request paths must use that exact text.
                    /// </summary>
                    public const string ContinuousDefects = Project + "laterals/{lateralId}/inspections/{inspectionId}/observations/continous-defects";
                    /// <summary>
                    /// Keyed by inspection only, with no {lateralId}.
                    /// </summary>
                    public const string VideoDistanceMapping = Project + "laterals/inspections/{inspectionId}/video/distance";

                }

                /// <summary>
                /// Everything except Map sits under map/shapes/ and ends in a trailing slash.
                /// </summary>
                public static class ApiMap {

                    public const string Map = Project + "map/";
                    public const string Shapes = Project + "map/shapes/";
                    public const string Sections = Project + "map/shapes/sections/";
                    public const string Laterals = Project + "map/shapes/laterals/";
                    public const string Nodes = Project + "map/shapes/nodes/";
                    public const string Connections = Project + "map/shapes/connections/";
                    public const string Observations = Project + "map/shapes/observations/";
                    public const string RepairsLines = Project + "map/shapes/repairsLines/";
                    public const string RepairsPoints = Project + "map/shapes/repairsPoints/";

                }

                /// <summary>
                /// The measurements/ segment comes before the Project prefix, giving
                /// "measurements/companies/{companyId}/projects/{projectId}/inspections/{inspectionId}/inclination".
                /// </summary>
                public static class ApiMeasurements {

                    public static class Inclination {

                        public const string GetInclination = "measurements/" + Project + "inspections/{inspectionId}/inclination";

                    }

                }

                /// <summary>
                /// Equipment and operator routes, all built from Project + "meta/".
                /// </summary>
                public static class ApiMeta {

                    public static class ApiEquipments {

                        public const string Equipments = Project + "meta/equipments";
                        public const string EquipmentsView = Project + "meta/equipmentsview/{view}";
                        public const string Equipment = Project + "meta/equipments{equipmentId}/";
                        public const string EquipmentView = Project + "meta/equipments{equipmentId}/{equipmentId}/";

                    }

                    public static class ApiOperators {

                        public const string Operators = Project + "meta/operators";
                        public const string OperatorsView = Project + "meta/operatorsview/{view}";
                        public const string Operator = Project + "meta/operators{operatorId}/";
                        public const string OperatorView = Project + "meta/operators{operatorId}/{operatorId}/";

                    }

                }

                /// <summary>
                /// Besides inspections and observations, nodes have parts and entries, each with
                /// list, view, item and batch routes. DefaultParts hangs directly from Project, not
                /// from a node, so its routes have no {nodeId}.
                /// </summary>
                public static class ApiNode {

                    public const string Nodes = Project + "nodes/";
                    public const string NodesView = Project + "nodes/view/{view}";
                    public const string Node = Project + "nodes/{nodeId}/";
                    public const string NodePosition = Project + "nodes/{nodeId}/position";
                    public const string NodeView = Project + "nodes/{nodeId}/view/{view}";
                    public const string NodeLast = Project + "nodes/last/";
                    public const string NodeLastView = Project + "nodes/last/view/{view}";
                    public const string NodesBatchAction = Project + "nodes/batch";
                    public const string ValidateNodeToDelete = Project + "nodes/validateToDelete";

                    public const string Inspections = Project + "nodes/{nodeId}/inspections/";
                    public const string InspectionsView = Project + "nodes/{nodeId}/inspections/view/{view}";
                    public const string Inspection = Project + "nodes/{nodeId}/inspections/{inspectionId}/";
                    public const string InspectionView = Project + "nodes/{nodeId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType = Project + "nodes/{nodeId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionLast = Project + "nodes/{nodeId}/inspections/last/";
                    public const string InspectionLastView = Project + "nodes/{nodeId}/inspections/last/view/{view}";
                    public const string InspectionLastNodeLastView = Project + "nodes/last/inspections/last/view/{view}";
                    public const string InspectionsInNodes = Project + "nodes/inspections";

                    public const string Parts = Project + "nodes/{nodeId}/parts/";
                    public const string PartsView = Project + "nodes/{nodeId}/parts/view/{view}";
                    public const string Part = Project + "nodes/{nodeId}/parts/{partId}/";
                    public const string PartView = Project + "nodes/{nodeId}/parts/{partId}/view/{view}";
                    public const string PartsBatchAction = Project + "nodes/{nodeId}/parts/batch";

                    public const string DefaultParts = Project + "defaultParts/";
                    public const string DefaultPart = Project + "defaultParts/{partId}/";
                    public const string ApplyDefaultPartsPreset = Project + "defaultParts/applyToAll";
                    public const string DefaultPartsBatchAction = Project + "defaultParts/batch";

                    public const string Entries = Project + "nodes/{nodeId}/entries/";
                    public const string EntriesView = Project + "nodes/{nodeId}/entries/view/{view}";
                    public const string Entry = Project + "nodes/{nodeId}/entries/{entryId}/";
                    public const string EntryView = Project + "nodes/{nodeId}/entries/{entryId}/view/{view}";
                    public const string EntriesBatchAction = Project + "nodes/{nodeId}/entries/batch";

                    public const string ObservationsGrid = "/api/" + Project + "nodes/inspections/{inspectionId}/observations";
                    public const string Observations = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/batch";
                    public const string ObservationsView = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/view/{view}";
                    public const string Observation = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationView = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/view/{view}";
                    public const string ObservationMedia = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics = Project + "nodes/{nodeId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid = Project + "nodes/{nodeId}/inspections/{inspectionId}/statistics/grid/{view}";
                    public const string ContinuousDefects = Project + "nodes/{nodeId}/inspections/{inspectionId}/observations/continous-defects";
                    public const string VideoDistanceMapping = Project + "nodes/inspections/{inspectionId}/video/distance";

                }

                /// <summary>
                /// Inspection starts with '/' because it follows "section", "lateral" or "node",
                /// none of which end in one. SectionObservationValidation is Project +
                /// "assetValidation/section/inspections/{inspectionId}/observation". This private
                /// Inspection is unrelated to the public Inspection constants in ApiLateral,
                /// ApiNode and ApiSection.
                /// </summary>
                public static class ApiObjectEditValidation {

                    private const string Validation = Project + "assetValidation/";
                    private const string Inspection = "/inspections/{inspectionId}";

                    public const string SectionValidation = Validation + "section";
                    public const string LateralValidation = Validation + "lateral";
                    public const string NodeValidation = Validation + "node";
                    public const string NodePartsValidation = Validation + "nodeParts";
                    public const string NodeEntryValidation = Validation + "nodeEntry";

                    public const string SectionObservationValidation = Validation + "section" + Inspection + "/observation";
                    public const string LateralObservationValidation = Validation + "lateral" + Inspection + "/observation";
                    public const string NodeObservationValidation = Validation + "node" + Inspection + "/observation";
                    public const string NodePartsBatchValidation = Validation + "nodeParts/batch";
                    public const string NodeEntriesBatchValidation = Validation + "nodeEntry/batch";

                    public const string SectionObservationsBatchValidation = Validation + "section" + Inspection + "/observation/batch";
                    public const string LateralObservationsBatchValidation = Validation + "lateral" + Inspection + "/observation/batch";
                    public const string NodeObservationsBatchValidation = Validation + "node" + Inspection + "/observation/batch";

                }

                /// <summary>
                /// The company-participants routes still start with Project, so they carry a
                /// project id despite their name. ParticipantAssign labels the job id with a
                /// literal jobId segment.
                /// </summary>
                public static class ApiParticipants {

                    public const string Participants = Project + "participants/";
                    public const string ParticipantsSynchronize = Project + "participants/synchronize/";
                    public const string ParticipantsExport = Project + "participants/export/";
                    public const string ParticipantsImport = Project + "participants/import/";
                    public const string ParticipantsView = Project + "participants/view/{view}";
                    public const string Participant = Project + "participants/{participantId}/";
                    public const string ParticipantAssign = Project + "participants/{participantId}/jobId/{jobId}/assign";
                    public const string ParticipantClone = Project + "participants/clone/";
                    public const string ParticipantView = Project + "participants/{participantId}/view/{view}";

                    public const string GlobalParticipants = Project + "company-participants/";
                    public const string GlobalParticipant = Project + "company-participants/{participantId}/";
                    public const string GlobalParticipantsView = Project + "company-participants/view/{view}";
                    public const string DefaultContractor = Project + "participants/default-contractor/";
                    public const string SetDefaultContractor = Project + "participants/default-contractor/{participantId}/";
                    public const string Customers = Project + "participants/customers/";

                }

                /// <summary>
                /// CreateProject and UniqueProjectName build on Company and so carry no
                /// {projectId}. The rest are project-scoped.
                /// </summary>
                public static class ApiProject {

                    public const string CreateProject = Company + "projects/create";
                    public const string CreateProjectProgress = Project + "progress";
                    public const string EditProjectDetails = Project + "edit";
                    public const string GetProjectDetails = Project + "details";
                    public const string GetProjectLocale = Project + "locale";
                    public const string RenameProject = Project + "rename";
                    public const string DeleteProjectPicture = Project + "pictures";
                    public const string ProjectExist = Project + "exists";
                    public const string ConvertProject = Project + "convert";
                    public const string ConvertLFDProject = Project + "convertToLfd";
                    public const string ConvertSewerLinkProject = Project + "convertSewerLink";
                    public const string UniqueProjectName = Company + "generateUniqueProjectName";
                    /// <summary>
                    /// Takes a {progressIndicator} segment. UpdateAllProjectProgress drops it,
                    /// going straight from project-progress/ to update.
                    /// </summary>
                    public const string UpdateProjectProgress = Project + "project-progress/{progressIndicator}/update";
                    public const string UpdateAllProjectProgress = Project + "project-progress/update";
                    public const string EstimateFilteredProjectSize = Project + "estimate-filtered-project-size";
                    
                }

                public static class ApiProjectLink {

                    public const string ProjectLinks = Project + "projectLinks";
                    public const string ProjectLink = Project + "projectLink/{projectLinkId}";
                    public const string ProjectLinkUrlAfterUploading = Project + "projectLinkUrlAfterUploading";

                }

                public static class ApiProjectCopyLink {

                    public const string CopyProjectLinks = Project + "copyLinks";
                    public const string CopyProjectLink = Project + "copyLinks/{projectCopyLinkId}";

                }

                /// <summary>
                /// SearchAndReplacePreset labels each of its three ids (userId, templateId, view)
                /// with a literal segment.
                /// </summary>
                public static class ApiProjectTools {

                    public const string ProjectTools = Project + "tools/";
                    public const string SearchAndReplace = Project + "tools/searchAndReplace";
                    public const string SearchAndReplacePreset = Project + "tools/searchAndReplace/preset/userId/{userId}/templateId/{templateId}/view/{view}";

                }

                /// <summary>
                /// UploadFailed is not built on Project; it starts with uploadHistory/ and needs
                /// only the upload-history id.
                /// </summary>
                public static class ApiProjectUploadHistory {

                    public const string GetUploadHistory = Project + "uploadHistory";
                    public const string UploadFailed = "uploadHistory/{uploadHistoryId}/failed";

                }

                public static class ApiRegenerate {

                    public const string StartRegenerate = Project + "regenerate/";

                }

                /// <summary>
                /// All four build on the private Renaming prefix. Rename is Project +
                /// "renaming/rename/", and TranscodingInProgress nests one level deeper under
                /// transcoding/.
                /// </summary>
                public static class ApiRenaming {

                    private const string Renaming = Project + "renaming/";

                    public const string Patterns = Renaming + "patterns/";
                    public const string Rename = Renaming + "rename/";
                    public const string RenameInProgress = Renaming + "inprogress/";
                    public const string TranscodingInProgress = Renaming + "transcoding/inprogress/";

                }

                public static class ApiReporting {

                    public const string ReportingProgress = Project + "reporting/progress";
                    public const string Reporting = Project + "reporting/";

                }

                public static class ApiScoring {

                    public const string ScoringProjectProgress = Project + "scoring/progress";
                    public const string ScoringProject = Project + "scoring/";

                }

                /// <summary>
                /// The same layout as ApiLateral, using sections/{sectionId}. SectionPosition's
                /// last segment is "Position" with a capital P, whereas the lateral and node forms
                /// use "position".
                /// </summary>
                public static class ApiSection {

                    public const string Sections = Project + "sections/";
                    public const string SectionsView = Project + "sections/view/{view}";
                    public const string Section = Project + "sections/{sectionId}/";
                    public const string SectionPosition = Project + "sections/{sectionId}/Position";
                    public const string SectionView = Project + "sections/{sectionId}/view/{view}";
                    public const string SectionLast = Project + "sections/last/";
                    public const string SectionLastView = Project + "sections/last/view/{view}";
                    public const string SectionsBatchAction = Project + "sections/batch";

                    public const string Inspections = Project + "sections/{sectionId}/inspections/";
                    public const string InspectionsView = Project + "sections/{sectionId}/inspections/view/{view}";
                    public const string Inspection = Project + "sections/{sectionId}/inspections/{inspectionId}/";
                    public const string InspectionView = Project + "sections/{sectionId}/inspections/{inspectionId}/view/{view}";
                    public const string InspectionType = Project + "sections/{sectionId}/inspections/{inspectionId}/type/{type}";
                    public const string InspectionViewQuickAccess = Project + "sections/{sectionId}/inspections/{inspectionId}/view/{view}/quickAccess";
                    public const string InspectionLast = Project + "sections/{sectionId}/inspections/last/";
                    public const string InspectionLastView = Project + "sections/{sectionId}/inspections/last/view/{view}";
                    public const string InspectionLastSectionLastView = Project + "sections/last/inspections/last/view/{view}";
                    public const string InspectionsInSections = Project + "sections/inspections";

                    public const string ObservationsGrid = "/api/" + Project + "sections/inspections/{inspectionId}/observations";
                    public const string Observations = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/";
                    public const string ObservationsBatchAction = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/batch";
                    public const string Observation = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/";
                    public const string ObservationViewQuickAccess = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/view/{view}/quickAccess";
                    public const string ObservationMedia = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/media/{type}";
                    public const string ObservationMediaFile = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/{observationId}/media/{type}/bucket";
                    public const string Statistics = Project + "sections/{sectionId}/inspections/{inspectionId}/statistics/";
                    public const string StatisticsGrid = Project + "sections/{sectionId}/inspections/{inspectionId}/statistics/grid/{view}";
                    public const string ContinuousDefects = Project + "sections/{sectionId}/inspections/{inspectionId}/observations/continous-defects";
                    public const string VideoDistanceMapping = Project + "sections/inspections/{inspectionId}/video/distance";

                }

                /// <summary>
                /// Inside ProjectModule, the name ApiStorage means this class, not
                /// Route.ApiStorage. ProjectMediaFile uses {webProjectId} after Company, so it
                /// contains no {projectId}, and a Replace of "{projectId}" leaves it unchanged.
                /// </summary>
                public static class ApiStorage {

                    public const string ProjectMediaFile = Company + "projects/{webProjectId}/storage/mediaFile";
                    public const string SafeProjectFileName = Project + "storage/safeName";

                }

                public static class ApiUserTemplates {

                    public const string ProjectHasCustomTemplates = Project + "userTemplates/any";

                }

                /// <summary>
                /// Not scoped to a company or project.
                /// TemplateCatalogModule.ApiCatalogs.GetTopCodes is a different path,
                /// catalogs/{catalogId}/topCodes.
                /// </summary>
                public static class ApiUserTopCode {

                    public const string GetTopCodes = "topCodes/all";
                    public const string SaveTopCode = "topCodes/save";

                }

                /// <summary>
                /// Validation is public but only GetValidationRulesets uses it. The project routes
                /// write "validation/" again after Project, so a change to Validation does not move
                /// them. GetValidationRulesets is "validation/rulesets/{catalogId}".
                /// </summary>
                public static class ApiValidation {

                    public const string Validation = "validation/";
                    public const string GetValidationRulesets = Validation + "rulesets/{catalogId}";
                    public const string ValidateProject = Project + "validation/start";
                    public const string GetValidationResult = Project + "validation/result";
                    public const string GetDataExchangeValidationResult = Project + "validation/dataExchange/result";
                    public const string DownloadValidationResult = Project + "validation/download";

                }

            }

            public static class TemplateCatalogModule {

                public static class ApiCatalogs {

                    /// <summary>
                    /// GetProjectStandards is plain "templates" and GetTemplate is
                    /// "templates/{templateId}", so templates/countries, templates/languages and
                    /// templates/cleaningAvailable also fit GetTemplate.
                    /// </summary>
                    public const string GetTemplate = "templates/{templateId}";
                    public const string GetCountries = "templates/countries";
                    public const string GetLanguages = "templates/languages";
                    public const string GetNodePartList = "templates/{templateId}/nodeParts";
                    /// <summary>
                    /// The trailing {webProjectId?} is optional, so the route also fits without a
                    /// project id.
                    /// </summary>
                    public const string CheckViewAvailable = "templates/{templateId}/view/{viewName}/available/{webProjectId?}";
                    public const string GetFilterFields = "templates/{templateId}/filterFields/{type}";
                    public const string GetProjectStandards = "templates";
                    public const string GetProjectStandardView = "templates/{templateId}/view/{viewName}";
                    public const string GetProjectCleaningViewsAvailable = "templates/cleaningAvailable";
                    public const string GetProjectStandardGrid = "templates/{templateId}/grid/{viewName}";
                    public const string GetObservationCatalog = "catalogs/{catalogId}/observations";
                    public const string ScoringRange = "catalogs/{catalogId}/scoringRange";
                    public const string GetObservationCodeByMeta = "catalogs/{catalogId}/obsCodeByMeta";
                    public const string GetMetaCodeByObservationCode = "catalogs/{catalogId}/metaCodeByObservationCode";
                    public const string GetTopCodes = "catalogs/{catalogId}/topCodes";
                    public const string GetCatalogDetails = "catalogs/{catalogId}/details";

                }

                /// <summary>
                /// GetCustomTemplates and AddCustomTemplate are both Prefix and so the same path;
                /// only the names tell them apart. GetProjectCustomTemplate writes
                /// companies/{companyId}/ again instead of using Prefix, which ends in templates.
                /// </summary>
                public static class ApiCustomTemplate {

                    private const string Prefix = "companies/{companyId}/templates";
                    public const string GetCustomTemplates = Prefix;
                    public const string AddCustomTemplate = Prefix;
                    public const string CustomTemplate = Prefix + "/{templateId}";
                    public const string AssignCustomTemplateToProject = Prefix + "/{templateId}/assign";
                    public const string UnassignCustomTemplateFromProject = Prefix + "/projects/{projectId}/unassign";
                    public const string GetProjectCustomTemplate = "companies/{companyId}/projects/{projectId}/customTemplate/{type}";

                }

            }

        }

        public static class Api {
            /// <summary>
            /// 'T' is quoted, so it is written literally. Z is not a .NET format specifier and is
            /// copied as is, so the output ends in Z whatever the value's Kind or offset; the
            /// suffix is only true for a UTC value. ':' is the culture's time separator in .NET
            /// custom formats, so InvariantCulture is needed to get a colon everywhere. No
            /// fractional seconds are written, and ParseExact with this pattern rejects input that
            /// has them.
            /// </summary>
            public const string DATE_FORMAT = "yyyy-MM-dd'T'HH:mm:ssZ";
        }

        /// <summary>
        /// Claim type names. Several values differ from their member names: EMAIL is "UserEmail",
        /// IS_MASTER_ACCOUNT is "IsCompanyMasterAccount" and BLOCKED is lower case. Whatever issues
        /// or reads claims has to agree on the value. IDENTITY_PROVIDER is a URI-style type rather
        /// than a short word.
        /// </summary>
        public static class Claim {

            public const string LICENSE_STATUS = "LicenseStatus";
            public const string LICENSE_IS_CUSTOM_THEME = "LicenseIsCustomTheme";
            public const string LICENSE_IS_LANES_FEATURE = "LicenseIsLanesFeature";
            public const string LICENSE_IS_SUB_ACCOUNT_FEATURE = "LicenseIsSubAccountFeature";
            public const string LICENSE_IS_EDIT_MODE_FEATURE = "LicenseIsEditModeFeature";
            public const string PROJECT_ACCESS_TOKEN = "ProjectAccessToken";
            public const string PROJECT_ID = "ProjectId";
            public const string WEB_PROJECT_ID = "WebProjectId";
            public const string PROJECT_GROUP_ID = "ProjectGroupId";
            public const string FIRST_NAME = "FirstName";
            public const string LAST_NAME = "LastName";
            public const string COMPANY_ID = "CompanyId";
            public const string COMPANY_BUCKET = "CompanyBucket";
            public const string SYS_ADMIN_LOGGED_AS_COMPANY = "SysAdminLoggedAsCompany";
            public const string IS_MASTER_ACCOUNT = "IsCompanyMasterAccount";
            public const string EMAIL = "UserEmail";
            public const string WINCANSERVICE_SECRET_KEY = "ValvaRiaServiceSecretKey";
            public const string BLOCKED = "blocked";
            public const string IDENTITY_PROVIDER = "http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider";
            public const string IDENTITY_TOKEN = "IdentityToken";
            public const string USER_LANGUAGE = "UserLanguage";

        }

        /// <summary>
        /// Each role value equals its member name. The combined lists join names with "," and no
        /// spaces. As const strings they can be attribute arguments, which must be compile-time
        /// constants. Each list is spelled out member by member rather than derived from another,
        /// so a new role appears in none of them until it is added to each one.
        /// </summary>
        public static class Role {

            public const string SYSTEM_ADMINISTRATOR = "SYSTEM_ADMINISTRATOR";
            public const string COMPANY_ADMINISTRATOR = "COMPANY_ADMINISTRATOR";
            public const string COMPANY_OPERATOR = "COMPANY_OPERATOR";
            public const string COMPANY_OPERATOR_ALL_PROJECTS = "COMPANY_OPERATOR_ALL_PROJECTS";
            public const string VX_OPERATOR = "VX_OPERATOR";
            public const string FULL_USER = "FULL_USER";
            public const string END_USER = "END_USER";
            public const string END_USER_DOWNLOAD = "END_USER_DOWNLOAD";
            public const string GUEST = "GUEST";
            public const string AI_WORKER = "AI_WORKER";
            public const string EXTERNAL_PARTNER_API = "EXTERNAL_PARTNER_API";
            public const string EXTERNAL_PARTNER_READONLY_API = "EXTERNAL_PARTNER_READONLY_API";
            public const string CODER = "CODER";
            public const string WEB_SERVICE_DESK = "WEB_SERVICE_DESK";
            /// <summary>
            /// Evaluates to "SYSTEM_ADMINISTRATOR,COMPANY_ADMINISTRATOR".
            /// </summary>
            public const string ONLY_ADMINS = SYSTEM_ADMINISTRATOR + "," + COMPANY_ADMINISTRATOR;
            public const string COMPANY_OPERATORS = COMPANY_OPERATOR + "," + COMPANY_OPERATOR_ALL_PROJECTS;
            /// <summary>
            /// Lists 13 of the 14 roles above; WEB_SERVICE_DESK is the one left out.
            /// </summary>
            public const string ALL = SYSTEM_ADMINISTRATOR + "," + COMPANY_ADMINISTRATOR + "," + COMPANY_OPERATOR + "," + COMPANY_OPERATOR_ALL_PROJECTS + "," + VX_OPERATOR + "," + FULL_USER + "," + END_USER + "," + END_USER_DOWNLOAD + "," + CODER + "," + GUEST + "," + EXTERNAL_PARTNER_API + "," + EXTERNAL_PARTNER_READONLY_API + "," + AI_WORKER;
            /// <summary>
            /// Ten roles. This is ALL without EXTERNAL_PARTNER_API and
            /// EXTERNAL_PARTNER_READONLY_API, and also without AI_WORKER.
            /// </summary>
            public const string ALL_EXCEPT_EXTERNAL_API = SYSTEM_ADMINISTRATOR + "," + COMPANY_ADMINISTRATOR + "," + COMPANY_OPERATOR + "," + COMPANY_OPERATOR_ALL_PROJECTS + "," + VX_OPERATOR + "," + FULL_USER + "," + END_USER + "," + END_USER_DOWNLOAD + "," + CODER + "," + GUEST;
            /// <summary>
            /// Nine roles: ALL_EXCEPT_EXTERNAL_API without GUEST. AI_WORKER and both
            /// external-partner roles are absent as well.
            /// </summary>
            public const string ALL_EXCEPT_GUEST = SYSTEM_ADMINISTRATOR + "," + COMPANY_ADMINISTRATOR + "," + COMPANY_OPERATOR + "," + COMPANY_OPERATOR_ALL_PROJECTS + "," + VX_OPERATOR + "," + FULL_USER + "," + END_USER + "," + END_USER_DOWNLOAD + "," + CODER;
            /// <summary>
            /// Nine roles: ALL_EXCEPT_EXTERNAL_API without VX_OPERATOR, with GUEST listed before
            /// CODER. AI_WORKER and both external-partner roles are absent as well.
            /// </summary>
            public const string ALL_EXCEPT_VX_OPERATOR = SYSTEM_ADMINISTRATOR + "," + COMPANY_ADMINISTRATOR + "," + COMPANY_OPERATOR + "," + COMPANY_OPERATOR_ALL_PROJECTS + "," + FULL_USER + "," + END_USER + "," + END_USER_DOWNLOAD + "," + GUEST + "," + CODER;
            /// <summary>
            /// Three roles, FULL_USER, END_USER and END_USER_DOWNLOAD, all of which also appear in
            /// every longer list above.
            /// </summary>
            public const string END_USERS = FULL_USER + "," + END_USER + "," + END_USER_DOWNLOAD;

        }

        /// <summary>
        /// SYSTEM_ADMINISTRATOR, COMPANY_ADMINISTRATOR and VX_OPERATOR have the same text as their
        /// Role counterparts, so a comparison by string cannot tell the two classes apart.
        /// SERVICE_DESK differs from Role.WEB_SERVICE_DESK.
        /// </summary>
        public static class EnterpriseRole {

            public const string SYSTEM_ADMINISTRATOR = "SYSTEM_ADMINISTRATOR";
            public const string COMPANY_ADMINISTRATOR = "COMPANY_ADMINISTRATOR";
            public const string ENTERPRISE_PLANNER = "ENTERPRISE_PLANNER";
            public const string VX_OPERATOR = "VX_OPERATOR";
            public const string CLEANER = "CLEANER";
            public const string SERVICE_DESK = "SERVICE_DESK";

        }

        /// <summary>
        /// Upper-case three-letter codes. Under ordinal comparison they differ from ProjectModule's
        /// mixed-case SectionType, LateralType and NodeType, which are also used in
        /// Storage.SECTION_VIDEO_DIR.
        /// </summary>
        public static class SewerElementType {

            public const string Node = "NOD";
            public const string Section = "SEC";
            public const string Lateral = "LAT";

        }

        public static class Password {

            /// <summary>
            /// Four lookaheads each need one match somewhere: an ASCII capital, an ASCII lower-case
            /// letter, an ASCII digit, and any character outside a-zA-Z0-9, which includes a space
            /// or an accented letter such as é. .{4,} then needs at least four characters in all.
            /// "Ab1!" passes, "Abc1" fails for want of a symbol, and "ab1!" fails for want of a
            /// capital. There is no upper length limit.
            /// </summary>
            public const string PasswordStrengthPattern = "^(?=.*?[A-Z])(?=.*?[a-z])(?=.*?[0-9])(?=.*?[^a-zA-Z0-9]).{4,}$";

        }

        /// <summary>
        /// These strings follow no single naming pattern: some end in Parameter, SmtpPassword
        /// carries a -SES suffix, and WcsApiKey has neither. Each value therefore has to be copied
        /// exactly rather than rebuilt from a rule.
        /// </summary>
        public static class SecureParameters {

            public const string SmtpPassword = "SmtpPassword-SES";
            public const string MetaDatabaseUserElasticPassword = "MetadatabaseUserElasticPasswordParameter";
            public const string ProjectSqlPasswordParameter = "ProjectSqlPasswordParameter";
            public const string SystemSqlPasswordParameter = "SystemSqlPasswordParameter";
            public const string WcsApiKey = "WcsApiKey";
            public const string FlyabilityClientId = "FlyabilityClientIdParameter";
            public const string FlyabilityClientSecret = "FlyabilityClientSecretParameter";

        }

        /// <summary>
        /// Two distinct sentinel strings, each wrapped in '%'. Neither is empty, so a check for
        /// them has to compare against these exact values; a test for an empty string does not
        /// catch them.
        /// </summary>
        public static class Filter {

            public const string PredefinedEmptyFilterValue = "%empty_filter_value%";
            public const string PredefinedAllFilterValue = "%all_filter_value%";

        }

        /// <summary>
        /// Folder constants mix forms: PICTURE_DIR and VIDEO_DIR end in '/', while
        /// TEMPORARY_DIRECTORY and DOCU_DIR do not. The file suffixes include their leading dot, so
        /// appending one to a name needs no separator.
        /// </summary>
        public static class Storage {

            public const string TEMPORARY_DIRECTORY = "Temp";
            public const string TEMPORARY_TAG = "upload-temp";
            public const string TRANSCODING_FLAG = ".transcoding";
            public const string VIDEO_META_FILE_EXTENSION = ".meta";
            public const string PICTURE_EXTENSION = ".jpg";
            public const string PICTURE_DIR = "Picture/";
            public const string VIDEO_DIR = "Video/";
            /// <summary>
            /// Resolves at compile time to "Video/Sec", with the mixed-case SectionType and no
            /// trailing slash, so a file name joined to it needs its own '/'.
            /// </summary>
            public const string SECTION_VIDEO_DIR = VIDEO_DIR + Route.ProjectModule.SectionType;
            /// <summary>
            /// This has no trailing delimiter, whereas
            /// ValvariaFileSystemItemTypes.ProjectDocumentsFolderPath is "Misc/Docu/". The two
            /// strings are not equal, so prefix checks and joins must account for the final '/'.
            /// </summary>
            public const string DOCU_DIR = "Misc/Docu";
            /// <summary>
            /// Ends in '/'. It shares the Module/ root with VxFiles.CleverScanModule and
            /// ManholeReconstruction.BaseAssetsPath.
            /// </summary>
            public const string POLYGON_PICTURE_DIR = "Module/AI/Polygons/";

        }

        /// <summary>
        /// Asset names under BaseAssetsPath, which ends in '/'. BaseAssetsPath +
        /// UnfoldedViewFileName is "Module/AI/ManholeReconstruction/unfolded.jpg". Within Route,
        /// the same simple name means Route.ManholeReconstruction.
        /// </summary>
        public static class ManholeReconstruction {

            public const string BaseAssetsPath = "Module/AI/ManholeReconstruction/";
            public const string UnfoldedViewFileName = "unfolded.jpg";
            public const string MaterialFileName = "material_0.mtl";
            public const string ScanExtension = ".obj";
            public const string UnfoldedCoordsMappingFile = "unfolded_mapping.coords";

        }

        public static class ZipProject {

            public const string ZIP_FOLDER = "zip";

        }

        /// <summary>
        /// Only three named values, with gaps between them: 1, 5 and 9. A switch over these three
        /// constants leaves 2 to 4, 6 to 8 and anything outside 1 to 9 unmatched, so such input
        /// needs its own branch.
        /// </summary>
        public static class ContinuousDefectCode {

            public const int Start = 1;
            public const int Change = 5;
            public const int Finish = 9;

        }

        public static class Upload {

            /// <summary>
            /// In bytes this is 1,048,576 × 1,024 = 1,073,741,824, which still fits an int.
            /// Doubling it gives 2,147,483,648, one past int.MaxValue, so byte arithmetic on this
            /// limit belongs in long.
            /// </summary>
            public const int DEFAULT_MAX_SIZE_KB = 1048576; // 1 GiB
            /// <summary>
            /// The same word as PICTURE_DIR without its trailing slash. The two are separate
            /// constants, so changing one does not change the other.
            /// </summary>
            public const string PICTURE_TYPE = "Picture";

        }

        public static class VxFiles {

            /// <summary>
            /// Shares the Module/ root with Storage.POLYGON_PICTURE_DIR and
            /// ManholeReconstruction.BaseAssetsPath, but each spells that root out, so moving it
            /// means editing all three.
            /// </summary>
            public const string CleverScanModule = "Module/CleverScan/";

        }

        /// <summary>
        /// The DEFAULT_* values are relative asset paths with no leading slash. The *_FORMAT values
        /// are composite format strings for string.Format.
        /// </summary>
        public static class SystemLogo {

            public const string UPLOAD_LOGO_DIRECTORY = "Upload";

            public const string DEFAULT_ANONYMOUS_LOGO = "assets/img/ValvaRiaWebLogo_small.webp";
            public const string DEFAULT_BACKGROUND_IMAGE = "assets/img/ValvaRia_Login_Background.webp";
            public const string DEFAULT_NO_PROJECT_DATA_LOGO = "assets/img/data_or_video_unavailable.webp";

            /// <summary>
            /// string.Format(PHOTO_USER_FORMAT, 42) gives "user-42.png". The other formats with {0}
            /// work the same way with their own prefixes.
            /// </summary>
            public const string PHOTO_USER_FORMAT = "user-{0}.png";
            public const string EMAIL_FOOTER_LOGO_FILENAME_FORMAT = "company-{0}.png";
            public const string EMAIL_HEADER_LOGO_FILENAME_FORMAT = "company-email-header-{0}.png";
            /// <summary>
            /// This and BACKGROUND_IMAGE_FILENAME_FORMAT contain no {0}, so string.Format returns
            /// them unchanged whatever argument is passed, and they name a single file.
            /// </summary>
            public const string ANONYMOUS_LOGO_FILENAME_FORMAT = "anonymous-valvaria-logo.png";
            public const string BACKGROUND_IMAGE_FILENAME_FORMAT = "background-image.png";
            public const string LOGGED_USER_LOGO_FILENAME_FORMAT = "logged-user-logo-{0}.png";
            /// <summary>
            /// The only format here that ends in .jpg; the others end in .png.
            /// </summary>
            public const string DEFAULT_REPORTING_COVER_PHOTO_FILENAME_FORMAT = "cover-page-logo-{0}.jpg";
            public const string NO_PROJECT_DATA_LOGO_FILENAME_FORMAT = "no-project-data-logo-{0}.png";

        }

        /// <summary>
        /// CSS custom property names; the leading "--" is CSS syntax. Custom property names are
        /// case-sensitive, so these must match the names declared in CSS exactly.
        /// </summary>
        public static class ThemeKeys {

            public const string ColorButton1 = "--color-button-1";
            public const string ColorButton2 = "--color-button-2";
            public const string ColorButtonHover1 = "--color-button-hover-1";
            public const string ColorButtonHover2 = "--color-button-hover-2";
            public const string ColorButtonText = "--color-button-text";

            public const string ColorInputRequiredBorder = "--color-input-required-border";
            public const string ColorInputRequiredBackground = "--color-input-required-background";
            public const string ColorInputReadonlyBorder = "--color-input-readonly-border";
            public const string ColorInputReadonlyBackground = "--color-input-readonly-background";
            public const string ColorInputBorderFocus = "--color-input-border-focus";
            public const string ColorInputBackgroundFocus = "--color-input-background-focus";

            public const string ColorPrimary = "--color-primary";
            public const string ColorSelected = "--color-selected";
            public const string ColorProgress1 = "--color-progress-1";
            public const string ColorProgress2 = "--color-progress-2";
            public const string ColorCheckbox = "--color-checkbox";
            public const string ColorHeader1 = "--color-header-1";
            public const string ColorHeader2 = "--color-header-2";
            public const string ColorHeaderText = "--color-header-text";
            public const string ColorFilterButton = "--color-filter-button";
            public const string ColorFilterDropdown = "--color-filter-dropdown";

        }

        public static class Kibana {

            /// <summary>
            /// A composite format string: string.Format inserts {0} once and {1}, {2} and {3} twice
            /// each. The arguments go in as given, without encoding, next to the %20 and %22
            /// sequences already in the text. There are no other braces; adding a literal brace
            /// would need doubling, or string.Format throws FormatException. The time window is
            /// fixed at now-7d to now.
            /// </summary>
            public const string ProjectLogsUrlPattern = "discover#/?_g=(filters:!(),refreshInterval:(pause:!t,value:0),time:(from:now-7d,to:now))&_a=(columns:!(Prop.UserName,Message),dataSource:(dataViewId:'{0}',type:dataView),filters:!(),grid:(columns:(Prop.UserName:(width:194))),interval:auto,query:(language:kuery,query:'((Prop.ProjectInfo.ProjectId%20:%20%22{1}%22%20OR%20Prop.projectId:%20%22{1}%22)%20AND%20(Prop.ProjectInfo.CompanyId:%20%22{2}%22%20OR%20Prop.companyId:%20%22{2}%22))%20OR%20%20Prop.projectId:%20%22{3}%22%20OR%20%20Prop.webProjectIdOrProjectId:%20%22{3}%22'),sort:!(!('@timestamp',desc)))";

        }

        /// <summary>
        /// Each value equals its member name, so nameof(KnownJobs.ScoringJob) gives the same
        /// string. A rename tool changes the member name but not the literal, so the two have to be
        /// kept in step by hand.
        /// </summary>
        public static class KnownJobs {

            public const string ProjectCreationJob = "ProjectCreationJob";
            public const string PublishProjectJob = "PublishProjectJob";
            public const string UpdateGisDataJob = "UpdateGisDataJob";
            public const string DataExchangeImportJob = "DataExchangeImportJob";
            public const string DataExchangeExportJob = "DataExchangeExportJob";
            public const string PublishProjectMetaDataJob = "PublishProjectMetaDataJob";
            public const string SetProjectReadyJob = "SetProjectReadyJob";
            public const string PublishProjectElementMetaDataJob = "PublishProjectElementMetaDataJob";
            public const string UpdateProjectJob = "UpdateProjectJob";
            public const string UpdateSystemDatabaseJob = "UpdateSystemDatabaseJob";
            public const string GenerateProjectDatabaseJob = "GenerateProjectDatabaseJob";
            public const string ScoringJob = "ScoringJob";
            public const string ValidationJob = "ValidationJob";
            public const string ReportingJob = "ReportingJob";
            public const string ComplexJob = "ComplexJob";
            public const string MergeJob = "MergeJob";
            public const string RenamingJob = "RenamingJob";
            public const string FlyabilityImportJob = "FlyabilityImportJob";
            public const string MediaRenamingJob = "MediaRenamingJob";
            public const string CreateInspectionsFromVideos = "CreateInspectionsFromVideos";

        }

        /// <summary>
        /// Each value equals its member name. Unknown is an ordinary string value, not an empty or
        /// null marker.
        /// </summary>
        public static class ImportType {
            public const string Unknown = "Unknown";
            public const string Miraculix = "Miraculix";
            public const string Quickview = "Quickview";
            public const string DataExchange = "DataExchange";
            public const string Flyability = "Flyability";
        }

        public static class Flyability {

            /// <summary>
            /// Every path starts with '/'. Under standard URI resolution, a path like that replaces
            /// the whole path of a base address, so a base whose path is /api/ combined with
            /// "/v1/organizations" resolves to /v1/organizations. The private prefixes are folded
            /// into each value at compile time.
            /// </summary>
            public static class Endpoints {
                private const string AuthPrefix = "/realms/default";
                /// <summary>
                /// Evaluates to "/realms/default/protocol/openid-connect/token", the shape of an
                /// OpenID Connect token endpoint path. It lies outside the /v1 prefix that the
                /// other endpoints share.
                /// </summary>
                public const string AuthToken = AuthPrefix + "/protocol/openid-connect/token";

                private const string ApiPrefix = "/v1";
                /// <summary>
                /// The list routes follow one chain of ids: organizations, then assets, then
                /// inspections, then flights, then files, maps or snapshots. POIs hang from assets,
                /// and tags from POIs or snapshots.
                /// </summary>
                public const string ListOrganizations = ApiPrefix + "/organizations";
                public const string ListOrganizationAssets = ApiPrefix + "/organizations/{organizationId}/assets";
                public const string ListAssetInspections = ApiPrefix + "/assets/{assetId}/inspections";

                public const string ListInspectionFlights = ApiPrefix + "/inspections/{inspectionId}/flights";
                public const string ListFlightFiles = ApiPrefix + "/flights/{flightId}/files";

                public const string ListFlightMaps = ApiPrefix + "/flights/{flightId}/maps";
                public const string ListFlightMapFiles = ApiPrefix + "/flights/{flightId}/maps/{mapId}/files";

                public const string ListFlightSnapshots = ApiPrefix + "/flights/{flightId}/snapshots";

                public const string ListAssetPois = ApiPrefix + "/assets/{assetId}/pois";
                public const string ListPoiTags = ApiPrefix + "/pois/{poiId}/tags";

                public const string ListSnapshotTags = ApiPrefix + "/snapshots/{snapshotId}/tags";
                public const string ListSnapshotFiles = ApiPrefix + "/snapshots/{snapshotId}/files";

                /// <summary>
                /// Takes a single {fileId} from any of the file lists above and returns under
                /// /v1/files/.
                /// </summary>
                public const string GetFileUrl = ApiPrefix + "/files/{fileId}/url";

            }

            /// <summary>
            /// Each value equals its member name, so text matching and nameof agree until one of
            /// them is renamed.
            /// </summary>
            public static class FileTypes {

                public const string Video = "Video";
                public const string Video4K = "Video4K";
                public const string VideoHD = "VideoHD";
                public const string VideoSD = "VideoSD";
                public const string Datamap = "Datamap";
                public const string Flyaware = "Flyaware";
                public const string Trajectory = "Trajectory";
                public const string OriginalRgb = "OriginalRgb";
                public const string ResultingImage = "ResultingImage";

            }

            public static class Cache {

                /// <summary>
                /// Ends in an underscore, so a key is this prefix followed directly by an id:
                /// "FlyabilityRefreshToken_" + "u1" gives "FlyabilityRefreshToken_u1".
                /// </summary>
                public const string RefreshTokenPrefix = "FlyabilityRefreshToken_";

            }

        }

    }

}
