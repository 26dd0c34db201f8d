/*
 * Shows the report renaming presets held in a shared view model in a combo box, and fills six
 * read-only boxes with sample PDF names built from the active preset. On Load, LoadPresets copies
 * the model's ReportPresets into the combo box and selects the preset flagged IsActive, then
 * LoadPreview builds the sample names. Picking another preset moves the single IsActive flag,
 * saves the whole model through RenamingConfig.Save and rebuilds the preview. The combo items and
 * the ReportPresets list must stay in the same order, because the selection handler uses the combo
 * index to index the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.MediaRenaming;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    public partial class ReportRenamingView : UserControl
    {
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl.SettingsDialog";

        /// <summary>
        /// Holds the presets, each with an IsActive flag; add and delete change this list and the
        /// combo items together so their indexes keep matching.
        /// </summary>
        private RenamingPatternViewModel _model = null;

        /// <summary>
        /// Returns an index, not an item; it is -1 when nothing is selected.
        /// </summary>
        public int SelectedItem => cmbSelectPreset.SelectedIndex;
        public string CurrentPresetName => cmbSelectPreset.Text;

        /// <summary>
        /// Only stores the model and replaces the designer's label text with translated text;
        /// presets and previews are loaded later, in the Load handler.
        /// </summary>
        public ReportRenamingView(RenamingPatternViewModel model)
        {
            InitializeComponent();
            _model = model;

            lblPreset.Text = Translation.Txt(CLASS_NAME, "RenamingPresetComboList", "Renaming preset:");
            groupBox1.Text = Translation.Txt(CLASS_NAME, "PreviewBox", "Preview");

            lblSectionPreview.Text = Translation.Txt(CLASS_NAME, "SectionPDFPreview", "Section PDF pattern");
            lblSecInspPreview.Text = Translation.Txt(CLASS_NAME, "SecPDFInspectionPreview", "Section insp. PDF pattern");

            lblLateralPreview.Text = Translation.Txt(CLASS_NAME, "LateralPDFPreview", "Lateral PDF pattern");
            lblLatInspPreview.Text = Translation.Txt(CLASS_NAME, "LatPDFInspectionPreview", "Lateral insp. PDF pattern");

            lblNodePreview.Text = Translation.Txt(CLASS_NAME, "NodePDFPreview", "Node PDF pattern");
            lblNodeInspectionPreview.Text = Translation.Txt(CLASS_NAME, "NodeInspectionPDFPreview", "Node insp. PDF pattern");
        }

        /// <summary>
        /// FindIndex returns -1 when no preset is active, which leaves the combo box with no
        /// selection. Setting SelectedIndex raises SelectedIndexChanged when the index changes, and
        /// that handler saves and builds the preview. With a null list the combo box stays empty.
        /// </summary>
        private void LoadPresets()
        {
            cmbSelectPreset.Items.Clear();
            if (_model.ReportPresets != null)
            {
                foreach (var r in _model.ReportPresets)
                {
                    cmbSelectPreset.Items.Add(r);
                }
                cmbSelectPreset.SelectedIndex = _model.ReportPresets.FindIndex(p => p.IsActive);
            }
        }

        /// <summary>
        /// Clears the flag on every preset so that at most one is active once the caller marks its
        /// choice. It reads ReportPresets without a null check, so the list must exist.
        /// </summary>
        private void UnselectItem()
        {
            foreach (var r in _model.ReportPresets)
            {
                r.IsActive = false;
            }
        }

        /// <summary>
        /// A null preset or one with an empty name is ignored, and so is a preset already in the
        /// list. Selecting the new last item raises SelectedIndexChanged, which marks it active,
        /// saves and clears the highlight. FlashFields must run after that handler, or the
        /// handler's UnflashFields would undo the highlight at once.
        /// </summary>
        internal void AddNewPreset(ReportPresetModel newPreset)
        {
            if (newPreset == null || string.IsNullOrEmpty(newPreset.Name))
            {
                return;
            }
            if (_model.ReportPresets == null)
            {
                _model.ReportPresets = new List<ReportPresetModel>();
            }

            if (!_model.ReportPresets.Contains(newPreset))
            {
                UnselectItem();
                _model.ReportPresets.Add(newPreset);
                cmbSelectPreset.Items.Add(newPreset);
                cmbSelectPreset.SelectedIndex = cmbSelectPreset.Items.Count - 1;

                // flash preview fields to remind user 
                // that names have been changed in the UI but the pattern hasn't been saved yet
                FlashFields();
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. The copy shares the selected preset's six pattern
        /// values and gets a new name, and it is not put in the list; AddNewPreset does that.
        /// </summary>
        internal ReportPresetModel CloneCurrentPreset()
        {
            var currentPreset = cmbSelectPreset?.SelectedItem as ReportPresetModel;
            if (currentPreset == null)
            {
                return null;
            }

            return new ReportPresetModel()
            {
                Name = GetUniqueClonedPresetName(currentPreset.Name),

                SectionPDFPattern = currentPreset.SectionPDFPattern,
                LateralPDFPattern = currentPreset.LateralPDFPattern,
                NodePDFPattern = currentPreset.NodePDFPattern,
                SectionInspPDFPattern = currentPreset.SectionInspPDFPattern,
                LateralInspPDFPattern = currentPreset.LateralInspPDFPattern,
                NodeInspPDFPattern = currentPreset.NodeInspPDFPattern,
            };
        }

        /// <summary>
        /// Tries the name plus "_Copy", then "_Copy_(1)", "_Copy_(2)" and so on, returning the
        /// first free one, compared case-sensitively. For example, if "Std_Copy" and "Std_Copy_(1)"
        /// exist, parent "Std" gives "Std_Copy_(2)".
        /// </summary>
        private string GetUniqueClonedPresetName(string parentName)
        {
            var cloneName = parentName + "_Copy";
            if (!_model.ReportPresets.Select(r => r.Name).Contains(cloneName))
            {
                return cloneName;
            }
            var cloneNameWithNum = parentName + "_Copy_({0})";
            int n = 1;
            while (_model.ReportPresets.Select(r => r.Name).Contains(string.Format(cloneNameWithNum, n)))
            { // if a cloned preset exists in the current order
                n++;
            }
            return string.Format(cloneNameWithNum, n);
        }

        /// <summary>
        /// The green colour stays until UnflashFields runs on the next selection change, delete or
        /// load.
        /// </summary>
        private void FlashFields()
        {
            txtSectionPreview.BackColor = System.Drawing.Color.LightGreen;
            txtSecInspPreview.BackColor = System.Drawing.Color.LightGreen;
            txtLateralPreview.BackColor = System.Drawing.Color.LightGreen;
            txtLatInspPreview.BackColor = System.Drawing.Color.LightGreen;
            txtNodePreview.BackColor = System.Drawing.Color.LightGreen;
            txtNodeInspectionPreview.BackColor = System.Drawing.Color.LightGreen;
        }

        public void UnflashFields()
        {
            txtSectionPreview.BackColor = System.Drawing.Color.White;
            txtSecInspPreview.BackColor = System.Drawing.Color.White;
            txtNodePreview.BackColor = System.Drawing.Color.White;
            txtNodeInspectionPreview.BackColor = System.Drawing.Color.White;
            txtLateralPreview.BackColor = System.Drawing.Color.White;
            txtLatInspPreview.BackColor = System.Drawing.Color.White;
        }

        private void ResetPreview()
        {
            txtSectionPreview.Text = "";
            txtSecInspPreview.Text = "";
            txtLateralPreview.Text = "";
            txtLatInspPreview.Text = "";
            txtNodePreview.Text = "";
            txtNodeInspectionPreview.Text = "";
        }

        /// <summary>
        /// Clears every box first, so each early return leaves an empty preview. Only the section,
        /// lateral and node patterns of the selected item are checked; empty inspection patterns do
        /// not stop the preview.
        /// </summary>
        public void LoadPreview()
        {
            ResetPreview();

            var preset = (ReportPresetModel)cmbSelectPreset.SelectedItem;
            if (preset == null)
            {
                return;
            }

            var sectionPDF = preset.SectionPDFPattern;
            var lateralPDF = preset.LateralPDFPattern;
            var nodePDF = preset.NodePDFPattern;

            if (string.IsNullOrEmpty(sectionPDF?.Pattern) ||
                string.IsNullOrEmpty(lateralPDF?.Pattern) ||
                string.IsNullOrEmpty(nodePDF?.Pattern))
            {
                return;
            }


            if (_model.ReportPresets.Count == 0)
            {
                return;
            }

            // The names are built from the preset flagged active in the model, not from the combo
            // item itself. Normally these are the same, because the selection handler sets the
            // flag, but if no preset is active nothing is shown.
            preset = _model.ReportPresets.Find(p => p.IsActive);
            if (preset == null)
            {
                return;
            }

            var pattern = preset.ToRenamingPattern();
            // One handler built from the active preset's pattern makes all six sample names below.
            var renamingHandler = new RenamingWorkflowsHandler(pattern, null, false);

            // getting the first random section/node/inspection in the project for pattern demonstration

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                // The user and meta database contexts are opened one inside the other, because
                // GetNameForPDF takes both.
                WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaDbContext =>
                {
                    // Uses the first record that is not deleted as a sample. If there is none,
                    // null is passed to GetNameForPDF, and a null result leaves that box empty.
                    // Laterals are left out, so the sample section is never a lateral.
                    var sect = dbContext.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Type != "LAT").FirstOrDefault();
                    var name = renamingHandler.GetNameForPDF(sect, dbContext, metaDbContext);
                    if (name != null)
                    {
                        txtSectionPreview.Text = name + ".pdf";
                    }

                    // The sample section inspection is the first inspection not deleted whose
                    // section is not a lateral, filtered through its SECTION link.
                    var section_inspect = dbContext.SECINSP.Where(insp => insp.INS_Deleted == null && insp.SECTION.OBJ_Type != "LAT").FirstOrDefault();
                    name = renamingHandler.GetNameForPDF(section_inspect, dbContext, metaDbContext);
                    if (name != null)
                    {
                        txtSecInspPreview.Text = name + ".pdf";
                    }

                    // The lateral sample is the first section not deleted whose OBJ_Type is "LAT",
                    // the complement of the section filter above.
                    var lateral = dbContext.SECTION
                        .Where(s => s.OBJ_Deleted == null && s.OBJ_Type == "LAT")
                        .FirstOrDefault();
                    name = renamingHandler.GetNameForPDF(lateral, dbContext, metaDbContext);

                    if (name != null)
                    {
                        txtLateralPreview.Text = name + ".pdf";
                    }

                    var lateral_inspect = dbContext.SECINSP
                        .Where(insp => insp.INS_Deleted == null && insp.SECTION.OBJ_Type == "LAT")
                        .FirstOrDefault();
                    name = renamingHandler.GetNameForPDF(lateral_inspect, dbContext, metaDbContext);
                    if (name != null)
                    {
                        txtLatInspPreview.Text = name + ".pdf";
                    }

                    // Nodes have no type filter; any node not deleted can be the sample.
                    var node = dbContext.NODE.Where(n => n.OBJ_Deleted == null).FirstOrDefault();
                    name = renamingHandler.GetNameForPDF(node, dbContext, metaDbContext);
                    if (name != null)
                    {
                        txtNodePreview.Text = name + ".pdf";
                    }

                    var node_inspect = dbContext.NODINSP
                        .Where(insp => insp.INS_Deleted == null)
                        .FirstOrDefault();
                    name = renamingHandler.GetNameForPDF(node_inspect, dbContext, metaDbContext);
                    if (name != null)
                    {
                        txtNodeInspectionPreview.Text = name + ".pdf";
                    }
                });
            });

        }

        /// <summary>
        /// An index below zero means the selection was cleared, so nothing is changed or saved.
        /// Otherwise the list entry at the same index is marked active and the whole model is
        /// saved, so each change of selection is kept at once.
        /// </summary>
        private void cmbSelectPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSelectPreset.SelectedIndex < 0)
            {
                return;
            }
            UnselectItem();
            _model.ReportPresets[cmbSelectPreset.SelectedIndex].IsActive = true;
            RenamingConfig.Save(_model);
            cmbSelectPreset.BackColor = System.Drawing.Color.White;
            LoadPreview();

            UnflashFields();
        }

        /// <summary>
        /// Does nothing if the list is null or nothing is selected. The preset is removed from both
        /// the list and the combo box, and the model is saved with no preset active. If any remain,
        /// the first preset is marked active in memory and selected at index 0, and the selection
        /// handler saves and builds the preview when the index changes. If none remain, the combo
        /// text and preview boxes are cleared.
        /// </summary>
        internal void DeleteSelectedPreset()
        {
            if (_model.ReportPresets != null)
            {
                var item = (ReportPresetModel)cmbSelectPreset.SelectedItem;
                if (item != null)
                {
                    _model.ReportPresets.Remove(item);
                    cmbSelectPreset.Items.Remove(item);

                    UnselectItem();
                    RenamingConfig.Save(_model);

                    if (_model.ReportPresets.Count > 0)
                    {
                        _model.ReportPresets[0].IsActive = true;
                        cmbSelectPreset.SelectedIndex = 0;
                    }
                    else
                    {
                        cmbSelectPreset.SelectedIndex = -1;
                        cmbSelectPreset.Text = "";
                        ResetPreview();
                    }

                    UnflashFields();
                }
            }
        }

        /// <summary>
        /// Presets must be in the combo box before LoadPreview reads its selected item.
        /// UnflashFields comes last and sets all six boxes to white.
        /// </summary>
        private void ReportRenamingView_Load(object sender, EventArgs e)
        {
            LoadPresets();
            LoadPreview();
            UnflashFields();
        }
    }
}
