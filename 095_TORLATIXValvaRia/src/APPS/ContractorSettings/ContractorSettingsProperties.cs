/*
 * Dialog that edits two default folders, a source and a target, kept as the ContractorSettings
 * entry of a BaseConfig. ShowDialog keeps the config and fills the text boxes from elements 0 and
 * 1 of that entry. The OK handler writes both texts back in the same order and saves, and it does
 * nothing when no config was passed. The folder buttons fill the boxes from a folder browser, and
 * choosing a target folder, like validating the target box, shows a notice about how the target
 * folder is used. Dispose detaches the three handlers once, guarded by m_isDisposed.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Properties;

namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
  public partial class ContractorSettingsProperties : BaseDialog
  {
    #region Private Const Fields

    /// <summary>
    /// Every Translation lookup in this class is keyed under this scope.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsProperties";

    #endregion

    #region Private Fields

    /// <summary>
    /// Set by the first Dispose call so that later calls return at once.
    /// </summary>
    private bool m_isDisposed;

    #endregion

    #region Constructors

    /// <summary>
    /// Only this constructor sets a translated Title; the titled overload leaves the title to the
    /// base class.
    /// </summary>
    public ContractorSettingsProperties()
    {
      InitializeComponent();
      InitializeResources();

      Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Properties");
    }

    public ContractorSettingsProperties(string title)
      : base(title)
    {
      InitializeComponent();
      InitializeResources();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Runs after InitializeComponent so the translated texts replace the designer's English label
    /// texts. Giving the OK button DialogResult.OK makes a click end the modal dialog with OK.
    /// </summary>
    private void InitializeResources()
    {
      SuspendLayout();

      TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Contractor Settings Editor Properties");
      TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Edit contractor settings editor properties.");
      TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("Properties");

      labelSourceFolder.Text = Translation.Txt(CLASS_NAME, "txtSourceFolder", "Default source folder:");
      labelTargetFolder.Text = Translation.Txt(CLASS_NAME, "txtTargetFolder", "Default target folder:");

      bottomPanel.OKButton.DialogResult = DialogResult.OK;
      bottomPanel.OKButton.Enabled = true;

      ResumeLayout(false);
    }

    #endregion

    #region Public Methods

    public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
    {
      m_showMode = showMode;
      m_presetMode = presetMode;
      m_config = config;
      // With no config, or with a null or empty ContractorSettings entry, the text boxes keep
      // their current text; m_config is kept for the OK handler.
      if (config != null)
      {
        object[] settingsArray = config.GetSetting("ContractorSettings");
        if (settingsArray != null && settingsArray.Length > 0)
        {
          // Element 0 is the source folder and element 1 the target, the same order in which the
          // OK handler writes them.
          textSourceFolder.Text = BaseConfig.Scalar<string>(settingsArray, 0);
          textTargetFolder.Text = BaseConfig.Scalar<string>(settingsArray, 1);
        }
      }

      return base.ShowDialog();
    }

    #endregion

    #region Bottom Panel Event Handlers

    protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
    {
    }

    protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
    {
    }

    protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
    {
      if (m_config != null)
      {
        // Stores both texts under the key read in ShowDialog and saves at once; nothing is written
        // when the dialog was opened without a config.
        m_config.SetSetting("ContractorSettings", ConfigControl.OnApply, textSourceFolder.Text, textTargetFolder.Text);
        m_config.Save();
      }
    }

    protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region Private Event Handlers

    /// <summary>
    /// Handles the Click event of the buttonSourceFolder control.
    /// Let the user select a folder
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void buttonSourceFolder_Click(object sender, EventArgs e)
    {
      folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "txtChooseDir1", "Choose the desired source directory");
      // The source browser starts at the application's data root, while the target browser below
      // starts at the drive root.
      folderBrowserDialog.SelectedPath = TORLATIXCommon.Application.Environment.DataRoot;

      // We won't allow the user to create a new folder
      folderBrowserDialog.ShowNewFolderButton = false;
      if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
      {
        textSourceFolder.Text = folderBrowserDialog.SelectedPath;
      }
    }

    private void buttonTargetFolder_Click(object sender, EventArgs e)
    {
      folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "txtChooseDir2", "Choose the desired target directory");
      folderBrowserDialog.SelectedPath = @"C:\";

      // We won't allow the user to create a new folder
      folderBrowserDialog.ShowNewFolderButton = false;
      if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
      {
        textTargetFolder.Text = folderBrowserDialog.SelectedPath;
        // Setting Text from code does not raise Validated, so the handler is called directly to
        // show the notice after a browse as well.
        this.textTargetFolder_Validated(this.buttonTargetFolder, new System.EventArgs());
      }
    }

    /// <summary>
    /// WinForms raises Validated each time the box passes validation on losing focus, whether or
    /// not its text changed, so the notice can appear without an edit.
    /// </summary>
    private void textTargetFolder_Validated(object sender, EventArgs e)
    {
      VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgTargetFolder", "The change of the target folder has no affect on existing settings packages. The target folder is used only for new packages as the default bakcup target!"), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Releases the resources used by the dialog.
    /// </summary>
    /// <param name="disposing">TRUE: Release all resources. FALSE: Only use native resources.</param>
    protected override void Dispose(bool disposing)
    {
      // Makes repeated Dispose calls harmless.
      if (m_isDisposed)
        return;  // already disposed

      m_isDisposed = true;

      if (disposing)
      {
        // Removing a newly built delegate works because delegates compare equal by target and
        // method.
        buttonSourceFolder.Click -= new System.EventHandler(this.buttonSourceFolder_Click);
        buttonTargetFolder.Click -= new System.EventHandler(this.buttonTargetFolder_Click);
        textTargetFolder.Validated -= new System.EventHandler(this.textTargetFolder_Validated);

        // Release the managed resources you added in this derived class here.
        if (components != null)
        {
          components.Dispose();
        }
      }

      // Call Dispose on your base class.
      base.Dispose(disposing);
    }

    #endregion Dispose
  }

}
