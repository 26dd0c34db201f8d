/*
 * Supplies the lists a participant mapping editor binds to. A fixed key set splits the tables:
 * tables whose keys are in the set become target tables and all others become reference tables,
 * both sorted by Name and wrapped for display. Column lists come from a dictionary of columns
 * keyed by table Pk and follow the tables chosen in SelectedField. Every list property builds a
 * new BindingList on each read, so it reflects the state at the time of that read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping
{
    public class MetaRecordViewModel
    {
        /// <summary>
        /// Holds the same three keys as MetaRecordService. If the two sets differ, the editor could
        /// offer target tables whose fields the service does not list as participants, or the
        /// reverse.
        /// </summary>
        private readonly HashSet<string> m_metaTables = new HashSet<string>
        {
            "70FF75D8-926F-4839-9750-1968D9073EB6",
            "F6E5EA71-B73C-4B04-9617-17D625A556E0",
            "430298E6-BB22-4954-9FE6-5CA781ED3CD6"
        };

        /// <summary>
        /// Columns keyed by table Pk, used for both the target and the reference column lists.
        /// </summary>
        private readonly Dictionary<System.Guid, List<VxObject>> m_tablePkColumnList;
        private readonly List<VxObject> m_tables;

        private BindingList<ParticipantMappingRecord> m_customFields;

        public BindingList<ParticipantMappingRecord> CustomFields
        {
            // Created on first read and again after a null is set, so the getter never returns
            // null.
            get { return m_customFields ?? (m_customFields = new BindingList<ParticipantMappingRecord>()); }
            set { m_customFields = value; }
        }

        public ParticipantMappingRecord SelectedField { get; set; }

        public List<MappingField> MappingFields { get; set; }

        public BindingList<CustomFieldWrapper> TargetTableList
        {
            get
            {
                return new BindingList<CustomFieldWrapper>(m_tables
                    .Where(x => m_metaTables.Contains(x.Pk.ToString().ToUpperInvariant()))
                    .OrderBy(x => x.Name)
                    .Select(x => new CustomFieldWrapper(x))
                    .ToList());
            }
        }

        /// <summary>
        /// Empty when there is no selection, no target table, or the target table's Pk has no entry
        /// in the column dictionary (a table without columns).
        /// </summary>
        public BindingList<CustomFieldWrapper> TargetColumnList
        {
            get
            {
                List<VxObject> columns;
                if (SelectedField != null
                    && SelectedField.TargetTable != null
                    && m_tablePkColumnList.TryGetValue(SelectedField.TargetTable.Pk, out columns))
                {
                    return new BindingList<CustomFieldWrapper>(columns
                        .OrderBy(x => x.Name)
                        .Select(x => new CustomFieldWrapper(x))
                        .ToList());
                }

                return new BindingList<CustomFieldWrapper>();
            }
        }

        public BindingList<CustomFieldWrapper> ReferenceTableList
        {
            get
            {
                return new BindingList<CustomFieldWrapper>(m_tables
                    .Where(x => !m_metaTables.Contains(x.Pk.ToString().ToUpperInvariant()))
                    .OrderBy(x => x.Name)
                    .Select(x => new CustomFieldWrapper(x))
                    .ToList());
            }
        }

        public BindingList<CustomFieldWrapper> ReferenceColumnList
        {
            get
            {
                List<VxObject> columns;
                // Same lookup as TargetColumnList, but keyed by the reference table Pk. For
                // example, selecting a reference table whose Pk is absent from the dictionary
                // yields an empty list.
                if (SelectedField != null
                    && SelectedField.ReferenceTable != null
                    && m_tablePkColumnList.TryGetValue(SelectedField.ReferenceTable.Pk, out columns))
                {
                    return new BindingList<CustomFieldWrapper>(columns
                        .OrderBy(x => x.Name)
                        .Select(x => new CustomFieldWrapper(x))
                        .ToList());
                }

                return new BindingList<CustomFieldWrapper>();
            }
        }

        public MetaRecordViewModel(Dictionary<System.Guid, List<VxObject>> tablePkColumnList, List<VxObject> tables)
        {
            // Both arguments are kept by reference, so later changes the caller makes to them show
            // up in the lists on their next read.
            m_tablePkColumnList = tablePkColumnList;
            m_tables = tables;
        }
    }
}
