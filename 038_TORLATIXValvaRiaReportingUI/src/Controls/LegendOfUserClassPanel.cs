/*
 * A WinForms user control for editing a report's legend of classes for one object type.
 * InitUserClassificationPanel stores the print settings and object type, and from then on every
 * option is read and written through ReportOptions. LoadData first binds the grade-field combo and
 * the checkboxes to those options, then builds one LegendOfUserClassControl per class in the flow
 * panel. Two mutually exclusive checkboxes pick the source of the list: editable user classes,
 * read-only catalog entries, or read-only default template classes. ChangeUseCatalogSettings
 * rebuilds the list and raises OnUseObservationColorsChange, and the whole load repeats each time
 * the control's visibility changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Reporting.Models;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class LegendOfUserClassPanel : UserControl
    {
        #region Fields

        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.Controls.LegendOfUserClassPanel";

        /// <summary>
        /// Classification object used for the editable user classes: it loads them and fills the
        /// grade fields from the template file.
        /// </summary>
        private LegendOfUserClassification m_userLegendOfUserClassification;
        /// <summary>
        /// Second classification object built from the same arguments, used only for template
        /// restore, catalog classes and default template classes, so that these reads stay apart
        /// from the user object.
        /// </summary>
        private LegendOfUserClassification m_systemLegendOfUserClassification;
        /// <summary>
        /// The list shown while user classes are active; each row control receives this same list,
        /// and AddNewClassControl appends to it.
        /// </summary>
        private List<LegendOfUserClassModel> m_legendOfUserClassModels;
        /// <summary>
        /// Holds the default class key and description, copied into new and catalog rows; it stays
        /// null until LoadClassification has run.
        /// </summary>
        private ClassColorTemplateModel m_defaultColorTemplateModel;
        /// <summary>
        /// The five grade fields offered in the combo; their IsSelected flags are bound to the
        /// combo's checkboxes.
        /// </summary>
        private List<SelectedGradeField> PossibleGradeFields;
        private ObservationColors m_observationColors; // mandant setting
        private PrintSettings m_printSettings; // page setting
        private MainObjectType m_objectType;

        /// <summary>
        /// Raised by ChangeUseCatalogSettings with the catalog checkbox state, boxed, as the sender
        /// argument.
        /// </summary>
        public EventHandler OnUseObservationColorsChange;

        #endregion

        #region Properties

        /// <summary>
        /// Read by NoColor during LoadClassification and ApplyDefaultTemplateClasses, so it must be
        /// set before InitUserClassificationPanel to affect the first load.
        /// </summary>
        public ObservationColors ObservationColors
        {
            get { return m_observationColors; }
            set
            {
                m_observationColors = value;
            }
        }
        
        private bool NoColor => ObservationColors == ObservationColors.NoColors;

        /// <summary>
        /// Not stored locally: it reads and writes the flag on ReportOptions, so its value follows
        /// the current object type.
        /// </summary>
        private bool UseCatalogEntry
        {
            get
            {
                return ReportOptions.IsTakenCatalogEntry;
            }
            set
            {
                ReportOptions.IsTakenCatalogEntry = value;
            }
        }

        private bool UserDefaultTemplateEntry
        {
            get
            {
                return ReportOptions.IsTakenDefaultTemplateEntry;
            }
            set
            {
                ReportOptions.IsTakenDefaultTemplateEntry = value;
            }
        }

        /// <summary>
        /// Returns the relevant report options for the current display and the selected options
        /// per object type.
        /// Current values may not yet be saved in the print settings.
        /// </summary>
        private PrintSettings.OptionLegendOfClassification ReportOptions
        {
            // Resolved again on every access from m_printSettings and m_objectType, which are only
            // set by InitUserClassificationPanel.
            get
            {
                return LegendOfUserClassHelper.GetPrintSettingsForObjectType(m_printSettings, m_objectType);
            }
        }

        public bool IsWrcApplied { get; set; }

        #endregion

        #region Constructors

        public LegendOfUserClassPanel()
        {
            // At design time InitializeComponent is skipped, so no child controls exist and no
            // event handlers are attached.
            if(DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            InitializeComponent();
            InitializeTranslations();
        }

        #endregion

        #region Public methods

        public void InitUserClassificationPanel(MainObjectType legendType, PrintSettings printSettings, PrintSettings.OptionLegendOfClassification optionLegendOfClassification)
        {
            // In US projects the first two grade fields are shown under different display names;
            // the field keys stay the same.
            bool isUSA = TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_Country == "USA";

            // These two must be set before LoadData, because ReportOptions depends on them.
            m_printSettings = printSettings;
            m_objectType = legendType;

            PossibleGradeFields = new List<SelectedGradeField>
            {
                new SelectedGradeField{Field = "OBS_GradeO", Name = isUSA ? "MainGrade" : "OBS_GradeO"},
                new SelectedGradeField{Field = "OBS_GradeS", Name = isUSA ? "StructGrade" : "OBS_GradeS"},
                new SelectedGradeField{Field = "OBS_GradeH", Name = "OBS_GradeH"},
                new SelectedGradeField{Field = "OBS_RateValue", Name = "OBS_RateValue"},
                new SelectedGradeField{Field = "OBS_Level", Name = "OBS_Level"},
            };

            m_userLegendOfUserClassification = new LegendOfUserClassification(printSettings, legendType);
            m_systemLegendOfUserClassification = new LegendOfUserClassification(printSettings, legendType);
            
            // Loads the grade fields and classes first, so m_defaultColorTemplateModel is set
            // before ChangeUseCatalogSettings chooses which list to show.
            LoadData();

            ChangeUseCatalogSettings();
        }

        private void InitializeTranslations()
        {
            gbGradeField.Text = Translation.Txt(CLASS_NAME, "lbGradeField", "Grade fields");
            checkTakeTheLowestValues.Text = Translation.Txt(CLASS_NAME, "checkTakeTheLowestValues", "Take the lowest value");
            checkUseCatalogEntry.Text = Translation.Txt(CLASS_NAME, "cbUseCatalogEntry", "Use catalog entry instead of the range");
            checkBoxUseDefaultTemplateEntry.Text = Translation.Txt(CLASS_NAME, "checkBoxUseDefaultTemplateEntry", "Use default template description");

            string txtLabel1 = Translation.Txt(CLASS_NAME, "lbCurrentTemplateTxt", "Current legend");
            if (txtLabel1.Last() != ':')
            {
                txtLabel1 += ":";
            }

            var toolTip = new ToolTip();
            toolTip.SetToolTip(btnAddNewClass, Translation.Tip(CLASS_NAME, "btnAddNewClass", "Add a new legend of classification"));
            toolTip.SetToolTip(btnRestoreDefaultClass, Translation.Tip(CLASS_NAME, "btnRestoreDefaultClass", "Reset classifications to template default"));
        }

        #endregion

        #region Private methods

        private void LoadClassification()
        {
            // Reuses the class list already stored in the options when it is non-empty. Otherwise
            // it fetches the list and assigns it back to ReportOptions.CatalogLegends inside the
            // conditional, so later loads reuse that stored list.
            CatalogLegendOfUserClassModel registeredClasses =
                ReportOptions.CatalogLegends?.LegendOfUserClassList == null ||
                !ReportOptions.CatalogLegends.LegendOfUserClassList.Any()
                    ? ReportOptions.CatalogLegends = m_userLegendOfUserClassification.GetClassifications(
                        ReportOptions.IsTakenCatalogEntry, NoColor)
                    : ReportOptions.CatalogLegends;

            // This is the list object held by CatalogLegends, not a copy, so classes added later
            // go straight into the options' list.
            m_legendOfUserClassModels = registeredClasses.LegendOfUserClassList;
            
            FillControls(registeredClasses.LegendOfUserClassList);

            // Determine the default display description for the current classification key.
            string defaultClassKey = m_userLegendOfUserClassification.GetClassificationKey();
            // Null when no loaded class has the default key; new rows then get a null description.
            string defaultDescription =
                m_legendOfUserClassModels
                    .Where(x => x.ClassKey == defaultClassKey)
                    .Select(x => x.Description).FirstOrDefault();

            m_defaultColorTemplateModel = new ClassColorTemplateModel
            {
                ClassKey = defaultClassKey,
                Description = defaultDescription
            };
        }

        private void LoadColorFields()
        {
            if (ReportOptions.SelectedGradeFields == null || !ReportOptions.SelectedGradeFields.Any())
            {
                // Selection falls back to the template file only when the options hold no grade
                // fields at all.
                m_userLegendOfUserClassification.FillSelectedGradeFieldsFromTemplateFile(ReportOptions);
            }

            foreach (SelectedGradeField gradeField in PossibleGradeFields)
            {
                // Matches by substring: a possible field counts as selected when any stored field
                // name contains its key.
                gradeField.IsSelected = ReportOptions.SelectedGradeFields.Any(a => a.Field.Contains(gradeField.Field));
            }

            // Choosing the lowest value only matters when two or more grade fields feed the
            // colour.
            checkTakeTheLowestValues.Visible = PossibleGradeFields.Count(x=>x.IsSelected)>1;

            // The bindings are pointed at the options of the current object type, so the
            // checkboxes and the combo show and write that object type's values.
            reportOptionsBindingSource.DataSource = new BindingSource { DataSource = ReportOptions };
            selectedGradeFieldBindingSource.DataSource = new BindingSource { DataSource = PossibleGradeFields };

            comboColorFields.BeginUpdate();
            // Hiding the key column leaves only the display name and the check column in the
            // dropdown.
            comboColorFields.DisplayLayout.Bands[0].Columns["Field"].Hidden = true;
            comboColorFields.DropDownWidth = 0;
            comboColorFields.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            comboColorFields.EndUpdate();
        }

        private void FillControls(List<LegendOfUserClassModel> userClasses, bool readOnly = false)
        {
            // ToList takes a snapshot first, so removing children does not change the collection
            // being enumerated; an empty input list just clears the panel.
            flowLayoutPanel.Controls.Cast<Control>().ToList().ForEach(c =>
            {
                c.Dispose();
                flowLayoutPanel.Controls.Remove(c);
            });
            foreach (LegendOfUserClassModel userClass in userClasses)
            {
                // Each row control gets the whole list as well as its own model; readOnly is true
                // for the catalog and template views.
                var control = new LegendOfUserClassControl(userClasses, userClass, readOnly);
                flowLayoutPanel.Controls.Add(control);
            }
        }

        private void LoadData()
        {
            LoadColorFields();
            LoadClassification();
        }

        private void AddNewClassControl()
        {
            // A new row starts with the default class key and description and black text, and is
            // appended without rebuilding the existing rows.
            LegendOfUserClassModel model = new LegendOfUserClassModel
            {
                ClassKey = m_defaultColorTemplateModel.ClassKey,
                Description = m_defaultColorTemplateModel.Description,
                TextColor = System.Drawing.Color.Black
            };

            m_legendOfUserClassModels.Add(model);

            var control = new LegendOfUserClassControl(m_legendOfUserClassModels, model);
            flowLayoutPanel.Controls.Add(control);
        }

        #endregion

        #region Events

        private void btnAddNewClass_Click(object sender, EventArgs e)
        {
            AddNewClassControl();
        }

        private void btnRestoreDefaultClass_Click(object sender, EventArgs e)
        {
            // The classifictions have to be restored to the current classification in the template.
            // Therefore a separate object is used, so that only this classification is restored and stored once,
            // so that later the changes can be made even though a different classification for a different objecttype
            // is taken at the moment.
            m_legendOfUserClassModels = m_systemLegendOfUserClassification.RestoreDefaultTemplateClassifications(false);
            // The restored rows are shown editable, the same as user classes.
            FillControls(m_legendOfUserClassModels);
        }

        private void ucColorFields_ValueChanged(object sender, EventArgs e)
        {
            // The lowest-value option is shown only while more than one field is checked.
            checkTakeTheLowestValues.Visible = PossibleGradeFields.Count(x => x.IsSelected) > 1;

            // Caps the selection at three: at three or more checked, every row is locked and then
            // only the checked rows are unlocked, so checked rows can still be cleared but no new
            // row can be checked. Example: with GradeO, GradeS and GradeH checked, RateValue and
            // Level become NoEdit; unchecking one of the three unlocks them again.
            if (PossibleGradeFields.Count(x => x.IsSelected) >= 3)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in comboColorFields.Rows)
                {
                    row.Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in comboColorFields.CheckedRows)
                {
                    row.Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                }
            }
            else
            {
                foreach (var row in comboColorFields.Rows.Where(x => x.Activation == Infragistics.Win.UltraWinGrid.Activation.NoEdit))
                {
                    row.Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                }
            }

            // Writes a new list of the checked fields into the options of the current object type.
            ReportOptions.SelectedGradeFields = PossibleGradeFields.Where(g => g.IsSelected).ToList();
        }

        private void LegendOfUserClassPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Before InitUserClassificationPanel has run there are no print settings, so nothing
            // is loaded; after that every show and hide reloads the data.
            if (m_userLegendOfUserClassification != null)
            {
                LoadData();

                ReportOptions.IsTakenCatalogEntry = UseCatalogEntry;
                ReportOptions.IsTakenDefaultTemplateEntry = UserDefaultTemplateEntry;

                ChangeUseCatalogSettings();
            }
        }

        private void checkUseCatalogEntry_CheckedChanged(object sender, EventArgs e)
        {
            // Make use default template or catalog entry exclusive
            // These two options must not be used at the same time.
            if (checkUseCatalogEntry.Checked && checkBoxUseDefaultTemplateEntry.Checked)
            {
                // The other handler is detached while the other box is cleared, so
                // ChangeUseCatalogSettings runs once instead of being triggered a second time by
                // the nested event.
                checkBoxUseDefaultTemplateEntry.CheckedChanged -= checkUseDefaultTemplateEntry_CheckedChanged;
                checkBoxUseDefaultTemplateEntry.Checked = false;
                checkBoxUseDefaultTemplateEntry.CheckedChanged += checkUseDefaultTemplateEntry_CheckedChanged;
            }

            ChangeUseCatalogSettings();
        }

        private void checkUseDefaultTemplateEntry_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseDefaultTemplateEntry.Checked && checkUseCatalogEntry.Checked)
            {
                checkUseCatalogEntry.CheckedChanged -= checkUseCatalogEntry_CheckedChanged;
                checkUseCatalogEntry.Checked = false;
                checkUseCatalogEntry.CheckedChanged += checkUseCatalogEntry_CheckedChanged;
            }

            ChangeUseCatalogSettings();
        }

        private void ChangeUseCatalogSettings()
        {
            ReportOptions.IsTakenCatalogEntry = UseCatalogEntry;
            ReportOptions.IsTakenDefaultTemplateEntry = UserDefaultTemplateEntry;
            
            // With no default template model there are no values to build catalog rows from, so
            // only the option flags are written.
            if (m_defaultColorTemplateModel == null)
            {
                return;
            }
            
            UseCatalogEntry = checkUseCatalogEntry.Checked;
            UserDefaultTemplateEntry = checkBoxUseDefaultTemplateEntry.Checked;

            // Grade fields are hidden in catalog mode, and adding or restoring classes is disabled
            // while either read-only source is active.
            gbGradeField.Visible = !UseCatalogEntry;
            btnAddNewClass.Enabled = !UseCatalogEntry && !UserDefaultTemplateEntry;
            btnRestoreDefaultClass.Enabled = !UseCatalogEntry && !UserDefaultTemplateEntry;

            // The catalog entry takes precedence over the default template, and user classes are
            // used only when neither box is checked.
            if (UseCatalogEntry) // catalog entry olarak secilmisse
            {
                ApplyCatalogClasses();
            }
            else if (UserDefaultTemplateEntry)
            {
                ApplyDefaultTemplateClasses();
            }
            else
            {
                ApplyUserClasses();
            }

            OnUseObservationColorsChange?.Invoke(checkUseCatalogEntry.Checked, EventArgs.Empty);
        }

        private void ApplyUserClasses()
        {
            // Reloads from the options, so it shows the stored CatalogLegends list again,
            // including rows added earlier.
            LoadClassification();
        }

        private void ApplyCatalogClasses()
        {
            // Builds one read-only row per catalog code class, with its range collapsed to its
            // sort order; for example an item with SortOrder 3 gives range 3 to 3. These rows are
            // not stored in m_legendOfUserClassModels, so the user list is left unchanged.
            var catalogClasses = m_systemLegendOfUserClassification.GetCodeClassesFromCatalog().Select(x =>
                new LegendOfUserClassModel()
                {
                    ClassKey = m_defaultColorTemplateModel.ClassKey,
                    Description = m_defaultColorTemplateModel.Description,
                    CatalogEntryName = x.Item,
                    RangeFrom = x.SortOrder,
                    RangeTo = x.SortOrder,
                    SortOrder = x.SortOrder,
                    TextColor = System.Drawing.Color.Black
                }).ToList();

            FillControls(catalogClasses, true);
        }

        private void ApplyDefaultTemplateClasses()
        {
            // This fetches the classification from the current template.
            // But this is not reloaded from disk here.
            // The current information from the classification that was last assigned to the current template is displayed.
            List<LegendOfUserClassModel> models = m_systemLegendOfUserClassification.GetDefaultTemplateClassifications(NoColor);
            FillControls(models, true);
        }
        #endregion
    }
}
