/*
 * Drives a settings panel for renaming media files. The user picks a renaming pattern from a
 * drop-down. When the pattern named "Custom" is chosen, the user also manages named presets, each
 * holding six pattern models: section, node and lateral, each for video and picture. Picking a
 * preset copies its models into the active Pattern, saves through the presenter and hands the
 * pattern to MediaRenamingFacade.UpdatePattern. The wizard buttons open CustomPatternEditor and
 * write an accepted result into the text box, the pattern and the preset. SaveSettings and
 * LoadSettings store the auto-execute flag, and SaveSettings also starts or stops the live
 * renaming service.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataManager;
using TORLATIX.ValvaRia.MediaDistribution;
using TORLATIX.ValvaRia.MediaRenaming;
using TORLATIX.ValvaRia.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.API.Data.ProjectDatabase;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
	public partial class MediaRenamingSettingsPanelView : UserControl, ISettingsPanelView, ISettingsControl
	{
		/// <summary>
		/// Scope passed as the first argument to every Translation.Txt call in this panel, together
		/// with a key and a fallback text.
		/// </summary>
		private const String CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl";

		/// <summary>
		/// Assigned last in the constructor, with the view passed in. Some handlers check it for
		/// null before saving, while CreatePattern and btnDeletePreset_Click call it directly.
		/// </summary>
		private readonly SettingsPanelPresenter m_presenter;

		/// <summary>
		/// Tells CreatePattern which preset model to edit and which text box, pattern slot and
		/// preset slot receive the result.
		/// </summary>
		private enum WIZARD_BUTTON
		{
			SectionVideo,
			SectionPicture,
			NodeVideo,
			NodePicture,
			PDF, 
            LateralVideo,
            LateralPicture,
		}

		/// <summary>
		/// Holds the same objects that fill listBox1, in the same order.
		/// listBox1_SelectedIndexChanged indexes this list with the list box index, so additions
		/// and removals must keep the two aligned.
		/// </summary>
		public List<CustomPresetModel> CustomPresets { get; set; }

		public MediaRenamingSettingsPanelView()
		{
			// InitializeComponent must run first, because Initialize overwrites the captions of
			// the controls it creates.
			InitializeComponent();
			Initialize();

			m_presenter = new SettingsPanelPresenter(this);
            
        }

		/// <summary>
		/// Replaces the designer captions with translated text. The keys for the two section labels
		/// do not follow the control names.
		/// </summary>
		private void Initialize()
		{
			cbxAutoExecute.Text = Translation.Txt(CLASS_NAME, "cbxAutoExecuteText", "Always trigger when new media file is created");
			groupBoxChooseNamingPattern.Text = Translation.Txt(CLASS_NAME, "groupBoxChooseNamingPatternText", "Choose renaming pattern");
			grpCustomSettings.Text = Translation.Txt(CLASS_NAME, "grpCustomSettings", "Custom pattern settings");
			lblNodePicturePattern.Text = Translation.Txt(CLASS_NAME, "lblNodePicturePattern", "Node picture");
			lblNodeVideoPattern.Text = Translation.Txt(CLASS_NAME, "lblNodeVideoPattern", "Node video");
			lblSectionPicturePattern.Text = Translation.Txt(CLASS_NAME, "labelSectionPicturePattern", "Secton picture");
			lblSectionVideoPattern.Text = Translation.Txt(CLASS_NAME, "labelSectionVideoPattern", "Section video");
            lblLateralPicturePattern.Text = Translation.Txt(CLASS_NAME, "lblLateralPicturePattern", "Lateral picture");
            lblLateralVideoPattern.Text = Translation.Txt(CLASS_NAME, "lblLateralVideoPattern", "Lateral video");

            label2.Text = Translation.Txt(CLASS_NAME, "PresetLabel", "Presets");
			label1.Text = Translation.Txt(CLASS_NAME, "NewPresetNameLabel", "New preset name:");

		}

		public void ShowData(RenamingPatternViewModel viewModel)
		{
            // The handler is attached here rather than in the designer, and before
            // SetupRenamingPatterns, so the initial selection made during setup already saves and
            // updates the facade.
            cbxRenamingPattern.SelectedIndexChanged += new System.EventHandler(this.cbxRenamingPattern_OnSelectedIndexChanged);
            // Assigned before setup because ShowCustomSettings, reached through DataSourceChanged
            // and the selection handler, reads the preset list.
            CustomPresets = viewModel.CustomPresets;
            SetupRenamingPatterns(viewModel);
		}

		/// <summary>
		/// Returns false without touching the list box when there are no presets, so old items stay
		/// until ResetCustomPatternFields clears them. Otherwise it rebuilds the list and selects
		/// the flagged preset. A changed selection raises listBox1_SelectedIndexChanged, which
		/// copies that preset's models and saves.
		/// </summary>
		public bool LoadCustomPresets()
		{
			if (CustomPresets == null || CustomPresets.Count == 0)
			{
				SetCustomConfigEditorButtons();
				return false;
			}

			listBox1.Items.Clear();
			listBox1.Items.AddRange(CustomPresets.ToArray());

			// FindIndex returns -1 when no preset is flagged, which clears the list selection;
			// SelectedPreset is then null, and the text field copies in ShowCustomSettings
			// are skipped.
			listBox1.SelectedIndex = CustomPresets.FindIndex(p => p.IsSelected);

			SetCustomConfigEditorButtons();

			return true;
		}

		/// <summary>
		/// Enables the six wizard buttons only while the list box has items. For example, deleting
		/// the last preset empties the list, so all six become disabled.
		/// </summary>
		private void SetCustomConfigEditorButtons()
		{
			var enable = false;
			if (listBox1.Items.Count > 0)
				enable = true;

			btnWizardNodePicturePattern.Enabled = enable;
			btnWizardNodeVideoPattern.Enabled = enable;
			btnWizardSectionPicturePattern.Enabled = enable;
			btnWizardSectionVideoPattern.Enabled = enable;
			btnWizardLateralPicturePattern.Enabled = enable;
			btnWizardLateralVideoPattern.Enabled = enable;
		}

		private void SetupRenamingPatterns(RenamingPatternViewModel viewModel)
		{
			// Binds to the shared static list, so every panel shows the same Pattern objects.
			cbxRenamingPattern.DataSource = RenamingPatternViewModel.AvailablePatterns;
			// Matches by name, not by reference, so a pattern object from the view model that is a
			// different instance still finds its entry. A missing name gives -1, which leaves
			// nothing selected.
			cbxRenamingPattern.SelectedIndex = viewModel.SelectedPattern != null ? RenamingPatternViewModel.AvailablePatterns.FindIndex(x => x.Name == viewModel.SelectedPattern.Name) : -1;

		}

		public Pattern SelectedPattern
		{
			// Returns null when nothing is selected or the item is not a Pattern.
			get { return cbxRenamingPattern.SelectedItem as Pattern; }
			set { cbxRenamingPattern.SelectedItem = value; }
		}

		public CustomPresetModel SelectedPreset
		{
			// Returns null while the list box has no selection.
			get { return listBox1.SelectedItem as CustomPresetModel; }
			set { listBox1.SelectedItem = value; }
		}

		public String Caption
		{
			get { return Translation.Txt(CLASS_NAME, "MediaRenamingSettingsPanelCaption", "Media Renaming"); }
		}

		public void DisplayMessage(String title, String content)
		{
			// Shown modally with this control as owner.
			MessageBox.Show(this, content, title);
		}

		private void cbxRenamingPattern_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs first so that a preset selection made here can copy its models into the pattern
			// before the save and the facade update below read it.
			ShowCustomSettings();
            if (m_presenter != null)
                m_presenter.Save();

            MediaRenamingFacade.UpdatePattern(SelectedPattern);

        }

		private void ShowCustomSettings()
		{
			// The custom group appears only for a pattern whose name is exactly "Custom"
			// (case-sensitive). Any other pattern, or no selection, hides it.
			if (SelectedPattern != null && SelectedPattern.Name == "Custom")
			{
				grpCustomSettings.Visible = true;
				// When LoadCustomPresets changes the list selection, the list handler has already
				// written each model's Pattern text. The lines below then replace that text with
				// PatternDisplayFormat. A null model leaves its box empty.
				if(LoadCustomPresets() && this.SelectedPreset != null)
                {
                    txtCustomSectionVideo.Text = this.SelectedPreset.CustomSectionVideoPatternModel?.PatternDisplayFormat;
                    txtCustomSectionPicture.Text = this.SelectedPreset.CustomSectionPicturePatternModel?.PatternDisplayFormat;
                    txtCustomNodeVideo.Text = this.SelectedPreset.CustomNodeVideoPatternModel?.PatternDisplayFormat;
                    txtCustomNodePicture.Text = this.SelectedPreset.CustomNodePicturePatternModel?.PatternDisplayFormat;
                    txtCustomLateralVideo.Text = this.SelectedPreset.CustomLateralVideoPatternModel?.PatternDisplayFormat;
                    txtCustomLateralPicture.Text = this.SelectedPreset.CustomLateralPicturePatternModel?.PatternDisplayFormat;
                }
			}
			else
			{
				grpCustomSettings.Visible = false;
			}
		}

		private void btnAddPattern_Click(object sender, EventArgs e)
		{
			SelectedPattern.SectionVideoPatternModel = new PatternModel(txtCustomSectionVideo.Text);
			SelectedPattern.SectionPhotoPatternModel = new PatternModel(txtCustomSectionPicture.Text);

			SelectedPattern.NodePhotoPatternModel = new PatternModel(txtCustomNodePicture.Text);
			SelectedPattern.NodeVideoPatternModel = new PatternModel(txtCustomNodeVideo.Text);

			SelectedPattern.LateralVideoPatternModel = new PatternModel(txtCustomLateralVideo.Text);
			SelectedPattern.LateralPhotoPatternModel = new PatternModel(txtCustomLateralPicture.Text);

			if (m_presenter != null)
				m_presenter.Save();

		}

		private void btnNodePicturePatternWizard_Click(object sender, EventArgs e)
		{
			CreatePattern(WIZARD_BUTTON.NodePicture);
		}

		private void btnNodeVideoPatternWizard_Click(object sender, EventArgs e)
		{
			CreatePattern(WIZARD_BUTTON.NodeVideo);
		}

		private void btnSectionPicturePatternWizard_Click(object sender, EventArgs e)
		{
			CreatePattern(WIZARD_BUTTON.SectionPicture);
		}

		private void btnSectionVideoPatternWizard_Click(object sender, EventArgs e)
		{
			CreatePattern(WIZARD_BUTTON.SectionVideo);
		}

        private void btnLateralVideoPatternWizard_Click(object sender, EventArgs e)
        {
            CreatePattern(WIZARD_BUTTON.LateralVideo);
        }

        private void btnLateralPicturePatternWizard_Click(object sender, EventArgs e)
        {
            CreatePattern(WIZARD_BUTTON.LateralPicture);
        }

        /// <summary>
        /// Copies the edited model into both the active pattern and the selected preset, so
        /// renaming uses it at once and it survives switching presets. Does nothing without a
        /// selected preset; the buttons are enabled while the list has items, selected or not.
        /// </summary>
        private void CreatePattern(WIZARD_BUTTON objectType)
		{
			if (SelectedPreset == null)
				return;

			CustomPatternEditor.ObjectType editorType = CustomPatternEditor.ObjectType.UNKNOWN;
			PatternModel model = null;

			switch (objectType)
			{
				case WIZARD_BUTTON.SectionVideo:
					model = SelectedPreset.CustomSectionVideoPatternModel;
					editorType = CustomPatternEditor.ObjectType.SEC_LAT;
					break;

				case WIZARD_BUTTON.SectionPicture:
					model = SelectedPreset.CustomSectionPicturePatternModel;
					editorType = CustomPatternEditor.ObjectType.SEC_LAT;
					break;
                case WIZARD_BUTTON.LateralVideo:
                    model = SelectedPreset.CustomLateralVideoPatternModel;
                    editorType = CustomPatternEditor.ObjectType.SEC_LAT;
                    break;
                case WIZARD_BUTTON.LateralPicture:
                    model = SelectedPreset.CustomLateralPicturePatternModel;
                    editorType = CustomPatternEditor.ObjectType.SEC_LAT;
                    break;
                case WIZARD_BUTTON.NodePicture:
					model = SelectedPreset.CustomNodePicturePatternModel;
					editorType = CustomPatternEditor.ObjectType.NODE;
					break;

				case WIZARD_BUTTON.NodeVideo:
					model = SelectedPreset.CustomNodeVideoPatternModel;
					editorType = CustomPatternEditor.ObjectType.NODE;
					break;

			}

			// Section and lateral models share the SEC_LAT editor type, and node models use NODE.
			var customPatternEditor = new CustomPatternEditor(editorType);
			customPatternEditor.PatternModel = model;

			// Only OK copies the edited model back. After Cancel, the preset is still written back
			// and saved below.
			if (customPatternEditor.ShowDialog() == DialogResult.OK)
			{
				switch (objectType)
				{
					case WIZARD_BUTTON.SectionVideo:
						txtCustomSectionVideo.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						// The same model object goes into the active pattern and the preset, so
						// renaming uses it at once and it is kept when presets are switched.
						SelectedPattern.SectionVideoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomSectionVideoPatternModel = customPatternEditor.PatternModel;

						break;

					case WIZARD_BUTTON.SectionPicture:
						txtCustomSectionPicture.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						SelectedPattern.SectionPhotoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomSectionPicturePatternModel = customPatternEditor.PatternModel;
						break;

					case WIZARD_BUTTON.LateralVideo:
						txtCustomLateralVideo.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						SelectedPattern.LateralVideoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomLateralVideoPatternModel = customPatternEditor.PatternModel;

						break;

					case WIZARD_BUTTON.LateralPicture:
						txtCustomLateralPicture.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						SelectedPattern.LateralPhotoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomLateralPicturePatternModel = customPatternEditor.PatternModel;
						break;

					case WIZARD_BUTTON.NodePicture:
						txtCustomNodePicture.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						SelectedPattern.NodePhotoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomNodePicturePatternModel = customPatternEditor.PatternModel;
						break;

					case WIZARD_BUTTON.NodeVideo:
						txtCustomNodeVideo.Text = customPatternEditor.PatternModel.PatternDisplayFormat;
						SelectedPattern.NodeVideoPatternModel = customPatternEditor.PatternModel;
						SelectedPreset.CustomNodeVideoPatternModel = customPatternEditor.PatternModel;
						break;

				}

            }
			customPatternEditor.Dispose();

			// Looks up the preset by name. If no entry has that name, nothing is replaced, but the
			// save below still runs.
			var index = CustomPresets.FindIndex(p => p.Name == SelectedPreset.Name);

			if (index > -1)
			{
				CustomPresets[index] = SelectedPreset;
			}

			m_presenter.Save();


		}

		private void groupBoxProjectMediaFilesRenaming_Enter(object sender, EventArgs e)
		{
			ShowCustomSettings();
		}

		/// <summary>
		/// Needs both a selected pattern and a selected preset. The pattern receives the preset's
		/// model references, not copies, so later changes to a model object are seen through both.
		/// The text boxes show the raw Pattern string.
		/// </summary>
		private void LoadCustomPatternFields()
		{
			SelectedPattern.NodePhotoPatternModel = SelectedPreset.CustomNodePicturePatternModel;
			SelectedPattern.NodeVideoPatternModel = SelectedPreset.CustomNodeVideoPatternModel;
			SelectedPattern.SectionPhotoPatternModel = SelectedPreset.CustomSectionPicturePatternModel;
			SelectedPattern.SectionVideoPatternModel = SelectedPreset.CustomSectionVideoPatternModel;

            SelectedPattern.LateralVideoPatternModel = SelectedPreset.CustomLateralVideoPatternModel;
            SelectedPattern.LateralPhotoPatternModel = SelectedPreset.CustomLateralPicturePatternModel;

            txtCustomNodePicture.Text = SelectedPattern.NodePhotoPatternModel?.Pattern;
			txtCustomNodeVideo.Text = SelectedPattern.NodeVideoPatternModel?.Pattern;
			txtCustomSectionPicture.Text = SelectedPattern.SectionPhotoPatternModel?.Pattern;
			txtCustomSectionVideo.Text = SelectedPattern.SectionVideoPatternModel?.Pattern;

            txtCustomLateralVideo.Text = SelectedPattern.LateralVideoPatternModel?.Pattern;
            txtCustomLateralPicture.Text = SelectedPattern.LateralPhotoPatternModel?.Pattern;
        }

		/// <summary>
		/// Used when the last preset is deleted, because LoadCustomPresets returns early on an
		/// empty list and would leave the old items and texts in place.
		/// </summary>
		private void ResetCustomPatternFields()
		{
			txtCustomNodePicture.Text = "";
			txtCustomNodeVideo.Text = "";
			txtCustomSectionPicture.Text = "";
			txtCustomSectionVideo.Text = "";
			txtCustomLateralVideo.Text = "";
			txtCustomLateralPicture.Text = "";

			listBox1.Items.Clear();
		}
		/// <summary>
		/// Callers flag exactly one preset afterwards, which keeps at most one preset flagged as
		/// selected.
		/// </summary>
		private void RemoveSelectedFlags()
		{
			for (int i = 0; i < CustomPresets.Count; i++)
			{
				CustomPresets[i].IsSelected = false;
			}
		}

		private void btnAddPreset_Click(object sender, EventArgs e)
		{
			// An empty name is ignored, and the name box keeps its text.
			if (String.IsNullOrEmpty(txtNewPresetName.Text))
				return;

			CustomPresetModel preset = new CustomPresetModel();
			preset.Name = txtNewPresetName.Text;
			preset.IsSelected = true;


			if (CustomPresets == null)
			{
				CustomPresets = new List<CustomPresetModel>();
			}

			// The check uses CustomPresetModel equality. If it reports a match, nothing is added,
			// but the name box is still cleared below.
			if (!CustomPresets.Contains(preset))
			{
				CustomPresets.Add(preset);
				listBox1.Items.Add(preset);

				// Adding the preset and its list item together keeps the indexes aligned. For
				// example, with two presets the new one lands at index 2. Selecting it fires the
				// list handler, which clears every flag, flags CustomPresets[2] and loads the new
				// preset's models into the pattern.
				listBox1.SelectedIndex = CustomPresets.Count - 1;

			}

			txtNewPresetName.Text = "";

			SetCustomConfigEditorButtons();
		}

		/// <summary>
		/// Does nothing without a selection. Otherwise it removes the preset and flags the first
		/// remaining one. LoadCustomPresets then rebuilds the list and selects that preset, which
		/// copies its models. For example, deleting B from A, B, C leaves A, C with A selected.
		/// </summary>
		private void btnDeletePreset_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex < 0)
				return;

			var deletedPreset = SelectedPreset;
			CustomPresets.Remove(deletedPreset);
			RemoveSelectedFlags();
			if (CustomPresets.Count > 0)
			{
				CustomPresets[0].IsSelected = true;
			}
			else
			{
				ResetCustomPatternFields();
			}

			LoadCustomPresets();

			// Save(true) here, as in the list handler, while the wizard and pattern-change paths
			// call Save().
			m_presenter.Save(true);
		}

		/// <summary>
		/// Fires when SetupRenamingPatterns binds the list, so the custom group's visibility
		/// follows the item the binding selects before SelectedIndex is assigned.
		/// </summary>
		private void cbxRenamingPattern_DataSourceChanged(object sender, EventArgs e)
		{
			ShowCustomSettings();
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1, reached when the list is cleared or rebuilt, is ignored, so clearing never
			// saves or updates the facade.
			if (listBox1.SelectedIndex > -1)
			{
				RemoveSelectedFlags();

				CustomPresets[listBox1.SelectedIndex].IsSelected = true;
                LoadCustomPatternFields();
				m_presenter?.Save(true);

                MediaRenamingFacade.UpdatePattern(SelectedPattern);
            }
		}

        private void grpCustomSettings_Enter(object sender, EventArgs e)
        {
            
        }

        private void btnPdfWizard_Click(object sender, EventArgs e)
		{
			CreatePattern(WIZARD_BUTTON.PDF);
		}

		public void SaveSettings()
		{
			// The flag is stored before the service changes, whatever happens to the service
			// afterwards.
			TORLATIXCommon.Application.Configuration.SetSetting("MediaRenaming_AutoExecute", TORLATIX.Core.ConfigControl.MANUAL, cbxAutoExecute.Checked);

			if (cbxAutoExecute.Checked)
			{
				// Starting the service needs an open project. Unchecking the box stops the service
				// whether or not a project is open.
				if (WCProject.CurrentProject != null)
				{
					MediaRenamingFacade.StartLiveRenamingService();
				}
			}
			else
			{
				MediaRenamingFacade.StopLiveRenamingService();
			}
		}

		/// <summary>
		/// Only reads the stored flag back into the check box. The service is started or stopped
		/// only in SaveSettings.
		/// </summary>
		public void LoadSettings()
		{
			cbxAutoExecute.Checked = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("MediaRenaming_AutoExecute", false);
		}
	}
}
