/*
 * Lets the user edit the mapping fields that belong to one participant, described by a MetaRecord
 * that pairs a user table and a meta table with a type string. At construction the presenter
 * builds a view model from the custom field service's table and column lookups, fills it with the
 * participant's fields taken from the full field list, and shows the view. Add and Delete then
 * change the view model's list and the full field list together, keeping the two in step.
 * AdvancedMappingClicked sets a record's catalog field from the view's advanced mapping dialog.
 */
using System.ComponentModel;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping
{
    public class MetaRecord
    {
        public VxObject UserTable { get; private set; }

        /// <summary>
        /// Gives an empty string instead of null when no table is set; MetaTableName does the same.
        /// </summary>
        public string UserTableName => UserTable == null ? string.Empty : UserTable.Name;

        public VxObject MetaTable { get; private set; }

        public string MetaTableName => MetaTable == null ? string.Empty : MetaTable.Name;

        public string MetaType { get; private set; }

        public MetaRecord(VxObject userTable, VxObject metaTable, string metaType)
        {
            UserTable = userTable;
            MetaTable = metaTable;
            MetaType = metaType;
        }
    }

    public class MetaRecordPresenter
    {
        private MetaRecordService m_service;
        private MetaRecordViewModel m_viewModel;

        private IMetaRecordView m_view;
        private readonly MetaRecord m_selectedParticipant;
        private readonly BindingList<MappingField> m_fieldsAll;
        private readonly CatalogInfo m_catalog;
        private readonly IMiraculixEditorCustomFieldService m_customFieldService;
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping.MetaRecordPresenter";

        public MetaRecordPresenter(IMetaRecordView view, MetaRecord selectedParticipant, BindingList<MappingField> fieldsAll, CatalogInfo catalog)
        {
            m_view = view;
            m_service = new MetaRecordService();
            m_selectedParticipant = selectedParticipant;
            m_fieldsAll = fieldsAll;
            m_catalog = catalog;

            m_customFieldService = new MiraculixEditorCustomFieldService();
            // The view model gets the table and column lookups before the participant's fields are
            // assigned, and the view is shown only after both are in place.
            m_viewModel = new MetaRecordViewModel(m_customFieldService.LoadTableColumnDictionary(), m_customFieldService.LoadTables());
            m_viewModel.CustomFields = m_service.GetFieldsForSelectedParticipant(m_selectedParticipant, fieldsAll);

            m_view.Show(m_viewModel);
        }

        public void AdvancedMappingClicked(ParticipantMappingRecord mappingField)
        {
            // The title includes the record's target column only when the view model has a
            // selected field; a null result leaves the record unchanged.
            var miraculixField = m_view.AdvancedMapping(m_catalog.Name, Core.Translation.Txt(CLASS_NAME, "AdvancedMappingTitle", "Advanced miraculix field mapping: ") + (m_viewModel.SelectedField != null ? mappingField.TargetColumnDisplay : string.Empty));

            if (miraculixField == null)
            {
                return;
            }

            mappingField.CatalogField = miraculixField;
        }

        public void Add(MetaRecord selectedParticipant)
        {
            // The new record goes into both the view model's list and the full field list, so the
            // two stay in step.
            var newMappingField = new ParticipantMappingRecord(m_selectedParticipant);

            m_viewModel.CustomFields.Add(newMappingField);
            m_fieldsAll.Add(newMappingField.Field);
        }

        public void Delete(List<ParticipantMappingRecord> rowsToDelete)
        {
            // Removes from the view model and the matching fields from the full field list.
            foreach (var participantRecord in rowsToDelete)
            {
                m_viewModel.CustomFields.Remove(participantRecord);
                m_fieldsAll.Remove(participantRecord.Field);
            }
        }
    }
}
