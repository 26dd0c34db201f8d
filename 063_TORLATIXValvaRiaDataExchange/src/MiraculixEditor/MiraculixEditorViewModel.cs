/*
 * Holds the editor state for mapping template fields to catalog fields, and wraps a
 * MiraculixEditorModel so that each catalog or template choice (for the section, node and latheral
 * parts) writes the chosen name and key back into the model. Setting a node or latheral catalog
 * clears its template and reloads the template list from the template service, so a template must
 * be picked after its catalog. Selection and filter setters raise events that tell the view to
 * read FieldsFiltered again. FieldsFiltered is rebuilt on each read from Model.Fields, using the
 * selected filter, the template-field visibility rules and display order. CatalogFields likewise
 * hides catalog fields whose columns a mapping already uses, unless all fields are requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor
{
    /// <summary>
    /// Pairs a field filter value with its translated caption for the filter list.
    /// </summary>
    public class FilterItem
    {
        public FilterType FilterType { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>
    /// Pairs a miraculix field with a caption for a combo editor; Field may be null, and
    /// CatalogFields keeps such entries whatever the filter.
    /// </summary>
    public class CatalogFieldComboEditorWrapper
    {
        public string Caption { get; set; }
        public MiraculixField Field { get; set; }
    }

    public class MiraculixEditorViewModel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorViewModel";
        private List<CatalogInfo> m_catalogs;
        private readonly ITemplateService m_templateService;
        private FilterType m_selectedFilter;
        private Guid m_selectedSectionCatalog;
        private Guid m_selectedSectionTemplate;
        private List<TemplateInfo> m_templates;
        private BindingList<CatalogFieldComboEditorWrapper> m_catalogFields;
        /// <summary>
        /// Visibility rule applied to each field in FieldsFiltered; it reads ShowAllTemplateFields
        /// when called, so toggling that flag takes effect on the next read without rebuilding the
        /// predicate.
        /// </summary>
        private Func<MappingField, bool> allTemplateFieldsCondition;
        public event EventHandler FieldListHasChanged;
        /// <summary>
        /// Raised by the catalog selection setter, the filter setter and the FieldsFiltered setter,
        /// even when the value did not change.
        /// </summary>
        protected virtual void OnChangedFieldListHasChanged(EventArgs e)
        {
            FieldListHasChanged?.Invoke(this, e);
        }

        public MiraculixEditorViewModel(
            MiraculixEditorModel model,
            List<CatalogInfo> catalogs,
            List<TemplateField> templateColumns,
            ITemplateService templateService)
        {
            m_metaRecordService = new MetaRecordService();
            allTemplateFieldsCondition = x =>
            {
                // A field counts as a simple link when its template field has a non-blank bound
                // table directory.
                bool isSimpleLink = (x.TemplateField != null
                                     && !string.IsNullOrWhiteSpace(x.TemplateField.COL_Bound_TableDir));
                // A meta reference is a bound column whose text up to and including its first
                // underscore is in m_metaReferenceColumnsSuffix: "P_NAME" gives "P_" and matches,
                // while "ABC_P_X" gives "ABC_" and does not.
                bool isMetaReference =
                    (x.TemplateField != null &&
                     x.TemplateField.COL_Bound_Column.IndexOf('_') != -1 &&
                     m_metaReferenceColumnsSuffix.Contains(
                         x.TemplateField.COL_Bound_Column.Substring(0, x.TemplateField.COL_Bound_Column.IndexOf('_') + 1)));

                // Shown when all template fields are requested or the field is a simple link to
                // one of three fixed table directories (compared upper-case), but never when it is
                // a meta reference; a field without a template field is therefore shown only when
                // ShowAllTemplateFields is set.
                return ((ShowAllTemplateFields
                         || (isSimpleLink && (x.TemplateField.COL_Bound_TableDir.ToUpperInvariant() ==
                                              "8524D730-9D96-4F03-9504-FBA7C6861EEB"
                                              || (isSimpleLink && (x.TemplateField.COL_Bound_TableDir.ToUpperInvariant() ==
                                                                   "9A02C9D3-D23D-4335-B0C9-745115B73D09"
                                                                   || (isSimpleLink && x.TemplateField.COL_Bound_TableDir.ToUpperInvariant() ==
                                                                       "ECC78DFF-9638-49F1-8793-6E3C9308082B"))))))
                        && !isMetaReference);
            };

            TemplateColumns = templateColumns;
            Model = model;
            m_catalogs = catalogs;
            m_templateService = templateService;

            // The node and latheral catalog lists start as the same list instance as Catalogs, so
            // all three choices offer the same entries.
            m_nodeCatalogses = catalogs;
            m_latheralCatalogses = catalogs;

            // Captions come from translation, with the English text as the default.
            FilterList = new BindingList<FilterItem>
            {
                new FilterItem
                {
                    FilterType = FilterType.All,
                    Caption = Core.Translation.Txt(CLASS_NAME, "EditorFilter.All", "All")
                },
                new FilterItem
                {
                    FilterType = FilterType.Mapped,
                    Caption = Core.Translation.Txt(CLASS_NAME, "EditorFilter.Mapped", "Mapped")
                },
                new FilterItem
                {
                    FilterType = FilterType.UnMapped,
                    Caption = Core.Translation.Txt(CLASS_NAME, "EditorFilter.UnMapped", "Unmapped")
                },
            };
        }
        public event EventHandler CatalogSelectionHasChanged;
        /// <summary>
        /// Fires only when the selected catalog differs from the one last announced; since
        /// m_lastSelectedSectionCatalog starts as Guid.Empty, an initial assignment of Guid.Empty
        /// raises nothing.
        /// </summary>
        protected virtual void OnChangedCatalogSelectionHasChanged(EventArgs e)
        {
            if (m_lastSelectedSectionCatalog == SelectedSectionCatalog)
                return;

            m_lastSelectedSectionCatalog = SelectedSectionCatalog;
            CatalogSelectionHasChanged?.Invoke(this, e);
        }

        Guid m_lastSelectedSectionCatalog;
        public event EventHandler TemplateSelectionHasChanged;
        /// <summary>
        /// Same change check as for the catalog, made against m_lastSelectedSectionTemplate.
        /// </summary>
        protected virtual void OnChangedTemplateSelectionHasChanged(EventArgs e)
        {
            if (m_lastSelectedSectionTemplate == SelectedSectionTemplate)
                return;

            m_lastSelectedSectionTemplate = SelectedSectionTemplate;
            TemplateSelectionHasChanged?.Invoke(this, e);
        }

        Guid m_lastSelectedSectionTemplate;
        public MiraculixEditorModel Model { get; set; }

        public List<TemplateField> TemplateColumns { get; set; }

        public BindingList<FilterItem> FilterList { get; set; }

        public Guid SelectedSectionTemplate
        {
            get => m_selectedSectionTemplate;
            set
            {
                // The event fires before Model is updated, so handlers see the new key here while
                // Model.TemplateName and TemplatePk still hold the previous template.
                m_selectedSectionTemplate = value;
                OnChangedTemplateSelectionHasChanged(EventArgs.Empty);
                // Guid.Empty, or a key not present in Templates, leaves the model's template name
                // and key unchanged.
                if (value != Guid.Empty)
                {
                    var selectedTemplate = Templates.FirstOrDefault(x => x.Pk == value);
                    if (selectedTemplate != null)
                    {
                        Model.TemplateName = selectedTemplate.Name;
                        Model.TemplatePk = selectedTemplate.Pk;
                    }
                }
            }
        }

        public Guid SelectedSectionCatalog
        {
            get => m_selectedSectionCatalog;
            set
            {
                // Both events fire before the model is updated; the field-list event fires on
                // every assignment, while the catalog event is suppressed for an unchanged key.
                m_selectedSectionCatalog = value;
                OnChangedCatalogSelectionHasChanged(EventArgs.Empty);
                OnChangedFieldListHasChanged(EventArgs.Empty);
                
                if (value != Guid.Empty)
                {
                    // Looked up in Catalogs; an empty or unknown key leaves Model.CatalogName and
                    // CatalogPk as they were.
                    var selectedCatalog = Catalogs.FirstOrDefault(x => x.Pk == value);

                    if (selectedCatalog != null)
                    {
                        Model.CatalogName = selectedCatalog.Name;
                        Model.CatalogPk = selectedCatalog.Pk;
                    }
                }
            }
        }

        private Guid m_nodeCatalog;

        public Guid NodeCatalog
        {
            get => m_nodeCatalog;
            set
            {
                m_nodeCatalog = value;
                if (value != Guid.Empty)
                {
                    var selectedCatalog = Catalogs.FirstOrDefault(x => x.Pk == value);

                    if (selectedCatalog != null)
                    {
                        Model.NodeCatalogName = selectedCatalog.Name;
                        Model.NodeCatalogPk = selectedCatalog.Pk;
                    }

                    // The node template is cleared before the list for the new catalog is loaded;
                    // assigning Guid.Empty skips the lookup, so Model.NodeTemplateName and
                    // NodeTemplatePk keep their old values until a new template is chosen.
                    NodeTemplate = Guid.Empty;
                    NodeTemplates = m_templateService.LoadTemplateListForCatalog(m_nodeCatalog);
                }
            }
        }

        private Guid m_nodeTemplate;

        public Guid NodeTemplate
        {
            get => m_nodeTemplate;
            set
            {
                m_nodeTemplate = value;
                if (value != Guid.Empty)
                {
                    // The node template is looked up in NodeTemplates, the list loaded for the
                    // node catalog.
                    var selectedTemplate = NodeTemplates.FirstOrDefault(x => x.Pk == value);

                    if (selectedTemplate != null)
                    {
                        Model.NodeTemplateName = selectedTemplate.Name;
                        Model.NodeTemplatePk = selectedTemplate.Pk;
                    }
                }
            }
        }

        private Guid m_latheralCatalog;

        public Guid LatheralCatalog
        {
            get => m_latheralCatalog;
            set
            {
                m_latheralCatalog = value;
                if (value != Guid.Empty)
                {
                    var selectedCatalog = Catalogs.FirstOrDefault(x => x.Pk == value);

                    if (selectedCatalog != null)
                    {
                        Model.LatheralCatalogName = selectedCatalog.Name;
                        Model.LatheralCatalogPk = selectedCatalog.Pk;
                    }

                    // Same reset and reload as for the node catalog, applied to the latheral
                    // template and its list.
                    LatheralTemplate = Guid.Empty;
                    LatheralTemplates = m_templateService.LoadTemplateListForCatalog(m_latheralCatalog);
                }
            }
        }

        private Guid m_latheralTemplate;

        public Guid LatheralTemplate
        {
            get => m_latheralTemplate;
            set
            {
                m_latheralTemplate = value;
                if (value != Guid.Empty)
                {
                    // Looked up in LatheralTemplates, like the node template in NodeTemplates.
                    var selectedTemplate = LatheralTemplates.FirstOrDefault(x => x.Pk == value);

                    if (selectedTemplate != null)
                    {
                        Model.LatheralTemplateName = selectedTemplate.Name;
                        Model.LatheralTemplatePk = selectedTemplate.Pk;
                    }
                }
            }
        }

        public MappingField SelectedField { get; set; }

        public FilterType SelectedFilter
        {
            get => m_selectedFilter;
            set
            {
                // Any filter assignment asks the view to refresh, even when the same filter is
                // chosen again.
                m_selectedFilter = value;
                OnChangedFieldListHasChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Created empty on first read if the constructor received null; there is no setter, so
        /// m_catalogs is otherwise set only by the constructor.
        /// </summary>
        public List<CatalogInfo> Catalogs => m_catalogs ?? (m_catalogs = new List<CatalogInfo>());
        public List<TemplateInfo> Templates
        {
            get => m_templates ?? (m_templates = new List<TemplateInfo>());
            set => m_templates = value;
        }

        private List<CatalogInfo> m_nodeCatalogses;
        public List<CatalogInfo> NodeCatalogs => m_nodeCatalogses ?? (m_nodeCatalogses = new List<CatalogInfo>());

        private List<TemplateInfo> m_nodeTemplates;
        public List<TemplateInfo> NodeTemplates
        {
            get => m_nodeTemplates ?? (m_nodeTemplates = new List<TemplateInfo>());
            set => m_nodeTemplates = value;
        }

        private List<CatalogInfo> m_latheralCatalogses;
        public List<CatalogInfo> LatheralCatalogs => m_latheralCatalogses ?? (m_latheralCatalogses = new List<CatalogInfo>());

        private List<TemplateInfo> m_latheralTemplates;
        public List<TemplateInfo> LatheralTemplates
        {
            get => m_latheralTemplates ?? (m_latheralTemplates = new List<TemplateInfo>());
            set => m_latheralTemplates = value;
        }

        public BindingList<CatalogFieldComboEditorWrapper> CatalogFields
        {
            get
            {
                // The first read only creates an empty list and returns it, skipping the filter
                // below; an empty stored list also skips the filter.
                if (m_catalogFields == null)
                {
                    m_catalogFields = new BindingList<CatalogFieldComboEditorWrapper>();
                    return m_catalogFields;
                }

                // Unless all miraculix fields are requested, catalog fields already used by a
                // mapping are hidden.
                if (ShowAllMiraculixFields == false && m_catalogFields.Any() && Model.Fields != null)
                {
                    // Collects every catalog column key used by any mapped field, duplicates
                    // included.
                    var catalogColumns = new List<Guid>();
                    foreach (var @field in Model.Fields.Where(x => x.CatalogField != null && x.CatalogField.CatalogColumns != null))
                    {
                        catalogColumns.AddRange(@field.CatalogField.CatalogColumns.Select(x => x.Catalog_Key));
                    }

                    // Keeps fields that have no catalog columns and those that share no key with
                    // catalogColumns; with used keys {A, B}, a field with columns {B, C} is
                    // dropped and one with {C} is kept. The result is a new list, so adding to it
                    // leaves the stored list unchanged.
                    return new BindingList<CatalogFieldComboEditorWrapper>(m_catalogFields.Where(x =>
                        x.Field == null || x.Field.CatalogColumns == null || !x.Field.CatalogColumns.Any()
                        || !catalogColumns.Intersect(x.Field.CatalogColumns.Select(y => y.Catalog_Key)).Any()).ToList());
                }

                return m_catalogFields;
            }
            set => m_catalogFields = value;
        }

        public BindingList<MappingField> FieldsFiltered
        {
            get
            {
                // A missing model or an empty field list yields a new empty list rather than null.
                if (Model == null || Model.Fields == null || Model.Fields.Count == 0)
                {
                    return new BindingList<MappingField>();
                }

                IEnumerable<MappingField> filtered;

                switch (m_selectedFilter)
                {
                    // A catalog field whose Caption is null counts as mapped here and not as
                    // unmapped, since only the empty string is compared.
                    case FilterType.Mapped:
                        filtered = Model.Fields.Where(x => x.CatalogField != null && x.CatalogField.Caption != "");
                        break;

                    case FilterType.UnMapped:
                        filtered = Model.Fields.Where(x => x.CatalogField == null || x.CatalogField.Caption == "");
                        break;
                    default:
                        filtered = Model.Fields;
                        break;
                }

                // Fields bound to a column ending in _REF or _FK are hidden unless they already
                // have a catalog field with a caption. The results are sorted by
                // TemplateFieldDisplay and copied into a new list on each read, so adding to or
                // removing from it does not change Model.Fields; use AddCustomField, DeleteRows or
                // the setter for that.
                return new BindingList<MappingField>((from x in filtered
                        where allTemplateFieldsCondition(x)
                        where x.TemplateField == null
                              || !(x.TemplateField.COL_Bound_Column.EndsWith("_REF")
                                   || x.TemplateField.COL_Bound_Column.EndsWith("_FK"))
                              || (x.CatalogField != null && !string.IsNullOrEmpty(x.CatalogField.Caption))
                        orderby x.TemplateFieldDisplay
                        select x).ToArray());
            }
            set
            {
                // Replaces the model's field list outright and asks the view to refresh.
                Model.Fields = value;
                OnChangedFieldListHasChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the model's own list, unfiltered and unsorted, so changes made through it reach
        /// the model.
        /// </summary>
        public BindingList<MappingField> FieldsAll => Model.Fields;

        public bool ShowAllMiraculixFields { get; set; }

        public bool ShowAllTemplateFields { get; set; }

        public string CatalogBase
        {
            get => Model.CatalogBase;
            set => Model.CatalogBase = value;
        }

        public string CatalogCustom
        {
            get => Model.CatalogCustom;
            set => Model.CatalogCustom = value;
        }

        public string CnamePrefix
        {
            get => Model.CnamePrefix;
            set => Model.CnamePrefix = value;
        }

        public bool InvertPcdStartEnd
        {
            get => Model.InvertPcdStartEnd;
            set => Model.InvertPcdStartEnd = value;
        }

        /// <summary>
        /// Appends without any duplicate check and does nothing when the model or its field list is
        /// missing; it raises no field-list event, so the view is not told to refresh.
        /// </summary>
        public void AddCustomField(MappingField mappingField)
        {
            if (Model == null || Model.Fields == null)
            {
                return;
            }

            Model.Fields.Add(mappingField);
        }

        /// <summary>
        /// Removes each given field from the model; entries not in the list are passed over by
        /// Remove. Like AddCustomField, it raises no field-list event.
        /// </summary>
        public void DeleteRows(IEnumerable<MappingField> listToDelete)
        {
            if (Model == null || Model.Fields == null)
            {
                return;
            }

            foreach (var mappingField in listToDelete)
            {
                Model.Fields.Remove(mappingField);
            }
        }

        /// <summary>
        /// Prefixes compared with the start of a bound column, up to and including its first
        /// underscore, to detect meta references.
        /// </summary>
        private readonly HashSet<string> m_metaReferenceColumnsSuffix = new HashSet<string> { "JPX_", "P_" };
        private MetaRecordService m_metaRecordService;

        /// <summary>
        /// Rebuilt from Model.Fields on every read.
        /// </summary>
        public List<MetaRecord> MetaRecords => m_metaRecordService.GetParticipantMetaRecordList(Model.Fields);
    }
}
