/*
 * Turns a PermissionType value into a model that carries the value together with a display name
 * and a description for showing permissions to a user. The constructor resolves both texts once,
 * through two parallel switch statements that call Translation.Txt with this class's name, a
 * per-permission key and English text. After that the three properties are plain settable values,
 * and nothing recomputes them. PermissionPropertyDescriptor uses a model as its dictionary key and
 * reads DisplayName and DisplayDescription from it.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business.Permissions;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System;

namespace TORLATIX.ValvaRia.LOGIC.Permissions
{
    /// <summary>
    /// Equals and GetHashCode are not overridden, so dictionary keys compare by reference. Two
    /// models built from the same PermissionType are distinct keys, and a lookup needs the very
    /// instance that was stored.
    /// </summary>
    public class PermissionTypeModel
    {

        /// <summary>
        /// Passed as the first argument of each Translation.Txt call in both switches, together
        /// with the per-permission key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.Permissions.PermissionTypeModel";

        /// <summary>
        /// The name is resolved before the description, so for a value neither switch covers, the
        /// ArgumentOutOfRangeException comes from GetDisplayNameByPermissionType and escapes the
        /// constructor. Example: PermissionType.CanUseMacros sets Permission to CanUseMacros,
        /// DisplayName from key PermissionType_CanUseMacros_DisplayName with text "Macro", and
        /// DisplayDescription from the matching _DisplayDescription key.
        /// </summary>
        public PermissionTypeModel(PermissionType type)
        {
            Permission = type;
            DisplayName = GetDisplayNameByPermissionType(type);
            DisplayDescription = GetDisplayDescriptionByPermissionType(type);
        }

        /// <summary>
        /// Gets the permission description
        /// </summary>
        /// <param name="type">Permission Description</param>
        /// <returns></returns>
        private string GetDisplayDescriptionByPermissionType(PermissionType type)
        {
            // Covers the same PermissionType members as the display name switch below. A new enum
            // member needs a case in both switches, or constructing a model for it throws at the
            // default branch.
            switch (type)
            {
                case PermissionType.None:
                    // None gets an empty text instead of a translation.
                    return "";
                case PermissionType.CanSearchAndReplace:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSearchAndReplace_DisplayDescription"
                        , "Can user use Search & Replace (Mass Update) functionality");
                case PermissionType.CanDelete:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanDelete_DisplayDescription"
                        , "Can user delete sections, laterals, manholes , inspections, observations data");
                case PermissionType.CanAddData:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanAddData_DisplayDescription"
                        , "Can user add new sections, laterals, manholes , inspections, observations data");
                case PermissionType.CanEditData:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanEditData_DisplayDescription"
                        , "Can user edit sections, laterals, manholes , inspections, observations data");
                case PermissionType.CanOpenTemplateEditor:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanOpenTemplateEditor_DisplayDescription"
                        , "Can user use template editor functionality");
                // For CanOpenCatalogEditor, the keys in both switches use CatalogueEditor rather
                // than the enum member name. Renaming either key to match the member would look up
                // a different key.
                case PermissionType.CanOpenCatalogEditor:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CatalogueEditor_DisplayDescription"
                        , "Can user use catalogue editor functionality");
                
                case PermissionType.CanMergeProject:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanMergeProject_DisplayDescription"
                        , "Can user use merge projects functionality");
                
                case PermissionType.CanImportProject:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanImportProject_DisplayDescription"
                        , "Can user import projects");
                
                case PermissionType.CanCreateLaterals:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanCreateLaterals_DisplayDescription"
                        , "Can user auto create laterals");
                
                case PermissionType.CanCreateNewStandard:
                    // The key and the display name switch must stay in step.
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanCreateNewStandard_DisplayDescription"
                        , "New project wizard: Function to create new project standards");
                
                case PermissionType.CanConfigureOsd:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanConfigureOsd_DisplayDescription"
                        , "Can user use OSD configuration panel");
                
                case PermissionType.CanOpenReportDesigner:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanOpenReportDesigner_DisplayDescription"
                        , "Can user modify existing reports in report designer functionality");
                case PermissionType.CanUseMacros:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanUseMacros_DisplayDescription"
                        , "Can user manage and execute macros");
                case PermissionType.CanAddOrRemoveProjects:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanAddOrRemoveProjects_DisplayDescription"
                        , "Can user add or remove projects");
                case PermissionType.CanUndoDelete:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanUndoDelete_DisplayDescription"
                        , "Can user manage deleted objects");
                case PermissionType.CanSeeWorkOrderGroup:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSeeWorkOrderGroup_DisplayDescription"
                        , "Can user manage work order groups data on 'Assigne project participant form'");
                case PermissionType.CanSeeWorkOrderProcess:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSeeWorkOrderProcess_DisplayDescription"
                        , "Can user manage work order process data on 'Assigne project participant form'");
                // Reached for any value without a case, including an integer cast to
                // PermissionType that matches no member. The exception carries the parameter name
                // and the offending value.
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Gets the permission name
        /// </summary>
        /// <param name="type">Permission Name</param>
        /// <returns></returns>
        private string GetDisplayNameByPermissionType(PermissionType type)
        {
            // Has the same members in the same order as the description switch. Each key here ends
            // in _DisplayName, and its English text is a short label rather than a full sentence.
            switch (type)
            {
                // Because None also gets an empty description, a None model has both texts empty
                // and triggers no Translation.Txt call.
                case PermissionType.None:
                    return "";
                case PermissionType.CanSearchAndReplace:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSearchAndReplace_DisplayName"
                        , "Search and Replace (Mass Update)");
                case PermissionType.CanDelete:
                     return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanDelete_DisplayName"
                        , "Delete and Multi Delete Buttons");
                case PermissionType.CanAddData:
                     return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanAddData_DisplayName"
                        , "Add new data");
                case PermissionType.CanEditData:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanEditData_DisplayName"
                        , "Edit data");
                
                case PermissionType.CanOpenTemplateEditor:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanOpenTemplateEditor_DisplayName"
                        , "Template Editor");
                case PermissionType.CanOpenCatalogEditor:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CatalogueEditor_DisplayName"
                        , "Catalogue Editor");
                case PermissionType.CanMergeProject:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanMergeProject_DisplayName"
                        , "Merge");
                
                case PermissionType.CanImportProject:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanImportProject_DisplayName"
                        , "Import");
                case PermissionType.CanCreateLaterals:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanCreateLaterals_DisplayName"
                        , "Auto create laterals");
                
                case PermissionType.CanCreateNewStandard:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanCreateNewStandard_DisplayName"
                        , "New project wizard");
                
                case PermissionType.CanConfigureOsd:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanConfigureOsd_DisplayName"
                        , "OSD configuration");
                case PermissionType.CanOpenReportDesigner:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanOpenReportDesigner_DisplayName"
                        , "Report Designer");
                case PermissionType.CanUseMacros:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanUseMacros_DisplayName"
                        , "Macro");
                case PermissionType.CanAddOrRemoveProjects:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanAddOrRemoveProjects_DisplayName"
                        , "Add or remove project");
                case PermissionType.CanUndoDelete:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanUndoDelete_DisplayName"
                        , "Undo manager");
                case PermissionType.CanSeeWorkOrderGroup:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSeeWorkOrderGroup_DisplayName"
                        , "Work order group access");
                case PermissionType.CanSeeWorkOrderProcess:
                    return Translation.Txt(CLASS_NAME
                        , "PermissionType_CanSeeWorkOrderProcess_DisplayName"
                        , "Work order process access");

                // This throw runs first during construction, so callers see this exception rather
                // than the description switch's for an unknown value.
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Settable after construction. Assigning a new Permission does not refresh DisplayName or
        /// DisplayDescription, which keep the texts of the value passed to the constructor.
        /// </summary>
        public PermissionType Permission { get; set; }
        /// <summary>
        /// PermissionPropertyDescriptor.DisplayName returns this value on each access, so a change
        /// made here shows up in that descriptor.
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// PermissionPropertyDescriptor.Description likewise reads this on each access. For None it
        /// is an empty string, not null.
        /// </summary>
        public string DisplayDescription { get; set; }

    }
}
