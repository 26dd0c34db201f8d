/*
 * Drives the Miraculix mapping editor. It reacts to view events, keeps the
 * MiraculixEditorViewModel in step with the chosen catalog and template, and reads or writes
 * mapping files through the mapping service. Choosing a catalog loads its templates and columns.
 * Choosing a template loads its columns, then offers an existing mapping from the mappings folder
 * or builds fresh fields. Dialogs, questions and file pickers are all delegated to
 * IMiraculixEditorView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using ValvaRia.API.Shared;
using static TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor
{
    public class MiraculixEditorPresenter
    {
        private ICatalogService m_catalogService;
        private ITemplateService m_templateSerice;
        private IMiraculixEditorView m_view;
        private MiraculixEditorViewModel m_viewModel;
        private MetaRecordService m_metaService;
        private readonly IMappingService m_mappingService;
        private readonly MappingFieldService m_fieldService;
        private readonly SearchMappingFileService m_searchMapping;

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorPresenter";

        /// <summary>
        /// The view is shown before the mapping, field, search and meta services are assigned, so
        /// nothing that runs during Show can use them yet.
        /// </summary>
        public MiraculixEditorPresenter(IMiraculixEditorView view, ICatalogService catalogService, ITemplateService templateService, IMappingService mappingService)
        {
            m_view = view;
            m_catalogService = catalogService;
            m_templateSerice = templateService;

            // The editor starts with an empty model, every catalog from the catalog service and an
            // empty template-field list; templates arrive only after a catalog is chosen.
            m_viewModel = new MiraculixEditorViewModel(
                new MiraculixEditorModel(),
                m_catalogService.LoadCatalogs(),
                new List<TemplateField>(),
                templateService);
            m_view.Show(m_viewModel);

            m_mappingService = mappingService;
            m_fieldService = new MappingFieldService();
            m_searchMapping = new SearchMappingFileService();
            m_metaService = new MetaRecordService();
        }
        /// <summary>
        /// Translated once per presenter through Txt; the third argument is the fallback text used
        /// when no translation exists.
        /// </summary>
        private readonly string MESSAGE_CONFIGURATION_SAVED = Txt(CLASS_NAME, "MESSAGE_CONFIGURATION_SAVED", "Configuration has been saved");
        private readonly string MESSAGE_SPECIFY_CATALOG_AND_TEMPLATE = Txt(CLASS_NAME, "Please_SPECIFY_CATALOG_AND_TEMPLATE", "Please define template first");

        /// <summary>
        /// The checks run in a fixed order: a selected template, then a valid model, then a
        /// template present in the loaded list. Only after all three pass is the user asked for a
        /// file.
        /// </summary>
        public void SaveClicked()
        {
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                m_view.ShowMessageToUser(MESSAGE_SPECIFY_CATALOG_AND_TEMPLATE);
                return;
            }

            if (!m_viewModel.Model.IsModelValid)
            {
                m_view.ShowMessageToUser(Txt(CLASS_NAME, "notAllFieldsFilledIn", "Please specify CustomCatalog, CustomBase and all templates."));
                return;
            }

            TemplateInfo template = m_viewModel.Templates.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionTemplate);

            if (template == null)
                throw new KeyNotFoundException("Selected template not found!");

            // The suggested file name is the template name inside the mappings folder, and the
            // user may change it in the save dialog.
            var filename = System.IO.Path.Combine(MiraculixEditorConstants.MappingsFolder, template.Name);

            filename = m_view.SelectFileToSave(MiraculixEditorConstants.MappingsFolder, filename);
            // An empty or whitespace result means the dialog was cancelled; nothing is stamped or
            // written.
            if (string.IsNullOrWhiteSpace(filename))
            {
                return;
            }

            // The modification time is set just before writing, using local time.
            m_viewModel.Model.ModificationDate = DateTime.Now;

            // Save to file
            m_mappingService.Save(filename, m_viewModel.Model);
            m_view.ShowMessageToUser(MESSAGE_CONFIGURATION_SAVED);
        }

        /// <summary>
        /// Returns false only when no template is selected. A null list from the view still returns
        /// true, just without adding fields.
        /// </summary>
        public bool AddCustomFieldsClicked()
        {
            if (!TemplateIsSelected())
                return false;

            List<MappingField> fields = m_view.AddCustomFields();

            if (fields != null)
                foreach (var item in fields)
                {
                    m_viewModel.AddCustomField(item);
                }

            return true;
        }
        /// <summary>
        /// Also guards against a missing view model, so it can be called before the editor is fully
        /// set up.
        /// </summary>
        private bool TemplateIsSelected()
        {
            return m_viewModel != null && m_viewModel.SelectedSectionTemplate != Guid.Empty;
        }

        /// <summary>
        /// The filtered fields are cleared before any check. An empty or unknown catalog therefore
        /// leaves an empty grid but keeps the previous template list.
        /// </summary>
        public void CatalogHasChanged()
        {
            m_viewModel.FieldsFiltered = new System.ComponentModel.BindingList<MappingField>();

            if (m_viewModel.SelectedSectionCatalog == Guid.Empty)
                return;

            var catalog = m_viewModel.Catalogs.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionCatalog);

            if (catalog == null)
                return;

            // The template selection is reset before the new template list is loaded, so a
            // template from the old catalog cannot stay selected.
            m_viewModel.SelectedSectionTemplate = Guid.Empty;
            m_viewModel.Templates = m_templateSerice.LoadTemplateListForCatalog(m_viewModel.SelectedSectionCatalog);
            m_viewModel.CatalogFields = LoadCatalogColumns(catalog.Name);
        }

        /// <summary>
        /// Template columns must be loaded before LoadModel runs, because LoadModel builds fields
        /// from TemplateColumns.
        /// </summary>
        public void TemplateHasChanged()
        {
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                m_viewModel.FieldsFiltered = new System.ComponentModel.BindingList<MappingField>();
                return;
            }
            m_viewModel.TemplateColumns = m_templateSerice.LoadTempateColumns(m_viewModel.SelectedSectionTemplate);

            // nacitani existujiciho mapovani
            LoadModel();
        }

        /// <summary>
        /// A null selection, an unknown catalog or a cancelled dialog leaves the field's existing
        /// CatalogField unchanged.
        /// </summary>
        public void AdvancedMappingClicked(MappingField selectedObject)
        {
            if (selectedObject == null)
                return;

            var catalog = m_viewModel.Catalogs.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionCatalog);

            if (catalog == null)
                return;

            // The dialog title is the translated prefix plus the SelectedField display text, but
            // the result is written to the selectedObject argument.
            MiraculixField converter = m_view.AdvancedMapping(catalog.Name, Txt(CLASS_NAME, "AdvancedMappingTitle", "Advanced miraculix field mapping: ") + (m_viewModel.SelectedField != null ? m_viewModel.SelectedField.TemplateFieldDisplay : string.Empty), m_viewModel.SelectedSectionTemplate);

            if (converter == null)
                return;

            selectedObject.CatalogField = converter;
        }

        /// <summary>
        /// Returns false when no template is selected or the model is missing; otherwise returns
        /// true.
        /// </summary>
        public bool AssignDefaultMapping()
        {
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                m_view.ShowMessageToUser(Txt(CLASS_NAME, "msgPleaseSelectTEmplate", "Please select template."));
                return false;
            }

            // The default mapping always comes from a fixed path under the application's data
            // root.
            var defaultMappingFile = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Config\\MiraculixEditor\\DefaultMapping\\default.conf");
            var defaultMapping = m_mappingService.Load(defaultMappingFile);
            // A missing default file only shows a message; execution continues and the null result
            // is passed on to AssignDefaultMapping.
            if (defaultMapping == null)
            {
                m_view.ShowMessageToUser(Txt(CLASS_NAME, "Message_DefaultMapping_Not_Found", "Default mapping file was not found!"));
            }
            if (m_viewModel != null && m_viewModel.Model != null)
            {
                // The model's Fields list is replaced outright, so any edits to the previous
                // fields are discarded.
                m_viewModel.Model.Fields = m_fieldService.AssignDefaultMapping(m_viewModel.TemplateColumns, defaultMapping);
            }
            else
            {
                return false;
            }

            return true;
        }
        public void LoadMapping()
        {
            // Validate if at least one template is selected
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                m_view.ShowMessageToUser(MESSAGE_SPECIFY_CATALOG_AND_TEMPLATE);
                return;
            }

            // A selected key that is missing from the template list is treated as an inconsistent
            // state and throws rather than showing a message.
            if (m_viewModel.Templates.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionTemplate) == null)
                throw new KeyNotFoundException("Selected template not found!");

            var filename = m_view.SelectFileToOpen(MiraculixEditorConstants.MappingsFolder);
            if (string.IsNullOrWhiteSpace(filename))
            {
                return;
            }

            var loaded = m_mappingService.Load(filename);
            // As in AssignDefaultMapping, a null load only shows a message and is still passed on
            // to CreateMiraculixMapping. LoadModel also passes null when no stored mapping is
            // used.
            if (loaded == null)
            {
                m_view.ShowMessageToUser(Txt(CLASS_NAME, "Message_DefaultMapping_Not_Found", "Default mapping file was not found!"));
            }
            if (m_viewModel != null && m_viewModel.Model != null)
            {
                m_viewModel.Model.Fields = m_fieldService.CreateMiraculixMapping(m_viewModel.TemplateColumns, loaded);
            }
        }

        /// <summary>
        /// Builds the catalog-field choices for the mapping grid. A null column list yields an
        /// empty list.
        /// </summary>
        private System.ComponentModel.BindingList<CatalogFieldComboEditorWrapper> LoadCatalogColumns(string catalogName)
        {
            var catalogFields = m_catalogService.LoadCatalogColumns(catalogName);
            if (catalogFields == null)
                return new System.ComponentModel.BindingList<CatalogFieldComboEditorWrapper>();

            // Duplicates are removed by the column Caption through DistinctAPI before mapping.
            // Blank captions are filtered on the MappingElement, and each remaining entry becomes
            // a MiraculixField with exactly one catalog column, sorted by caption.
            return new System.ComponentModel.BindingList<CatalogFieldComboEditorWrapper>(catalogFields
                .DistinctAPI(x => x.Caption)
                .Select(x => new MappingElement()
                {
                    Catalog_Column_ID = x.Column_ID,
                    Catalog_Export_ID = x.Export_ID,
                    Catalog_Key = x.Key
                })
                .ToList()
                .Where(y => !string.IsNullOrWhiteSpace(y.Caption))
                .Select(x => new CatalogFieldComboEditorWrapper()
                {
                    Caption = x.Caption,
                    Field = new MiraculixField() { CatalogColumns = new List<MappingElement> { x } }
                })
                .OrderBy(f => f.Caption)
                .ToList());
        }

        /// <summary>
        /// Throws KeyNotFoundException when the selected catalog or template is missing from the
        /// loaded lists, so both selections must be valid before it is called.
        /// </summary>
        private void LoadModel()
        {
            if (m_viewModel.Catalogs.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionCatalog) == null)
                throw new KeyNotFoundException("Selected catalog not found!");
            if (m_viewModel.Templates.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionTemplate) == null)
                throw new KeyNotFoundException("Selected template not found!");

            // Looks in the mappings folder for stored mapping files that match the selected
            // template key.
            var result = m_searchMapping.FindMappingsForTemplate(MiraculixEditorConstants.MappingsFolder, new SearchMappingFileService.ConditionCatalog(m_viewModel.SelectedSectionTemplate));
            if (result.Length > 0)
            {
                // A single match needs only a yes/no answer; several matches open a selection
                // dialog instead.
                if (result.Length == 1)
                {
                    if (m_view.ShowQuestionDialog(Txt(CLASS_NAME, "title_load_existing_mapping", "Mapping exists"), Txt(CLASS_NAME, "msg_load_existing_mapping", "Mapping for this template already exist. Do you want to load it?")))
                    {
                        // The loaded model replaces the current one, and its node and lateral
                        // catalog and template keys are copied into the view model so the related
                        // selections match the file.
                        m_viewModel.Model = m_mappingService.Load(result[0].FilePath);

                        m_viewModel.NodeCatalog = m_viewModel.Model.NodeCatalogPk;
                        m_viewModel.LatheralCatalog = m_viewModel.Model.LatheralCatalogPk;
                        m_viewModel.NodeTemplate = m_viewModel.Model.NodeTemplatePk;
                        m_viewModel.LatheralTemplate = m_viewModel.Model.LatheralTemplatePk;

                        return;
                    }
                }
                else
                {
                    var selected = m_view.SelectMapping(Txt(CLASS_NAME, "title_selectMApping", "Select mapping file"), Txt(CLASS_NAME, "message_selectOneMApping", "Select mapping to load"), result);
                    if (selected != null)
                    {
                        m_viewModel.Model = m_mappingService.Load(selected.FilePath);
                        // update catalogs
                        m_viewModel.NodeCatalog = m_viewModel.Model.NodeCatalogPk;
                        m_viewModel.LatheralCatalog = m_viewModel.Model.LatheralCatalogPk;
                        m_viewModel.NodeTemplate = m_viewModel.Model.NodeTemplatePk;
                        m_viewModel.LatheralTemplate = m_viewModel.Model.LatheralTemplatePk;

                        return;
                    }
                }
            }
            // Reached when no file matches, the user declines, or the selection is cancelled. The
            // current model object is kept, and its fields are rebuilt from the template columns
            // without a stored mapping.
            m_viewModel.Model.Fields = m_fieldService.CreateMiraculixMapping(m_viewModel.TemplateColumns, null);
        }
        /// <summary>
        /// Removes each given row from the model's field list; the rows are expected to come from
        /// that list.
        /// </summary>
        public void Delete(List<MappingField> rowsToDelete)
        {
            foreach (MappingField item in rowsToDelete)
            {
                m_viewModel.Model.Fields.Remove(item);
            }
        }

        /// <summary>
        /// Returns false when no template is selected. Deletion works on FieldsAll rather than on
        /// the model's Fields list.
        /// </summary>
        public bool DeleteMetaRecordClicked(MetaRecord selectedParticipant)
        {
            if (!TemplateIsSelected())
                return false;

            m_metaService.DeleteMappingFields(selectedParticipant, m_viewModel.FieldsAll);
            return true;
        }
    }
}
