/*
 * Supplies the display strings for a user, group and sub-account management screen as a static
 * class of read-only properties. Each getter makes one call to Translation.Txt, passing the fixed
 * CLASS_NAME scope, a string key, an English text and LanguageHelper.CurrentLangId, and returns
 * what that call gives back. The class holds no state besides the constant and caches nothing.
 * Each read repeats the lookup for the language current at that moment, and the properties can be
 * read in any order. Placeholder tokens in some texts are returned as they are, and callers fill
 * them.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// All members are static, so callers read a property such as
    /// ManageSystemUserProjectTranslations.UsersList without an instance. A new entry follows the
    /// same one-line pattern. Its key should be unique here: two properties with the same key would
    /// pass the same first two arguments and differ only in the English text.
    /// </summary>
    public class ManageSystemUserProjectTranslations
    {
        /// <summary>
        /// Scope string passed as the first argument of every lookup in this class. It is a
        /// literal, not taken from typeof or nameof, so moving or renaming the class leaves it
        /// unchanged. Editing it changes the first argument of every call at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemUserProjectTranslations";

        /// <summary>
        /// Typical shape of each getter: the key, here UsersList, matches the property name, and
        /// the English text is passed beside it. The language id is read inside the getter, so a
        /// value a caller stores in a variable keeps the language that was current when it was
        /// read.
        /// </summary>
        public static string UsersList
        {
            get { return Translation.Txt(CLASS_NAME, "UsersList", "Users List", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// UserProjects, GroupProjectsGridHeader and SubAccountProjects all pass the English text
        /// Projects, but under three keys, so each can carry a different translation without
        /// touching the others.
        /// </summary>
        public static string UserProjects
        {
            get { return Translation.Txt(CLASS_NAME, "UserProjects", "Projects", LanguageHelper.CurrentLangId); }
        }

        public static string UserGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "UserGridHeader", "User", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "CompanyGridHeader", "Company", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// FlexGridHeader, EnterpriseGridHeader and MobileAppGridHeader name the same three kinds
        /// as the seat texts further down, such as SubAccountFlexSeats and FlexSeatsAllocated. They
        /// use separate keys, so editing one translation does not change the other.
        /// </summary>
        public static string FlexGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "FlexGridHeader", "Flex", LanguageHelper.CurrentLangId); }
        }

        public static string EnterpriseGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "EnterpriseGridHeader", "Enterprise", LanguageHelper.CurrentLangId); }
        }

        public static string MobileAppGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "MobileAppGridHeader", "Mobile App", LanguageHelper.CurrentLangId); }
        }

        public static string MobileAppAdminGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "MobileAppAdminGridHeader", "Mobile App Admin", LanguageHelper.CurrentLangId); }
        }

        public static string EmailGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "EmailGridHeader", "Email", LanguageHelper.CurrentLangId); }
        }

        public static string ActionGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "ActionGridHeader", "Action", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The key passed here is ProjectGridUserRightsHeaderNew, not the property name. Renaming
        /// the property keeps this lookup, while editing the key makes the call ask for a different
        /// entry.
        /// </summary>
        public static string ProjectGridUserRightsHeader
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectGridUserRightsHeaderNew", "Assign projects to user", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Assigned is also the English text of UserProjectAssigningFilterAssigned. The two
        /// separate keys keep the column header and the filter option apart.
        /// </summary>
        public static string AssignUserRightsGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "AssignUserRightsGridHeader", "Assigned", LanguageHelper.CurrentLangId); }
        }

        public static string UploadDateGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "UploadDateGridHeader", "Upload date", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteUserHeader
        {
            get { return Translation.Txt(CLASS_NAME, "DeleteUserHeader", "Delete user?", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The returned text still contains the literal token [userName], because this getter does
        /// no substitution. The caller must replace the whole bracketed token, brackets included,
        /// with the user's name before showing it.
        /// </summary>
        public static string DeleteUserConfirm
        {
            get { return Translation.Txt(CLASS_NAME, "DeleteUserConfirm", "Are you sure you want to delete [userName] user?", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteUserYesButton
        {
            get { return Translation.Txt(CLASS_NAME, "DeleteUserYesButton", "Yes, delete it.", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteUserNoButton
        {
            get { return Translation.Txt(CLASS_NAME, "DeleteUserNoButton", "No, back to users.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// [userName] again comes back verbatim. DeleteUserConfirm, EditUserConfirm and
        /// EditEnterpriseUserConfirm use the same square-bracket token, so one replacement on the
        /// caller side fits all of them.
        /// </summary>
        public static string DeleteUserSuccess
        {
            get { return Translation.Txt(CLASS_NAME, "DeleteUserSuccess", "User [userName] deleted successfully", LanguageHelper.CurrentLangId); }
        }

        public static string SearchProject
        {
            get { return Translation.Txt(CLASS_NAME, "SearchProject", "Search project", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// This property passes the key UserProject rather than SearchUser. The lookup goes only by
        /// the key, so any translation for this text has to be found under UserProject.
        /// </summary>
        public static string SearchUser
        {
            get { return Translation.Txt(CLASS_NAME, "UserProject", "Search user", LanguageHelper.CurrentLangId); }
        }

        public static string SearchGroup
        {
            get { return Translation.Txt(CLASS_NAME, "SearchGroup", "Search group", LanguageHelper.CurrentLangId); }
        }

        public static string EditUserHeader
        {
            get { return Translation.Txt(CLASS_NAME, "EditUserHeader", "Manage user", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// EditUserConfirm and the enterprise variant below are two separate keys for the role
        /// prompt. Only the second has the word enterprise in its English text, and both keep the
        /// [userName] token for the caller to fill.
        /// </summary>
        public static string EditUserConfirm
        {
            get { return Translation.Txt(CLASS_NAME, "EditUserConfirm", "Choose [userName] role:", LanguageHelper.CurrentLangId); }
        }

        public static string EditEnterpriseUserConfirm
        {
            get { return Translation.Txt(CLASS_NAME, "EditEnterpriseUserConfirm", "Choose enterprise [userName] role:", LanguageHelper.CurrentLangId); }
        }

        public static string EditUserSaveButton
        {
            get { return Translation.Txt(CLASS_NAME, "EditUserSaveButton", "Save", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The whole question is one English string, so a translation replaces the entire sentence.
        /// Nothing in it is assembled at run time.
        /// </summary>
        public static string ExternalPartnerApiWarning
        {
            get { return Translation.Txt(CLASS_NAME, "ExternalPartnerApiWarning", "Using this feature you may expose your data, do you want to continue?", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The Error-prefixed properties from here to ErrorCannotDeleteSystemAdministrator only
        /// return text. They check no condition and raise nothing, so the code that detects a
        /// failure decides which message to show.
        /// </summary>
        public static string ErrorRetrievingUsers
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorRetrievingUsers", "Error retrieving company users.", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorDeletingCompanyUser
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorDeletingCompanyUser", "Error deleting company user.", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorAssigningUserToProject
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorAssigningUserToProject", "Error assigning user to project.", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorRemovingUserFromProject
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorRemovingUserFromProject", "Error removing user from project.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The property name is plural, but the key passed is the singular
        /// ErrorRetrievingUserProject. The key is what the lookup receives.
        /// </summary>
        public static string ErrorRetrievingUserProjects
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorRetrievingUserProject", "Error retrieving user projects.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// ErrorCannotDeleteYourAccount, ErrorCannotChangeYourRole and
        /// ErrorCannotDeleteSystemAdministrator carry no placeholder. Their wording is complete as
        /// returned and needs no substitution by the caller.
        /// </summary>
        public static string ErrorCannotDeleteYourAccount
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorCannotDeleteYourAccount", "You cannot delete your account", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorCannotInviteUser
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorCannotInviteUser", "An error occurred while inviting user", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorCannotEditUser
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorCannotEditUser", "You cannot change this user", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorCannotChangeYourRole
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorCannotChangeYourRole", "You cannot change your role.", LanguageHelper.CurrentLangId); }
        }

        public static string ErrorCannotDeleteSystemAdministrator
        {
            get { return Translation.Txt(CLASS_NAME, "ErrorCannotDeleteSystemAdministrator", "You cannot delete System Administrator.", LanguageHelper.CurrentLangId); }
        }

        public static string WaitingForConfirmingRegistration
        {
            get { return Translation.Txt(CLASS_NAME, "WaitingForConfirmingRegistration", "Waiting for confirmation registration", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The filter texts share the UserProjectAssigningFilter key prefix: this label plus the
        /// three options All, unassigned and Assigned that follow. Editing an English string
        /// changes only the third argument of its call, never the key.
        /// </summary>
        public static string UserProjectAssigningFilter
        {
            get { return Translation.Txt(CLASS_NAME, "UserProjectAssigningFilter", "User assigning", LanguageHelper.CurrentLangId); }
        }

        public static string UserProjectAssigningFilterAll
        {
            get { return Translation.Txt(CLASS_NAME, "UserProjectAssigningFilterAll", "All", LanguageHelper.CurrentLangId); }
        }

        public static string UserProjectAssigningFilterUnassigned
        {
            get { return Translation.Txt(CLASS_NAME, "UserProjectAssigningFilterUnassigned", "Unassinged", LanguageHelper.CurrentLangId); }
        }

        public static string UserProjectAssigningFilterAssigned
        {
            get { return Translation.Txt(CLASS_NAME, "UserProjectAssigningFilterAssigned", "Assigned", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The Copied and Clipboard texts come in pairs, one pair for the confirmation link and one
        /// for the reset password link. The Clipboard texts name the Ctrl+C shortcut inside the
        /// English string itself, so that wording is fixed text and is not built from any setting.
        /// </summary>
        public static string ConfirmationUrlCopiedToClipboard
        {
            get { return Translation.Txt(CLASS_NAME, "ConfirmationUrlCopiedToClipboard", "Confirmation link copied to clipboard", LanguageHelper.CurrentLangId); }
        }

        public static string ConfirmationUrlClipboard
        {
            get { return Translation.Txt(CLASS_NAME, "ConfirmationUrlClipboard", "Press Ctrl+C to copy confirmation link to clipboard", LanguageHelper.CurrentLangId); }
        }

        public static string ResetPasswordUrlCopiedToClipboard
        {
            get { return Translation.Txt(CLASS_NAME, "ResetPasswordUrlCopiedToClipboard", "Reset password link copied to clipboard", LanguageHelper.CurrentLangId); }
        }

        public static string ResetPasswordUrlClipboard
        {
            get { return Translation.Txt(CLASS_NAME, "ResetPasswordUrlClipboard", "Press Ctrl+C to copy reset password link to clipboard", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The property is GroupsList but the key passed is GroupList. The lookup uses the key
        /// exactly as written.
        /// </summary>
        public static string GroupsList
        {
            get { return Translation.Txt(CLASS_NAME, "GroupList", "Groups List", LanguageHelper.CurrentLangId); }
        }

        public static string GroupNameGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupNameGridHeader", "Group", LanguageHelper.CurrentLangId); }
        }

        public static string GroupProjectsGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupProjectsGridHeader", "Projects", LanguageHelper.CurrentLangId); }
        }

        public static string GroupUsersGridHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupUsersGridHeader", "Users", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The three GroupUser texts from here are long sentences passed whole. Each is one entry,
        /// so a translator replaces the full sentence and no part is inserted at run time.
        /// </summary>
        public static string GroupUserAssignHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupUserAssignHeader", "Allow user to access projects added to this group", LanguageHelper.CurrentLangId); }
        }

        public static string GroupUserProjectAutoAssignHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupUserProjectAutoAssignHeader", "Automatically add all new projects uploaded by user to current group", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Key GroupUserProjectAutoAiScan2 differs from the property name and has a numeric suffix.
        /// It is passed exactly as given, so the suffix is part of what the lookup matches.
        /// </summary>
        public static string GroupUserProjectAutoAiScanHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupUserProjectAutoAiScan2", "Automatically perform AI scan on all projects uploaded by user", LanguageHelper.CurrentLangId); }
        }

        public static string GroupAddPopupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupAddPopupHeader", "Add New Group", LanguageHelper.CurrentLangId); }
        }

        public static string GroupEditPopupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupEditPopupHeader", "Manage Group", LanguageHelper.CurrentLangId); }
        }

        public static string GroupDeletePopupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "GroupDeletePopupHeader", "Delete Group?", LanguageHelper.CurrentLangId); }
        }

        public static string GroupProjectAssigningFilter
        {
            get { return Translation.Txt(CLASS_NAME, "GroupProjectAssigningFilter", "Project assigning", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Create, Update, Delete and Cancel here repeat English texts also used by the sub-account
        /// entries, such as SubAccountCreateBtn, SubAccountGridDelete and SubAccountCreateCancel.
        /// Each still has its own key, so group and sub-account wording can be translated
        /// independently.
        /// </summary>
        public static string GroupAddConfirmation
        {
            get { return Translation.Txt(CLASS_NAME, "GroupAddConfirmation", "Create", LanguageHelper.CurrentLangId); }
        }

        public static string GroupEditConfirmation
        {
            get { return Translation.Txt(CLASS_NAME, "GroupEditConfirmation", "Update", LanguageHelper.CurrentLangId); }
        }

        public static string GroupDeleteConfirmation
        {
            get { return Translation.Txt(CLASS_NAME, "GroupDeleteConfirmation", "Delete", LanguageHelper.CurrentLangId); }
        }

        public static string GroupPopupCancel
        {
            get { return Translation.Txt(CLASS_NAME, "GroupPopupCancel", "Cancel", LanguageHelper.CurrentLangId); }
        }   

        public static string GroupCreateTitle
        {
            get { return Translation.Txt(CLASS_NAME, "GroupCreateTitle", "Add group", LanguageHelper.CurrentLangId); }
        }

        public static string EditSelectedGroup
        {
            get { return Translation.Txt(CLASS_NAME, "EditSelectedGroup", "Edit selected group", LanguageHelper.CurrentLangId); }
        }

        public static string ShowSelectedGroupLinks
        {
            get { return Translation.Txt(CLASS_NAME, "ShowSelectedGroupLinks", "Show selected group links", LanguageHelper.CurrentLangId); }
        }

        public static string GroupAddMessage
        {
            get { return Translation.Txt(CLASS_NAME, "GroupAddMessage", "Enter a name for a new group:", LanguageHelper.CurrentLangId); }
        }

        public static string GroupEditNameLabel
        {
            get { return Translation.Txt(CLASS_NAME, "GroupEditNameLabel", "Group Name", LanguageHelper.CurrentLangId); }
        }

        public static string GroupEditRemoveUsersLabel
        {
            get { return Translation.Txt(CLASS_NAME, "GroupEditRemoveUsersLabel", "Remove all Users from a group", LanguageHelper.CurrentLangId); }
        }

        public static string GroupEditRemoveProjectsLabel
        {
            get { return Translation.Txt(CLASS_NAME, "GroupEditRemoveProjectsLabel", "Remove all Projects from a group", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The returned text keeps the [groupName] token in place, and the caller replaces it. It
        /// uses the same square-bracket style as [userName] and [accountName].
        /// </summary>
        public static string GroupDeleteMessage
        {
            get { return Translation.Txt(CLASS_NAME, "GroupDeleteMessage", "Are you sure you want to delete group: [groupName]?", LanguageHelper.CurrentLangId); }
        }

        public static string GroupAssignUsersTitle
        {
            get { return Translation.Txt(CLASS_NAME, "GroupAssignUsersTitle", "Assign Users", LanguageHelper.CurrentLangId); }
        }

        public static string GroupAssignProjectsTitle
        {
            get { return Translation.Txt(CLASS_NAME, "GroupAssignProjectsTitle", "Assign Projects", LanguageHelper.CurrentLangId); }
        }

        public static string UsersButtonTitle
        {
            get { return Translation.Txt(CLASS_NAME, "UsersButtonTitle", "Users", LanguageHelper.CurrentLangId); }
        }

        public static string GroupsButtonTitle
        {
            get { return Translation.Txt(CLASS_NAME, "GroupsButtonTitle", "Groups", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// AccountsButtonTitle and SubAccountTitleGrid both pass Sub Accounts as English text,
        /// under different keys.
        /// </summary>
        public static string AccountsButtonTitle
        {
            get { return Translation.Txt(CLASS_NAME, "AccountsButtonTitle", "Sub Accounts", LanguageHelper.CurrentLangId); }
        }

        public static string SmtpServerButtonTitle
        {
            get { return Translation.Txt(CLASS_NAME, "SmtpServerButtonTitle", "SMTP server", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountTitleGrid
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountTitleGrid", "Sub Accounts", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The key passed here is SubAccountNewTitle, not SubAccountCreateTitle. The lookup goes by
        /// that key.
        /// </summary>
        public static string SubAccountCreateTitle
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountNewTitle", "Add new account", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountEditTitle
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountEditTitle", "Edit", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateName
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateName", "Account name", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateEmail
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateEmail", "Account email", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateNameRequired
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateNameRequired", "Account name is required", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateEmailRequired
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateEmailRequired", "Account email is required", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The figure 255 exists only inside the English text. This class checks no length, so if a
        /// length limit is changed anywhere, the number in this text and in
        /// SubAccountCreateEmailMax does not follow it and needs its own edit.
        /// </summary>
        public static string SubAccountCreateNameMax
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateNameMax", "Account name maximum length is 255 characters.", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateEmailMax
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateEmailMax", "Account email maximum length is 255 characters.", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateEmailFormat
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateEmailFormat", "Please enter a proper email address", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateBtn
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateBtn", "Create", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountSaveBtn
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountSaveBtn", "Save", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountCreateCancel
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountCreateCancel", "Cancel", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The English text passed here is the same string as the key.
        /// </summary>
        public static string SubAccountUsers
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountUsers", "SubAccountUsers", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountProjects
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountProjects", "Projects", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountSearch
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountSearch", "Search Accounts", LanguageHelper.CurrentLangId); }
        }

        public static string DisconnectSubAccountHeader
        {
            get { return Translation.Txt(CLASS_NAME, "DisconnectSubAccountHeader", "Disconnect account?", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// [accountName] sits inside single quotes that are part of the text. The caller replaces
        /// only the bracketed token, so the quotes stay around the inserted name. With the name
        /// Sales, the English text becomes Are you sure you want to disconnect 'Sales' account?
        /// </summary>
        public static string DisconnectSubAccountConfirm
        {
            get { return Translation.Txt(CLASS_NAME, "DisconnectSubAccountConfirm", "Are you sure you want to disconnect '[accountName]' account?", LanguageHelper.CurrentLangId); }
        }

        public static string DisconnectSubAccountYesButton
        {
            get { return Translation.Txt(CLASS_NAME, "DisconnectSubAccountYesButton", "Yes, disconnect it.", LanguageHelper.CurrentLangId); }
        }

        public static string DisconnectSubAccountNoButton
        {
            get { return Translation.Txt(CLASS_NAME, "DisconnectSubAccountNoButton", "No, back to accounts.", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridAccountName
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridAccountName", "Account name", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridUsers
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridUsers", "Number of users", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridProjects
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridProjects", "Number of projects", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridUsedSpace
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridUsedSpace", "Used space", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridAllowBranding
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridAllowBranding", "Allow branding", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountFlexSeats
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountFlexSeats", "Flex seats", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountMobileAppSeats
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountMobileAppSeats", "Mobile App seats", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountEnterpriseSeats
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountEnterpriseSeats", "Enterprise seats", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountGridDelete
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountGridDelete", "Delete", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The login-as header and description both carry [accountName] in single quotes, in the
        /// same way as DisconnectSubAccountConfirm. Both need the caller's substitution.
        /// </summary>
        public static string SubAccountLoginAsHeader
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountLoginAsHeader", "Enter '[accountName]' account?", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountLoginAsDesc
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountLoginAsDesc", "Are you sure you want to enter '[accountName]' account?", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountLoginAsYesButton
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountLoginAsYesButton", "Yes.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Same English text as DisconnectSubAccountNoButton, but a different key, so the two
        /// buttons can be worded differently in other languages.
        /// </summary>
        public static string SubAccountLoginAsNoButton
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountLoginAsNoButton", "No, back to accounts.", LanguageHelper.CurrentLangId); }
        }

        public static string SubAccountUserControl
        {
            get { return Translation.Txt(CLASS_NAME, "SubAccountUserControl", "Assign user to control sub account", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The three seat texts use named curly-brace tokens such as {usedFlexSeats} and
        /// {flexSeats}, unlike the square brackets above, so a replacement written for
        /// [userName]-style tokens does not touch them. They are named, not numbered, so passing
        /// the text straight to string.Format throws a FormatException instead of filling them.
        /// With 3 and 10 substituted by name, the text reads (3 of 10 Flexmode seats allocated),
        /// parentheses included.
        /// </summary>
        public static string FlexSeatsAllocated
        {
            get { return Translation.Txt(CLASS_NAME, "FlexSeatsAllocated", "({usedFlexSeats} of {flexSeats} Flexmode seats allocated)", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Same token pattern as FlexSeatsAllocated: {usedEnterpriseSeats} and {enterpriseSeats}
        /// are replaced by name in the caller, in either order, because the shown text names them
        /// rather than numbering them.
        /// </summary>
        public static string EnterpriseSeatsAllocated
        {
            get { return Translation.Txt(CLASS_NAME, "EnterpriseSeatsAllocated", "({usedEnterpriseSeats} of {enterpriseSeats} Enterprise seats allocated)", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Mobile App variant of the same pattern, with tokens {usedMobileAppSeats} and
        /// {mobileAppSeats}. Every occurrence must be substituted before display, or the raw braces
        /// show.
        /// </summary>
        public static string MobileAppSeatsAllocated
        {
            get { return Translation.Txt(CLASS_NAME, "MobileAppSeatsAllocated", "({usedMobileAppSeats} of {mobileAppSeats} Mobile App seats allocated)", LanguageHelper.CurrentLangId); }
        }

        public static string WaitingForRegistration
        {
            get { return Translation.Txt(CLASS_NAME, "WaitingForRegistration", "Waiting for company registration", LanguageHelper.CurrentLangId); }
        }

        public static string ForceCompany2FAButton
        {
            get { return Translation.Txt(CLASS_NAME, "ForceCompany2FAButton", "Force two factor authentication", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The warning is a separate key from the button text above, so the two translate
        /// independently. The sentence ending in a question is one fixed string, and nothing in it
        /// is built from values at run time.
        /// </summary>
        public static string ForceCompany2FAWarning
        {
            get { return Translation.Txt(CLASS_NAME, "ForceCompany2FAWarning", "This will set two factor authentication as required for all users in your company. Do you want to continue?", LanguageHelper.CurrentLangId); }
        }
    }
}
