/*
 * Holds what the login dialog shows and edits: the remembered credentials, the named connections
 * with the selected one, and the contractor names with the chosen one.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    public class LoginConnectionModel
    {
        public string ConnectionName { get; set; }
        public string ConnectionString { get; set; }
    }
    public class LoginDialogModel
    {
        public bool RememberMe { get; internal set; }
        public string Password { get; internal set; }
        public string UserName { get; internal set; }
        public LoginConnectionModel SelectedConnection { get; internal set; }
        public BindingList<LoginConnectionModel> AllConnections { get; internal set; }
        public string SelectedContractor { get; set; }
        /// <summary>
        /// Stays null when the backup folder is missing.
        /// </summary>
        public List<string> AllContractors { get; internal set; }
    }
}
