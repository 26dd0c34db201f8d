/*
 * Backs the custom field editor. It holds the editable list of custom fields, the selected field,
 * and the mapping fields. From the tables and the table-to-columns dictionary passed to the
 * constructor, it builds choice lists for target and reference tables and their columns. Every
 * list property builds a new BindingList on each read, sorted by Name, with each VxObject wrapped
 * in a CustomFieldWrapper. Edits to a returned list are therefore not kept, and the column lists
 * reflect SelectedField only at the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public class MiraculixEditorCustomFieldViewModel
    {
        private BindingList<MiraculixEditorCustomFieldModel> m_customFields;
        private readonly Dictionary<Guid, List<VxObject>> m_tablePkColumnList;
        private readonly List<VxObject> m_tables;

        public BindingList<MiraculixEditorCustomFieldModel> CustomFields
        {
            // The list is created lazily. Setting it to null makes the next read create a fresh
            // empty list.
            get { return m_customFields ?? (m_customFields = new BindingList<MiraculixEditorCustomFieldModel>()); }
            set { m_customFields = value; }
        }

        public MiraculixEditorCustomFieldModel SelectedField { get; set; }
        public List<MappingField> MappingFields { get; set; }

        public BindingList<CustomFieldWrapper> TargetTableList
        {
            // A new sorted copy is made on each read, so callers comparing instances will never
            // see the same list twice.
            get { return new BindingList<CustomFieldWrapper>(m_tables.OrderBy(x => x.Name).Select(x => new CustomFieldWrapper(x)).ToList()); }
        }

        public BindingList<CustomFieldWrapper> TargetColumnList
        {
            get
            {
                List<VxObject> columns;
                // With no selected field or no target table, the null-conditional stops the lookup
                // and falls through to an empty list.
                if (SelectedField?.TargetTable != null && m_tablePkColumnList.TryGetValue(SelectedField.TargetTable.Pk, out columns))
                {
                    // Tables without columns are missing from the dictionary and also give an
                    // empty list.
                    return new BindingList<CustomFieldWrapper>(columns.OrderBy(x => x.Name)
                        .Select(x => new CustomFieldWrapper(x)).ToList());
                }

                return new BindingList<CustomFieldWrapper>();
            }
        }

        /// <summary>
        /// This holds the same tables as the target list, built independently so the two bound
        /// controls do not share one list.
        /// </summary>
        public BindingList<CustomFieldWrapper> ReferenceTableList
        {
            get
            {
                return new BindingList<CustomFieldWrapper>(m_tables.OrderBy(x => x.Name)
                    .Select(x => new CustomFieldWrapper(x)).ToList());
            }
        }

        public BindingList<CustomFieldWrapper> ReferenceColumnList
        {
            get
            {
                List<VxObject> columns;
                // The lookup is keyed by the reference table's Pk, which must be a table Pk like
                // the dictionary keys.
                if (SelectedField?.ReferenceTable != null && m_tablePkColumnList.TryGetValue(SelectedField.ReferenceTable.Pk, out columns))
                {
                    // Same lookup as the target columns, keyed by the reference table; a table
                    // without columns gives an empty list too.
                    return new BindingList<CustomFieldWrapper>(columns.OrderBy(x => x.Name)
                        .Select(x => new CustomFieldWrapper(x)).ToList());
                }

                return new BindingList<CustomFieldWrapper>();
            }
        }

        public MiraculixEditorCustomFieldViewModel(Dictionary<Guid, List<VxObject>> tablePkColumnList,
            List<VxObject> tables)
        {
            // Both are stored by reference with no null check. A null tables list makes the table
            // list getters throw, and a null dictionary does the same for the column getters once
            // a table is chosen.
            m_tablePkColumnList = tablePkColumnList;
            m_tables = tables;
        }
    }
}
