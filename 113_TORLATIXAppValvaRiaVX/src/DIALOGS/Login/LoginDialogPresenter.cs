/*
 * Drives the login dialog through an ILoginDialogView. The constructor fills a LoginDialogModel
 * from the stored configuration and the backup folder, then hands it to the view. User actions
 * call the public handlers, which either change the selected connection or contractor, or rebuild
 * the connection list and show the model again. A login attempt reads the user name and password
 * from the view, not from the model. Only a successful attempt writes them back to configuration,
 * together with the chosen connection and contractor.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    public class LoginDialogPresenter
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.Login.LoginDialogPresenter";
        private readonly ILoginDialogView m_view;
        private readonly LoginDialogModel m_model;

        public LoginDialogPresenter(ILoginDialogView view)
        {
            m_view = view;
            m_model = new LoginDialogModel();
            // Both loaders must run before ShowData so the view receives connections, credentials
            // and contractors at once.
            InitializeSettings();
            SetUpContractorSettings();
            m_view.ShowData(m_model);
        }

        public void LoginHandler()
        {
            // Without a connection no login is attempted, and DialogResult.None keeps the dialog
            // open.
            if (m_model.SelectedConnection == null)
            {
                m_view.SetDialogResult(DialogResult.None);
                return;
            }
            // A user who is already signed in is logged out before the new login is tried.
            if (TORLATIXCommon.Application.CurrentUser != null)
            {
                Super.TheMainForm.Logout();
            }
            var connectionInfo = TORLATIX.ValvaRia.ValvaRiaLib.GetLoginConnectionInfo(m_model.SelectedConnection.ConnectionName, (BaseConfig)null);
            if (Super.TheMainForm.Login_WCSYS(m_model.SelectedConnection.ConnectionName, new DataConnector(connectionInfo), m_view.UserName, m_view.Password))
            {
                m_view.SetDialogResult(DialogResult.OK);
                // Settings are saved only after a successful login, so a failed attempt leaves the
                // remembered user, password and connection unchanged.
                SaveSettings();
                return;
            }
            var message = Translation.Msg(CLASS_NAME, "ExecuteLogin_Failed", "Login failed. Username/password combination for this connection is invalid or account has been disabled.");
            var caption = Translation.Msg(CLASS_NAME, "ExecuteLogin_Failed_Caption", "Login failed. ");
            m_view.DisplayMessage(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // On failure the dialog stays open so the user can retry.
            m_view.SetDialogResult(DialogResult.None);
        }

        public void ConnectionHasChange(LoginConnectionModel connection)
        {
            m_model.SelectedConnection = connection;
        }

        public void CreateConnection()
        {
            var connectionName = Super.NewDBConnection(true);
            if (!string.IsNullOrEmpty(connectionName))
            {
                SetupConnections();
                // SetupConnections may have reselected the last used connection; this replaces it
                // with the new one, or with null if no connection key has that name.
                m_model.SelectedConnection = m_model.AllConnections.FirstOrDefault(f => f.ConnectionName == connectionName);
                m_view.ShowData(m_model);
            }
        }

        public void EditCurrentConnection()
        {
            if (m_model.SelectedConnection == null)
            {
                return;
            }
            Super.EditDBConnection(m_model.SelectedConnection.ConnectionName);
        }

        public void DeleteConnection(LoginConnectionModel loginConnectionModel)
        {
            if (m_model.SelectedConnection == null)
            {
                return;
            }
            TORLATIXCommon.Application.Configuration.DeleteAllKeys("[Connection]", m_model.SelectedConnection.ConnectionName);
            TORLATIXCommon.Application.Configuration.Save();
            // Clearing the selection first lets SetupConnections pick the last used connection
            // again if it still exists; otherwise the selection stays null.
            m_model.SelectedConnection = null;
            SetupConnections();
            m_view.ShowData(m_model);
        }

        public void ContractorHasChange(string contractor)
        {
            m_model.SelectedContractor = contractor;
        }

        public void UpdateAvatarImage(string text)
        {}

        private void InitializeSettings()
        {
            m_model.UserName = TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastUser", "Operator");
            // A stored name such as "Operator (x)" is cut at the first " (" and trimmed, giving
            // "Operator".
            if (m_model.UserName.Contains(" ("))
            {
                m_model.UserName = m_model.UserName.Substring(0, m_model.UserName.IndexOf(" (")).Trim();
            }
            m_model.Password = TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastPassword", "");
            // Remember me shows as checked only when AutoLogin and SavePassword are both stored as
            // true; SaveSettings writes both from the same checkbox.
            m_model.RememberMe = (TORLATIXCommon.Application.Configuration.GetFirstLoginBool("AutoLogin", false)) && (TORLATIXCommon.Application.Configuration.GetFirstLoginBool("SavePassword", false));
            SetupConnections();
        }

        private void SetupConnections()
        {
            var lastConnectionValue = TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastDirectory", "");
            var connections = TORLATIXCommon.Application.Configuration.GetAllConnectionKeys(true).Select(f => new LoginConnectionModel() { ConnectionName = f.Key, ConnectionString = (string)f.Value }).ToList();
            m_model.AllConnections = new BindingList<LoginConnectionModel>(connections);
            // The last used connection is matched ignoring case and surrounding spaces, and the
            // first match wins. With no match, SelectedConnection keeps its previous value.
            foreach (var item in m_model.AllConnections.Where(item => item.ConnectionName.Trim().ToUpperInvariant() == lastConnectionValue.Trim().ToUpperInvariant()))
            {
                m_model.SelectedConnection = item;
                return;
            }
        }

        private void SetUpContractorSettings()
        {
            // Without the backup folder, AllContractors stays null and SelectedContractor is left
            // unset.
            if (!Directory.Exists(TORLATIXCommon.Application.Environment.BackupPath))
            {
                return;
            }
            m_model.AllContractors = Directory.GetFiles(TORLATIXCommon.Application.Environment.BackupPath, "*.xml", SearchOption.TopDirectoryOnly).Select(Path.GetFileNameWithoutExtension).ToList();
            // The blank entry is put first only when at least one .xml file exists, so the user
            // can choose no contractor.
            if ((m_model.AllContractors).Count > 0)
            {
                m_model.AllContractors.Insert(0, string.Empty);
            }
            // The stored value comes back as an object array; an empty array yields an empty
            // string.
            m_model.SelectedContractor = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[ContractorSettings]", "CurrentContractor", null, true, true, false, false)).DefaultIfEmpty("").FirstOrDefault();
        }

        private void SaveSettings()
        {
            TORLATIXCommon.Application.Configuration.SetLogin("LastUser", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_view.UserName });
            TORLATIXCommon.Application.Configuration.SetLogin("SavePassword", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_view.RememberMe });
            TORLATIXCommon.Application.Configuration.Set("[ContractorSettings]", "CurrentContractor", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_model.SelectedContractor });
            // The password is kept only when remember me is checked; otherwise it is overwritten
            // with an empty string.
            TORLATIXCommon.Application.Configuration.SetLogin("LastPassword", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_view.RememberMe? m_view.Password: string.Empty });
            TORLATIXCommon.Application.Configuration.SetLogin("AutoLogin", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_view.RememberMe });
            // SelectedConnection is not null here, because LoginHandler returns early when it is
            // null.
            TORLATIXCommon.Application.Configuration.SetLogin("LastDirectory", ConfigControl.HideThis_doNotSetToOtherPerson, new object[] { m_model.SelectedConnection.ConnectionName });
            TORLATIXCommon.Application.Configuration.Save();
        }
    }

}
