/*
 * Runs a three-step Windows Forms wizard that turns an Address.mdb file into a target meta
 * database. FillStepsTable registers the source, target-login and summary steps by name. ShowPanel
 * switches on m_currentPanel to show the matching panel and set the Next and Finish buttons. The
 * path typed or picked in textAddressMDB and the connection from loginTarget are read together
 * twice: in SetSummary for display, and in btnNext_Click, which passes them to
 * ConvertAddress.Convert once the summary step has loaded.
 */
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.Database;


namespace TORLATIX.App.ValvaRia.Converter {
	/// <summary>
	/// Wizard for converting Address.mdb to VX Meta
	/// </summary>
	public class ConvertAddressWizard: WizardUI
	{
		#region Constants and variables
		/// <summary>
		/// Scope key passed to every Translation call here, so each UI string is looked up under
		/// this class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Converter.ConvertAddressWizard";
		private Panel panelSource;
		private Button buttonAddressMDB;
		private TextBox textAddressMDB;
		private Label labelAddressMDB;
		private LoginProperties loginTarget;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor / Destructor
		/// <summary>
		/// As requested by the Visual Studio's designer.
		/// </summary>
		public ConvertAddressWizard()
		{
			InitializeComponent();
			// Layout stays suspended while titles and the label text are set, then resumes with
			// false so no layout pass is forced immediately.
			SuspendLayout();

			m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitleNew", "Adress.mdb Converter Tool {0}", TORLATIXCommon.Application.Version);
			m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "Adress.mdb Converter Tool");
			m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "Convert old V8 address database to the new VX meta database.");

			Init();

			labelAddressMDB.Text = Translation.Txt(CLASS_NAME, "txtAddressMDB", "Address.mdb:");
			ResumeLayout(false);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Show dialog with wizard base panes.
		/// </summary>
		/// <returns></returns>
		public new DialogResult ShowDialog()
		{
			// Declared with new rather than override, so these button settings apply only when
			// ShowDialog is called through this type.
			SetPropertiesBtnNext(true, true, false);
			SetPropertiesBtnFinish(true, false);

			return base.ShowDialog();
		}
		#endregion

		#region Protected methods
		protected override void FillStepsTable() 
		{
			base.FillStepsTable();

			// The panel names given here must match the case labels in ShowPanel, or the step
			// falls through to base.ShowPanel.
			AddPanel(0, 1, Translation.Txt(CLASS_NAME, "panelSource", "Address Source"), "panelSource", true);
			AddPanel(1, 1, Translation.Txt(CLASS_NAME, "loginTarget", "Target Meta"), "loginTarget", true);
			AddPanel(2, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary", false);
		}

		/// <summary>
		/// Metode sets default titles
		/// </summary>
		protected override void SetDefaultTitles()
		{
			base.SetDefaultTitles();
		}

		/// <summary>
		/// Metode hides all panels
		/// </summary>
		protected override void HideAllPanels()
		{
			base.HideAllPanels();

			panelSource.Visible = false;
			// Disabling as well as hiding keeps the panel's controls from taking input while
			// another step is shown.
			panelSource.Enabled = false;
			
			loginTarget.Visible = false;
			loginTarget.Enabled = false;
		}

		/// <summary>
		/// Metode shows panel
		/// </summary>
		protected override void ShowPanel()
		{
			switch (m_currentPanel)
			{
				case "panelSource":
					panelSource.Visible = true;
					panelSource.Enabled = true;

					// Differs from the other steps only in the second argument, which
					// buttonAddressMDB_Click later sets to true once a file is picked.
					SetPropertiesBtnNext(true, false, false);
					SetPropertiesBtnFinish(true, false);
					break;

				case "loginTarget":
					loginTarget.Visible = true;
					loginTarget.Enabled = true;

					loginTarget.BeforePreset(Text, 39);
					// The default target is the local SQLEXPRESS instance's WCMETA database with
					// server authentication, and this preset is rebuilt each time the step is
					// shown.
					ConnectionInfo connectionInfo = new ConnectionInfo();
					connectionInfo.DatabaseType = DatabaseType.SqlServer;
					connectionInfo.ServerOrPath = ".";
					connectionInfo.Service = "SQLEXPRESS";
					connectionInfo.DatabaseName = "WCMETA";
					connectionInfo.Authentication = AuthenticationType.Server;
					loginTarget.Preset(connectionInfo);

					loginTarget.AfterPreset(PresetMode.LastConnection, TORLATIXCommon.Application.Configuration);

					SetPropertiesBtnNext(true, true, false);
					SetPropertiesBtnFinish(true, false);
					break;

				case "panSummary":
					base.ShowPanel();
					// Runs on every visit to the summary, so SetSummary clears its rows first to
					// avoid duplicate entries.
					SetSummary();
					SetPropertiesBtnNext(true, true, false);
					SetPropertiesBtnFinish(true, false);
					break;

				default:
					base.ShowPanel();
					break;
			}
		}

		/// <summary>
		/// Toggle between normal and expert user mode.
		/// </summary>
		/// <param name="advanced"></param>
		private void ToggleExpertMode(bool advanced)
		{
			// Not used now. But Let it stay for later use if needed.
			return;
		}
		#endregion

		#region Private methods
		private void SetSummary()
		{
			m_summary.Rows.Clear();

			AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "Source database"), textAddressMDB.Text);
			// Shows the target as the text produced by ConnectionInfo.ToString.
			AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "Target database"), loginTarget.ConnectionInfo.ToString());
		}

		/// <summary>
		/// Method loads default values ​​into a wizard.
		/// </summary>
		/// <param name="panelMask"></param>
		private void GetDefaults(int panelMask)
		{
			return;
		}

		/// <summary>
		/// Method stores values from a wizard.
		/// </summary>
		private void SaveOptions()
		{
			return;
		}
		#endregion

		#region Event handling
		protected override void btnNext_Click(object sender, System.EventArgs e)
		{
			// Until the summary step has loaded, Next only navigates; after that, the same button
			// starts the conversion.
			if (m_panSummaryOnLoaded == false)
			{
				base.btnNext_Click(sender, e);
				return;
			}

			SetAllButtonEnable();
			SetAllPanelLoadPermissionToFalse();

			SaveOptions();
			this.SetProgressBarValues(null);

			// Execute analysing with wizard settings
			ConvertAddress wizardImpl = new ConvertAddress();
			// The call blocks until conversion ends and uses the text box contents as they stand,
			// whether typed by hand or filled from the file dialog.
			bool process = wizardImpl.Convert(this.textAddressMDB.Text, this.loginTarget.ConnectionInfo);

			if (process == true)
			{
				// The progress bar is moved to its maximum only on success.
				ProgressMaximum();
				m_finishText = Translation.Txt(CLASS_NAME, "txtFinishSuccess", "Address.mdb successfully converted!");
				// LinkFilePath and m_projectLogFile are cleared in both outcomes.
				LinkFilePath = null;
				m_projectLogFile = null;
				SetSuccessfulMessage();
			}
			else
			{
				m_finishText = Translation.Txt(CLASS_NAME, "txtFinishErrors", "Process has been finished with erros.");
				LinkFilePath = null;
				m_projectLogFile = null;
				SetErrorsMessage();
			}
		}

		// Finish
		protected override void btnFinish_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown modally closes it and returns OK from
			// ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonAddressMDB_Click(object sender, System.EventArgs e)
		{
			openFileDialog.Title = Text + " - " + Translation.Txt(CLASS_NAME, "txtTitleOpenAdressMDB", "Open Adress.mdb");
			openFileDialog.InitialDirectory = "C:\\";
			// Assumes the extension constant starts with a dot, for example ".mdb" gives "mdb"
			// here and "*.mdb" in the filter below.
			openFileDialog.DefaultExt = ConstCommon.FILE_EXTENSION_MDB.Substring(1);
			openFileDialog.Filter =
				Translation.Alt(CLASS_NAME, "AltMDBFileFilter", "Adress files (*.mdb)|{0}|All files (*.*)|{1}",
					new object[] {
						"*" + ConstCommon.FILE_EXTENSION_MDB,
						"*.*"
					});
			openFileDialog.FilterIndex = 1;
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.Multiselect = false;
			// Cleared so an earlier selection does not prefill the dialog.
			openFileDialog.FileName = "";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Only a confirmed selection replaces the path; cancelling leaves the text box and
				// button state unchanged.
				textAddressMDB.Text = openFileDialog.FileName;
				SetPropertiesBtnNext(true, true, false);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelSource = new Panel();
			this.buttonAddressMDB = new Button();
			this.textAddressMDB = new TextBox();
			this.labelAddressMDB = new Label();
			this.loginTarget = new LoginProperties();
			this.openFileDialog = new OpenFileDialog();
			this.panelSource.SuspendLayout();
			this.SuspendLayout();

			// 
			// panelSource
			// 
			this.panelSource.Controls.Add(this.buttonAddressMDB);
			this.panelSource.Controls.Add(this.textAddressMDB);
			this.panelSource.Controls.Add(this.labelAddressMDB);
			this.panelSource.Location = new System.Drawing.Point(0, 0);
			this.panelSource.Name = "panelSource";
			this.panelSource.Size = new System.Drawing.Size(784, 472);
			this.panelSource.TabIndex = 4;
			// 
			// buttonAddressMDB
			// 
			this.buttonAddressMDB.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder32x32;
			this.buttonAddressMDB.Location = new System.Drawing.Point(728, 32);
			this.buttonAddressMDB.Name = "buttonAddressMDB";
			this.buttonAddressMDB.Size = new System.Drawing.Size(40, 40);
			this.buttonAddressMDB.TabIndex = 2;
			this.buttonAddressMDB.UseVisualStyleBackColor = true;
			this.buttonAddressMDB.Click += new System.EventHandler(this.buttonAddressMDB_Click);
			// 
			// textAddressMDB
			// 
			this.textAddressMDB.Location = new System.Drawing.Point(112, 40);
			this.textAddressMDB.Name = "textAddressMDB";
			this.textAddressMDB.Size = new System.Drawing.Size(608, 20);
			this.textAddressMDB.TabIndex = 1;
			// 
			// labelAddressMDB
			// 
			this.labelAddressMDB.AutoSize = true;
			this.labelAddressMDB.Location = new System.Drawing.Point(16, 40);
			this.labelAddressMDB.Name = "labelAddressMDB";
			this.labelAddressMDB.Size = new System.Drawing.Size(71, 13);
			this.labelAddressMDB.TabIndex = 0;
			this.labelAddressMDB.Text = "Address.mdb:";
			// 
			// loginTarget
			// 
			this.loginTarget.AdvancedList_SelectedIndexChanged = null;
			this.loginTarget.Location = new System.Drawing.Point(0, 0);
			this.loginTarget.Margin = new System.Windows.Forms.Padding(0);
			this.loginTarget.Name = "loginTarget";
			this.loginTarget.OnDatabaseTypeChanged = null;
			this.loginTarget.OnServerOrPathChanged = null;
			this.loginTarget.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.loginTarget.ProjectsPath = "C:\\";
			this.loginTarget.ServerOrPath = "";
			this.loginTarget.ServerTypeMask = 15;
			this.loginTarget.Size = new System.Drawing.Size(784, 472);
			this.loginTarget.TabIndex = 5;
			// 
			// ConvertAddressWizard
			// 
			this.panContent.Controls.Add(this.panelSource);
			this.panContent.Controls.Add(this.loginTarget);
			this.panContent.Controls.SetChildIndex(this.loginTarget, 0);
			this.panContent.Controls.SetChildIndex(this.panelSource, 0);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 686);
			this.Name = "ConvertAddressWizard";
			this.Text = "ConvertAddressWizard";
			this.panelSource.ResumeLayout(false);
			this.panelSource.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
