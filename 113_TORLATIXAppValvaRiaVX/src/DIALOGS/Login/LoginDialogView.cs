/*
 * Login dialog view: it shows the connections, contractors and credential fields held in a
 * LoginDialogModel and forwards each user action to a LoginDialogPresenter that it creates itself.
 * The presenter pushes data in through ShowData and reads results back through UserName, Password,
 * RememberMe, SetDialogResult and DisplayMessage. ShowData must run before the dialog is shown,
 * because the Shown handler reads the stored model. The radio buttons choose between fixed
 * Operator or Admin credentials and editable custom ones. The button that Enter triggers switches
 * to OK only when both text fields hold text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TORLATIX.ValvaRia;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    public partial class LoginDialogView : DialogBase, ILoginDialogView
    {
        /// <summary>
        /// Scope passed to Translation.Txt together with each key; the third argument is the
        /// English text used as the default.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.LoginDialogView";

        /// <summary>
        /// Assigned last in the constructor, so any handler raised before that sees null, which is
        /// why the combo box handlers check it.
        /// </summary>
        private readonly LoginDialogPresenter m_presenter;

        /// <summary>
        /// Set by ShowData and null until then.
        /// </summary>
        private LoginDialogModel m_model;
        private bool m_disposed = false;

        public LoginDialogView()
        {
            InitializeComponent();
            InitializeTranslations();
            InitializeControls();

            m_presenter = new LoginDialogPresenter(this);
        }

        private void InitializeControls()
        {
            // Clicking OK closes the dialog with OK; the presenter can replace that result through
            // SetDialogResult.
            cmdOk.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
        }

        private void InitializeTranslations()
        {
            Title = Translation.Txt(CLASS_NAME, "LoginDialogView_Title", "ValvaRia VX Login screen");
            lblSubtitle.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_Subtitle_Text", "Enter your username and password to logon:");
            connectionsToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_ConnectionToolStripMenuItem_Text", "Connections");
            addConnectionToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_AddConnectionToolStripMenuItem_Text", "Add connection");
            editSelectedConnectionMenuItem.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_EditSelectedConnectionMenuItem_Text", "Edit connection");
            deleteConnectionToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_DeleteConnectionMenuItem_Text", "Delete connection");
            lblUserName.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_UserName_Text", "Username:");
            lblPassword.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_Password_Text", "Password:");
            cbxRememberMe.Text = Translation.Txt(CLASS_NAME, "LoginDialogView_RememberMe_Text", "Remember me");
            rbAdmin.Text = Translation.Txt(CLASS_NAME, "rbAdmin", "Admin");
            rbOperator.Text = Translation.Txt(CLASS_NAME, "rbOperator", "Operator");
            rbCustom.Text = Translation.Txt(CLASS_NAME, "rbCustom", "Custom");
        }

        public string UserName
        {
            get
            {
                return tbxUserName.Text;
            }
            set
            {
                tbxUserName.Text = value;
            }
        }

        public string Password
        {
            get
            {
                return tbxPassword.Text;
            }
            set
            {
                tbxPassword.Text = value;
            }
        }

        public bool RememberMe
        {
            get
            {
                return cbxRememberMe.Checked;
            }
            set
            {
                cbxRememberMe.Checked = value;
            }
        }

        public Image AvatarImage
        {
            get
            {
                return avatarImage.Image;
            }
            set
            {
                avatarImage.Image = value;
            }
        }

        public void SetDialogResult(DialogResult result)
        {
            DialogResult = result;
        }

        public void DisplayMessage(string text, string caption, MessageBoxButtons buttons,
                                        MessageBoxIcon icon)
        {
            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Order matters: the radio button is chosen from the model's user name first.
        /// UpdateCredentialFields is then called explicitly, because checking a button that is
        /// already checked raises no CheckedChanged, and Operator starts checked.
        /// </summary>
        public void ShowData(LoginDialogModel model)
        {
            m_model = model;

            InitalizeSelectedUserType();
            UpdateCredentialFields();

            RememberMe = model.RememberMe;

            // With no connections, only "Add connection" stays visible in the Connections menu,
            // and OK stays disabled while no connection is selected.
            bool connectionsExists = m_model.AllConnections.Count > 0;
            toolStripSeparator.Visible = connectionsExists;
            availableConnectionsComboBox.Visible = connectionsExists;
            editSelectedConnectionMenuItem.Visible = connectionsExists;
            deleteConnectionToolStripMenuItem.Visible = connectionsExists;
            cmdOk.Enabled = m_model.SelectedConnection != null;

            contractorsToolStripMenuItem.Visible = m_model.AllContractors.Count > 0;

            // Read before binding, because assigning DataSource can raise SelectedIndexChanged and
            // report a different item to the presenter; the saved choice is put back into
            // SelectedItem afterwards.
            var connection = m_model.SelectedConnection;
            // The hosted ComboBox gets the form's BindingContext so that binding to the list fills
            // its items.
            availableConnectionsComboBox.ComboBox.BindingContext = BindingContext;
            availableConnectionsComboBox.ComboBox.DataSource = m_model.AllConnections;
            availableConnectionsComboBox.ComboBox.DisplayMember = "ConnectionName";
            // Items are LoginConnectionModel objects, and the list shows their ConnectionName.
            availableConnectionsComboBox.ComboBox.ValueMember = "ConnectionString";
            availableConnectionsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            availableConnectionsComboBox.SelectedItem = connection;

            availableContractors.ComboBox.BindingContext = BindingContext;
            availableContractors.ComboBox.DataSource = m_model.AllContractors;
            availableContractors.DropDownStyle = ComboBoxStyle.DropDownList;
            availableContractors.SelectedItem = m_model.SelectedContractor;
        }

        private void addConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_presenter.CreateConnection();
        }

        private void editSelectedConnectionMenuItem_Click(object sender, EventArgs e)
        {
            m_presenter.EditCurrentConnection();
        }

        private void availableConnectionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "as" cast yields null when nothing is selected, and in that case OK is disabled
            // below.
            LoginConnectionModel selectedConnection = availableConnectionsComboBox.SelectedItem as LoginConnectionModel;

            if (m_presenter != null)
            {
                m_presenter.ConnectionHasChange(selectedConnection);
                cmdOk.Enabled = selectedConnection != null;
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            m_presenter.LoginHandler();
        }

        private void deleteConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_presenter.DeleteConnection(availableConnectionsComboBox.SelectedItem as LoginConnectionModel);
        }

        private void availableContractors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Contractor items are cast to string, so AllContractors must hold strings; a null
            // selection passes null.
            m_presenter?.ContractorHasChange((string)availableContractors.SelectedItem);
        }

        private void LoginDialogView_Shown(object sender, EventArgs e)
        {
            // Opens the create-connection flow at once when there is no connection to log on with.
            if (m_model.AllConnections.Count == 0)
            {
                m_presenter.CreateConnection();
            }
        }

        private void tbxUserName_TextChanged(object sender, EventArgs e)
        {
            UpdateAcceptButtonForDialog();
        }

        private void tbxPassword_TextChanged(object sender, EventArgs e)
        {
            UpdateAcceptButtonForDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Repeated calls return here, so the handlers are detached and the components disposed
            // only once.
            if (m_disposed)
            {
                return;
            }

            m_disposed = true;

            if (disposing)
            {
                cmdOk.Click -= cmdOk_Click;
                addConnectionToolStripMenuItem.Click -= addConnectionToolStripMenuItem_Click;
                availableConnectionsComboBox.SelectedIndexChanged -= availableConnectionsComboBox_SelectedIndexChanged;
                editSelectedConnectionMenuItem.Click -= editSelectedConnectionMenuItem_Click;
                deleteConnectionToolStripMenuItem.Click -= deleteConnectionToolStripMenuItem_Click;
                availableContractors.SelectedIndexChanged -= availableContractors_SelectedIndexChanged;
                Shown -= LoginDialogView_Shown;
                components?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared by all three radio buttons and raised both for the button losing its check and
        /// for the one gaining it.
        /// </summary>
        private void LoginType_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCredentialFields();
        }

        private void UpdateCredentialFields()
        {
            // Custom enables editing and refills the saved credentials only when the model
            // remembers them. Otherwise the boxes keep whatever text they already held, such as
            // the preset "Operator".
            if(rbCustom.Checked)
            {
                tbxPassword.Enabled = true;
                tbxUserName.Enabled = true;
                
                if (m_model?.RememberMe == true)
                {
                    tbxUserName.Text = m_model.UserName;
                    tbxPassword.Text = m_model.Password;
                }
            }
            else
            {
                tbxPassword.Enabled = false;
                tbxUserName.Enabled = false;

                // Fixed accounts use the lower-cased user name as the password, so Admin gives
                // "admin". Setting Text raises TextChanged, which refreshes the accept button.
                tbxUserName.Text = rbOperator.Checked ? "Operator" : "Admin";
                tbxPassword.Text = tbxUserName.Text.ToLower(); // make it not visible but as default behavior.
            }
        }

        private void InitalizeSelectedUserType()
        {
            if(m_model == null)
            {
                return;
            }

            RadioButton radioButtonChecked = null;
            // Exact, case-sensitive match: "Admin" and "Operator" pick their own buttons, and
            // anything else, including "admin" or null, picks Custom. Checking one button unchecks
            // the others in panel2 and raises CheckedChanged.
            switch (m_model.UserName)
            {
                case("Admin"):
                    {
                        radioButtonChecked = rbAdmin;
                    }
                    break;
                case ("Operator"):
                    {
                        radioButtonChecked = rbOperator;
                    }
                    break;
                default:
                    {
                        radioButtonChecked = rbCustom;
                    }
                    break;
            }

            radioButtonChecked.Checked = true;
        }

        private void UpdateAcceptButtonForDialog()
        {
            // Enter triggers OK only when both fields contain non-whitespace text. For example,
            // user "Admin" with password " " leaves Cancel as the accept button, which is also the
            // designer's starting value.
            AcceptButton = string.IsNullOrWhiteSpace(tbxPassword?.Text) || string.IsNullOrWhiteSpace(tbxUserName?.Text) ? cmdCancel : cmdOk;
        }
    }
}
