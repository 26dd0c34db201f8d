/*
 * Shows the active auto-naming format in a label and lets the user change it or regenerate every
 * asset key in the project. The settings are held in Model, which PrepareModel builds on first use
 * from either global defaults or the current project, depending on LoadDefaultAutonamingValues;
 * Load, GetAutonamingFormat and SetAutonamingFormat each create it if it is still null. Change
 * opens AutoNamingDialog on a clone of Model, adopts the edited copy on OK and raises
 * AutoNamingSettingsChanged. Regenerate asks for confirmation, then runs regeneration on a worker
 * task behind a modal progress box and lists any truncated keys.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.Core
{
    public partial class AutoNamingControl : UserControl
    {
        /// <summary>
        /// Scope key passed to Translation.Txt and Translation.Msg, so every text of this control
        /// is looked up under the same name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.AutoNaming.AutoNamingControl";

        /// <summary>
        /// Raised only after the user confirms the change dialog with OK; SetAutonamingFormat
        /// changes the format without raising it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event EventHandler AutoNamingSettingsChanged;

        /// <summary>
        /// Translated once in the constructor and reused as the title of each change dialog.
        /// </summary>
        private string autoNamingDialogCaption;

        /// <summary>
        /// Guards Dispose so that a second call returns at once.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// Chooses the source PrepareModel reads: true for the global defaults, false for the
        /// current project's stored settings. It only has an effect if it is set before Model is
        /// first built.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        public bool LoadDefaultAutonamingValues { get; set; }

        [System.ComponentModel.Browsable(false)]
        public AutoNamingFormatsModel Model { get; private set; }

        /// <summary>
        /// Setting the flag first matches the DefaultValue(true) attribute; a hosting form can
        /// still switch it to false before Load.
        /// </summary>
        public AutoNamingControl()
        {
            LoadDefaultAutonamingValues = true;

            InitializeComponent();
            // Overwrites the designer's fixed texts, so it has to run after InitializeComponent
            // has created the controls.
            InitializeTranslations();
        }

        /// <summary>
        /// Any one of three checks is enough: the license usage mode, the name of the hosting
        /// process, or the DesignMode flag.
        /// </summary>
        private bool IsWinFormsDesigner()
        {
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return (true);
            else if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv")
                return (true);
            else if (DesignMode)
                return (true);
            return (false);
        }

        private void InitializeTranslations()
        {
            autoNamingDialogCaption = Translation.Txt(CLASS_NAME, "autoNamingDialogCaption", "Project Auto Naming Settings");

            lblAutoNaming.Text = Translation.Txt(CLASS_NAME, "lblAutoNaming", "Auto Naming:");
            btnChangeAutoNaming.Text = Translation.Txt(CLASS_NAME, "btnChangeAutoNaming", "Change");
            btnRegenerateKeys.Text = Translation.Txt(CLASS_NAME, "btnRegenerateKeys", "Regenerate");
        }

        /// <summary>
        /// Both branches copy the same five custom formats plus the format number, so only the
        /// source differs; the enum format is stored as an int.
        /// </summary>
        private void PrepareModel(bool useDefaultValues)
        {
            if (useDefaultValues)
            {
                // get default enviroment
                AutoNamingBase autoNaming = AutoNaming.DefaultInstance;

                Model = new AutoNamingFormatsModel
                {
                    AutoNamingFormat = (Int32)autoNaming.GetAutonamingFormat(),
                    SectionCustomKey = autoNaming.GetSectionCustomFormat(),
                    SectionCustomAssetNumber = autoNaming.GetSectionAssetNumberCustomFormat(),
                    LateralCustomKey = autoNaming.GetLateralCustomFormat(),
                    LateralCustomAssetNumber = autoNaming.GetLateralAssetNumberCustomFormat(),
                    NodeCustomKey = autoNaming.GetNodeCustomFormat()
                };
            }
            else
            {
                // get custom project configuration

                TORLATIX.ValvaRia.WCProject prj = TORLATIX.ValvaRia.WCProject.CurrentProject;

                Model = new AutoNamingFormatsModel
                {
                    AutoNamingFormat = (Int32)prj.AutonamingAutoNameFormat,
                    SectionCustomKey = prj.AutonamingCustomSectionFormat,
                    SectionCustomAssetNumber = prj.AutonamingCustomSectionAssetNumberFormat,
                    LateralCustomKey = prj.AutonamingCustomLateralFormat,
                    LateralCustomAssetNumber = prj.AutonamingCustomLateralAssetNumberFormat,
                    NodeCustomKey = prj.AutonamingCustomNodeFormat
                };
            }
        }

        /// <summary>
        /// Builds Model on demand, so this works even before Load has run.
        /// </summary>
        public int GetAutonamingFormat()
        {
            if (Model == null)
                PrepareModel(LoadDefaultAutonamingValues);

            return Model.AutoNamingFormat;
        }

        /// <summary>
        /// Goes through GetAutonamingFormat so that Model exists; the label and width are refreshed
        /// only when the value really changes.
        /// </summary>
        public void SetAutonamingFormat(AutoNaming.AutoNameFormat format)
        {
            if (GetAutonamingFormat() != (int)format)
            {
                Model.AutoNamingFormat = (int)format;

                UpdateAutoNamingFormatName();
            }
        }
        
        public void DisableRegenerateKeys()
        {
            btnRegenerateKeys.Enabled = false;
        }

        public void DisableChoice()
        {
            btnChangeAutoNaming.Enabled = false;
        }

        public void EnableChoice()
        {
            btnChangeAutoNaming.Enabled = true;
        }

        /// <summary>
        /// The minimum width makes room for both buttons plus a 50 pixel margin. With the designer
        /// values that is 317 + 75 + 118 + 50 = 560 pixels, while the height stays as it is.
        /// </summary>
        private void UpdateAutoNamingFormatName()
        {
            // change label text
            lblSelectedAutoNaming.Text = AutoNaming.GetAutoNameFormatText((AutoNaming.AutoNameFormat)Model.AutoNamingFormat);

            int minimum_width = btnChangeAutoNaming.Left + btnChangeAutoNaming.Width + btnRegenerateKeys.Width + 50;
            MinimumSize = new Size(minimum_width, Height);
        }

        /// <summary>
        /// The dialog edits a clone, so Cancel leaves Model untouched. On OK the dialog's object
        /// replaces Model, and only then do the label refresh and the event follow.
        /// </summary>
        private void btnChangeAutoNaming_Click(object sender, EventArgs e)
        {
            using (AutoNamingDialog dialog = new AutoNamingDialog())
            {
                dialog.Model = Model.Clone();
                dialog.Text = autoNamingDialogCaption;

                // show options
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // set configuration
                    Model = dialog.Model;

                    // change label text
                    UpdateAutoNamingFormatName();

                    // notify about changes
                    if (AutoNamingSettingsChanged != null)
                        AutoNamingSettingsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// At design time it returns before anything reads project or default settings; otherwise a
        /// Model built earlier by a caller is kept.
        /// </summary>
        private void AutoNamingControl_Load(object sender, EventArgs e)
        {
            if (IsWinFormsDesigner())
                return;

            if (Model == null)
                PrepareModel(LoadDefaultAutonamingValues);

            UpdateAutoNamingFormatName();
        }

        /// <summary>
        /// Detaches the handlers it wired up and disposes the designer container before the base
        /// class cleans up the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
                return;

            m_disposed = true;
            if (disposing)
            {
                btnChangeAutoNaming.Click -= btnChangeAutoNaming_Click;
                Load -= AutoNamingControl_Load;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The confirmation defaults to No (Button2). The parent stays disabled and the wait cursor
        /// stays shown until PerformRegeneration returns, which happens only after the progress box
        /// has closed.
        /// </summary>
        private void btnRegenerateKeys_Click(object sender, EventArgs e)
        {
            if (VXMessageBox.Show(Translation.Msg(
                CLASS_NAME, nameof(btnRegenerateKeys_Click),
                "You are about to regenerate naming for all assets in your project.\r\n"
                + "This might take a while.\r\n\r\n"
                + "Are you sure you want to continue?"
                ), "ValvaRia VX v" + Application.ProductVersion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Parent.Enabled = false;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                PerformRegeneration();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Parent.Enabled = true;
            }
        }

        /// <summary>
        /// The continuation is posted to the UI synchronization context and therefore runs inside
        /// the modal loop started by ShowDialog. Closing the box there ends ShowDialog, even if the
        /// task finished before the box appeared.
        /// </summary>
        private void PerformRegeneration()
        {
            using frmProgressBox progressBox = new frmProgressBox
            {
                Owner = ParentForm,
                ShowTime = false,
                ShowCancelButton = false,
                ShowInTaskbar = false,
                Width = 500,
                Height = 200,
                MaximizeBox = false,
                Caption = Translation.Txt(CLASS_NAME, "ProgressBoxCaption", "Autonaming Keys"),
                Message = Translation.Txt(CLASS_NAME, "ProgressBoxMessage", "Regeneration in progress"),
                Progesss = 0,
                Speed = 25,
                StartPosition = ParentForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent
            };

            progressBox.EnableMarquee();
            Task<System.Collections.Generic.List<TruncatedKeyData>> task = Task.Run(ExecuteRegeneration);
            _ = task.ContinueWith(
                ancestor => HandleRegenerationFinished(ancestor, progressBox),
                TaskScheduler.FromCurrentSynchronizationContext());

            _ = progressBox.ShowDialog();
        }

        /// <summary>
        /// A failed task is reported through the progress box. An empty list means success, and a
        /// non-empty list is shown in a dialog owned by the parent form. The box is closed on every
        /// path.
        /// </summary>
        private void HandleRegenerationFinished(Task<System.Collections.Generic.List<TruncatedKeyData>> task, frmProgressBox progressBox)
        {
            if (task.IsFaulted)
            {
                progressBox.HandleOperationFailed(task.Exception, nameof(ExecuteRegeneration));
                progressBox.Close();
                return;
            }

            // if there are any errors, present the problem to user.
            System.Collections.Generic.List<TruncatedKeyData> truncatedKeys = task.Result;
            if (truncatedKeys.Count == 0)
                progressBox.HandleOperationSuccessful();
            else
            {
                using AutoNamingDuplicatedKeysDialog dialog = new AutoNamingDuplicatedKeysDialog(truncatedKeys);
                dialog.ShowDialog(ParentForm);
            }

            progressBox.Close();
        }

        /// <summary>
        /// Runs on a thread-pool thread inside a database context from the current project.
        /// Truncation of long paths is switched on only when the database type is MSSQLServer2012,
        /// and the truncated keys gathered by the run are returned.
        /// </summary>
        private System.Collections.Generic.List<TruncatedKeyData> ExecuteRegeneration()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                RegenerateAutonamingContext regenContext = new RegenerateAutonamingContext
                {
                    DbContext = context,
                    AutonamingFormat = TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingAutoNameFormat,
                    ShouldTruncateLongPaths = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.GetDatabaseType() == TORLATIX.Data.DatabaseType.MSSQLServer2012
                };
                RegenerateAutonamingKeys.Run(regenContext);

                return regenContext.TruncatedKeysData;
            });
        }
    }
}
