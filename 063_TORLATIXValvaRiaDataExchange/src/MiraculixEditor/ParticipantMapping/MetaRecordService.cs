/*
 * Finds participants among mapping fields and picks out the fields that belong to one. A
 * participant is a MetaRecord built from a custom field's reference table, target table and
 * reference column name, and a field counts only if its target table key is in a fixed set.
 * GetParticipantMetaRecordList lists distinct participants, and the other two methods reuse
 * GetMappingFieldsForParticipant to wrap or remove one participant's fields in the caller's
 * BindingList.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping
{
    public class MetaRecordService
    {
        /// <summary>
        /// Table keys are kept as upper-case Guid text. Guid.ToString() yields lower-case hex, so
        /// each lookup upper-cases the key first.
        /// </summary>
        private readonly HashSet<string> m_metaTables = new HashSet<string>
        {
            "70FF75D8-926F-4839-9750-1968D9073EB6",
            "F6E5EA71-B73C-4B04-9617-17D625A556E0",
            "430298E6-BB22-4954-9FE6-5CA781ED3CD6"
        };

        public List<MetaRecord> GetParticipantMetaRecordList(IEnumerable<MappingField> field)
        {
            if (field == null)
            {
                return new List<MetaRecord>();
            }

            return field
                .Where(x => x.CustomField != null)
                .Where(x => x.CustomField.TargetTable != null && x.CustomField.TargetColumn != null)
                .Where(x => x.CustomField.ReferenceTable != null && x.CustomField.ReferenceColumn != null)
                .Where(x => m_metaTables.Contains(x.CustomField.TargetTable.Pk.ToString().ToUpperInvariant()))
                .Select(x => new MetaRecord(x.CustomField.ReferenceTable, x.CustomField.TargetTable, x.CustomField.ReferenceColumn.Name))
                .GroupBy(x => new {x.MetaType, MetaTablePk = x.MetaTable.Pk, UserTablePk = x.UserTable.Pk}, (key, group) => new
                {
                    Result = group.ToList()
                })
                .Select(x => x.Result[0])
                .ToList();
        }

        internal BindingList<ParticipantMappingRecord> GetFieldsForSelectedParticipant(MetaRecord selectedParticipant, BindingList<MappingField> fieldsAll)
        {
            // The records wrap the same MappingField objects that remain in fieldsAll, so edits
            // made through them change those entries.
            return new BindingList<ParticipantMappingRecord>(GetMappingFieldsForParticipant(selectedParticipant, fieldsAll).Select(x => new ParticipantMappingRecord(x)).ToList());
        }
        
        /// <summary>
        /// Fields lacking a ReferenceTable, ReferenceColumn or TargetTable are skipped, so they
        /// never match a participant.
        /// </summary>
        private List<MappingField> GetMappingFieldsForParticipant(MetaRecord selectedParticipant, BindingList<MappingField> fieldsAll)
        {
            return fieldsAll
                .Where(x => x.CustomField != null)
                .Where(x => x.CustomField.ReferenceTable != null && x.CustomField.ReferenceColumn != null && x.CustomField.TargetTable != null)
                .Where(x => x.CustomField.ReferenceTable.Pk.Equals(selectedParticipant.UserTable.Pk))
                .Where(x => x.CustomField.ReferenceColumn.Name.EqualsCaseLess(selectedParticipant.MetaType))
                .Where(x => x.CustomField.TargetTable.Pk.Equals(selectedParticipant.MetaTable.Pk))
                .ToList();
        }

        internal void DeleteMappingFields(MetaRecord metaRecordsMappingToDelete,
            BindingList<MappingField> fieldsAll)
        {
            // The matches are copied into a list before the loop, so removing from fieldsAll does
            // not disturb the enumeration.
            foreach (var field in GetMappingFieldsForParticipant(metaRecordsMappingToDelete, fieldsAll))
            {
                fieldsAll.Remove(field);
            }
        }
    }
}
