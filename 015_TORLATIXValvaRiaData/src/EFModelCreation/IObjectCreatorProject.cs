using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    /// <summary>
    /// Supplies the project settings, sort orders and value transfer rules that are used when new
    /// objects are created.
    /// </summary>
    public interface IObjectCreatorProject
    {
        /// <summary>
        /// Returns the ID of the default template used for newly created sections
        /// (of type sewer sections) within the current project.
        /// </summary>
        Guid CurrentTemplateSectionId { get; }
        /// <summary>
        /// Returns the ID of the default template used for newly created lateral sections
        /// (of type lateral sections) within the current project.
        /// </summary>
        Guid CurrentTemplateLateralId { get; }
        /// <summary>
        /// Returns the ID of the default template used for newly created nodes
        /// within the current project.
        /// </summary>
        Guid CurrentTemplateNodeId { get; }
        /// <summary>
        /// Returns the country key used for the current opened database.
        /// </summary>
        string ProjectCountry { get; }
        /// <summary>
        /// Returns the language key used for the current opened database.
        /// </summary>
        string ProjectLanguage { get; }
        /// <summary>
        /// Returns the unique windows specific key associated with the database.
        /// </summary>
        Guid ProjectId { get; }
        /// <summary>
        /// This is nullable, so a project may have no default template, unlike the three Guid
        /// template IDs above.
        /// </summary>
        Guid? ProjectDefaultTemplate { get; }
        ObjectCreatorJob DefaultJob { get; }
        List<WCTemplate> UserTemplates { get; }

        /// <summary>
        /// Returns the runtime version of the installed runtime.
        /// </summary>
        string RuntimeVersion { get; }

        /// <summary>
        /// Returns the next unused sort order of sections in the currently opened database
        /// for the provided object type.
        /// </summary>
        /// <param name="oBJ_Type">Object type.</param>
        /// <returns>An integer value representing the next unused sort order for the provided object type.</returns>
        int GetNextSectionSortOrder(string oBJ_Type);
        /// <summary>
        /// Returns the next sequential sort order for the provided section inspection.
        /// </summary>
        /// <param name="oBJ_PK">Section inspection identifier.</param>
        /// <returns>An integer value representing the next sequential sort order value for the provided section inspection.</returns>
        int GetNextSectionInspectionSortOrder(Guid oBJ_PK);
        /// <summary>
        /// Sort orders for observations, node entries and node parts are counted per parent ID,
        /// while section sort orders are counted per object type string.
        /// </summary>
        int GetNextSectionObservationSortOrder(Guid inspId);
        int GetNextNodeInspectionSortOrder(Guid nodeId);
        int GetNextNodeObservationSortOrder(Guid inspId);
        int GetNextNodeEntrySortOrder(Guid inspId);
        int GetNextNodePartSortOrder(Guid nodePk);
        /// <summary>
        /// The sort order column and the table are both passed by name, so a misspelled name is
        /// only caught at run time.
        /// </summary>
        int GetNextMetaDbSortOrder(string sortOrderPropName, string tableName);
        /// <summary>
        /// This is the user database counterpart of GetNextMetaDbSortOrder and takes the same two
        /// name arguments.
        /// </summary>
        int GetNextUserDbSortOrder(string sortOrderPropName, string tableName);
        /// <summary>
        /// Checks if value transfer of an inspection value for a given inspection type is active.
        /// </summary>
        /// <param name="boundColumn">Database name of the attribute.</param>
        /// <param name="entityTypeName">Entity name of the inspection (e.g. SECINSP, NODINSP, LINSEAL, RBINSP, SECOBS, NODOBS, NODEN).</param>
        /// <returns>True if value transfer is active for the provided database column and inspection type, false if otherwise.</returns>
        bool IsValueTransferSetFor(string boundColumn, string entityTypeName, WCTemplate template);
        /// <summary>
        /// Returns a collection of property names (database column names) that are set for transfer of a new object of an inspection of a given type.
        /// </summary>
        /// <param name="entityTypeName">Name of the inspection type (e.g. SECINSP, SECOBS, NODINSP, NODOBC, NODEN, LINSEAL, RBINSP).</param>
        /// <returns>A list of strings representing the column names that should be transferred.</returns>
        List<string> GetColumnsForValueTransfer(string entityTypeName, ObjectCreatorTemplates templates);
        /// <summary>
        /// Returns a collection of property names (database column names) that are set for transfer of a new object of an entity type of the provided destination object.
        /// </summary>
        /// <param name="destObject">Destination object (e.g. SECINSP, SECOBS, NODINSP, NODOBC, NODEN, LINSEAL, RBINSP).</param>
        /// <returns>A list of strings representing the column names that should be transferred.</returns>
        List<string> GetColumnsForValueTransfer(EntityObject destObject, ObjectCreatorTemplates templates);
        /// <summary>
        /// Returns transfer mappings between a source and a destination object. The templates
        /// argument decides which columns apply.
        /// </summary>
        List<ObjectCreatorTransferToDTO> GetColumnsForTransferTo(EntityObject sourceObject, EntityObject destObject, ObjectCreatorTemplates templates);
        /// <summary>
        /// Applies the settings of the given template to an object that has just been created.
        /// </summary>
        void SetStandardSpecific(EntityObject newInstance, WCTemplate template);
        /// <summary>
        /// Looks up a job by its type string. The DefaultJob property above takes no type.
        /// </summary>
        ObjectCreatorJob GetDefaultJobOfGivenType(string jOB_Type);
    }
}
