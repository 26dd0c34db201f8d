using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    ///  Class SysVariant
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class SysVariant : BaseObjects<SysVariant, SYSVAR>
    {
        #region Field Constants
        public const string VAR_PK = "VAR_PK";
        public const string VAR_TEMPLATE_REF = "VAR_Template_REF";
        public const string VAR_KEY = "VAR_Key";
        public const string VAR_DESCRIPTION = "VAR_Description";
        public const string VAR_STATE = "VAR_State";
        public const string VAR_SORTORDER = "VAR_SortOrder";
        public const string VAR_SYSDATA = "VAR_SysData";
        public const string VAR_DELETED = "VAR_Deleted";
        public const string VAR_TIMESTAMP = "VAR_TimeStamp";


        #endregion Field Constants

        #region Constructor

        /// <summary>
        /// SysVariant constructor
        /// </summary>
        public SysVariant(string description = "New Variant Description", string key = "New Variant") : base(true)
        {
            // Create the entity
            m_object = new SYSVAR[1];
            m_object[0] = new SYSVAR();
            // A fresh key is generated before CreateEntityKey so the entity key is built from this
            // value.
            m_object[0].VAR_PK = Guid.NewGuid();
            m_object[0].VAR_Description = description;
            m_object[0].VAR_Key = key;
            CreateEntityKey();
            // Initialize the object state.  
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// SysVariant empty constructor
        /// </summary>
        public SysVariant()
        {
        }

        /// <summary>
        /// SysVariant constructor wrapping an existing record
        /// </summary>
        public SysVariant(SYSVAR obj) : base(obj)
        {
        }

        /// <summary>
        /// SysVariant constructor wrapping existing records
        /// </summary>
        public SysVariant(SYSVAR[] obj) : base(obj)
        {
        }

        /// <summary>
        /// SysVariant constructor carrying an error
        /// </summary>
        public SysVariant(Exception err) : base(err)
        {
        }
        #endregion // Constructor

        #region Custom static methods
        /// <summary>
        /// Select the records
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>SYSVAR[]</returns>
        public static SYSVAR[] SYSVARS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// For a given description or key, search if there is a record (in Added state in the object cache or in the the database) matching the specified parameters.
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="description">Unique name of a Variant</param>
        /// <param name="key">Title of the Variant</param>
        /// <returns>SYSVAR</returns>
        public static SYSVAR FindByDescriptionAndOrKey(WCSYSEntities ent, string description, string key)
        {
            // At least one of description or key must be given. With both empty, null is returned
            // without any lookup.
            if (string.IsNullOrEmpty(description) && string.IsNullOrEmpty(key))
                return null;
            // Only added or deleted tracked variants are scanned. Modified and unchanged ones are
            // matched by the database query instead.
            foreach (ObjectStateEntry se in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSVAR))))
            {
                var obj = (SYSVAR)se.Entity;
                // An empty description or key acts as a wildcard, and matching ignores case.
                if ((string.IsNullOrEmpty(description) || description.Equals(obj.VAR_Description, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(key) || key.Equals(obj.VAR_Key, StringComparison.OrdinalIgnoreCase)))
                {
                    // A tracked variant pending deletion hides any stored match, so null is
                    // returned rather than falling back to the database.
                    if (se.State == EntityState.Deleted)
                        return null;
                    return obj;
                }
            }
            // With both values given, a stored variant must match on description and key together.
            if (!string.IsNullOrEmpty(description) && !string.IsNullOrEmpty(key))
                return ent.SYSVAR.FirstOrDefault(r => r.VAR_Description.Equals(description, StringComparison.OrdinalIgnoreCase) && r.VAR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            // With only a description, the first variant whose description matches is returned.
            if (!string.IsNullOrEmpty(description))
                return ent.SYSVAR.FirstOrDefault(r => r.VAR_Description.Equals(description, StringComparison.OrdinalIgnoreCase));
            // Reached only when the key alone was supplied.
            return ent.SYSVAR.FirstOrDefault(r => r.VAR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));

        }
        /// <summary>
        /// For a given combination of template and description or key, search if there is a record (in Added state in the object cache or in the the database) matching the specified parameters.
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="template">Parent Template</param>
        /// <param name="description">Unique name of a Variant</param>
        /// <param name="key">Title of the Variant</param>
        /// <returns>SYSVAR</returns>
        public static SYSVAR FindByTemplateAndDescriptionAndOrKey(WCSYSEntities ent, Guid template, string description, string key)
        {
            // With both description and key empty, null is returned even though a template is
            // given.
            if (string.IsNullOrEmpty(description) && string.IsNullOrEmpty(key))
                return null;
            // Same scan as the lookup above, but restricted to the given template below.
            foreach (ObjectStateEntry se in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSVAR))))
            {
                var obj = (SYSVAR)se.Entity;
                // Variants of other templates are skipped, even when their description and key
                // match.
                if (obj.VAR_Template_REF == template)
                    if ((string.IsNullOrEmpty(description) || description.Equals(obj.VAR_Description, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(key) || key.Equals(obj.VAR_Key, StringComparison.OrdinalIgnoreCase)))
                    {
                        // A pending delete of the matching variant yields null instead of reaching
                        // the database.
                        if (se.State == EntityState.Deleted)
                            return null;
                        return obj;
                    }
            }
            // One query applies the template filter with optional description and key. An empty
            // value is treated as a wildcard.
            return ent.SYSVAR.FirstOrDefault(r => r.VAR_Template_REF == template && (string.IsNullOrEmpty(description) || r.VAR_Description.Equals(description, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(key) || r.VAR_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion // Custom static methods

        #region Overidden methods
        /// <summary>
        /// Delete the record
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="obj">Business object</param>
        /// <param name="undoPoint">Undo point</param>
        /// <param name="user">User</param>
        /// <param name="workstation">Workstation</param>
        /// <param name="options">Options</param>
        /// <param name="reference">Reference</param>
        /// <returns>ObjectState</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 use the base delete. Any lower value takes the undo-aware path.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion // Overidden methods

        #region Nested classes
        /// <summary>
        /// ORDER BY clauses using the T0 alias that variant select criteria use.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.VAR_SortOrder";
            public const string Name = "T0.VAR_Key";
            public const string Description = "T0.VAR_Description";
        }
        #endregion // Nested classes

    }
}
