using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The sign-in connections of the login dialog (new, edit): the connection manager dialog defines the database,
    /// and the connection is kept under its name in the program configuration's [Connection] section.
    /// </summary>
    public static partial class Super
    {
        private const string CONNECTIONS_CLASS_NAME = "TORLATIX.App.ValvaRia.VX.Super";

        /// <summary>
        /// Asks for a new connection and its name; the name when it was saved, null when cancelled.
        /// </summary>
        public static string NewDBConnection(bool savePassword)
        {
            using (var dialog = new ConnectionManager())
            {
                dialog.ConnectionInfo = new ConnectionInfo();
                if (dialog.ShowDialog(ShowMode.AsDialog, PresetMode.None, TORLATIXCommon.Application.Configuration) != DialogResult.OK)
                    return null;

                using (var nameDialog = new TORLATIX.ValvaRia.LOGIC.DialogInput())
                {
                    string suggested = dialog.ConnectionInfo.DatabaseName ?? string.Empty;
                    if (nameDialog.ShowDialog(Translation.Txt(CONNECTIONS_CLASS_NAME, "ConnectionNamePrompt", "Name of the connection"),
                            Translation.Txt(CONNECTIONS_CLASS_NAME, "ConnectionNameTitle", "New connection"), suggested) != DialogResult.OK
                        || string.IsNullOrWhiteSpace(nameDialog.Input))
                        return null;

                    string name = nameDialog.Input.Trim();
                    ValvaRiaLib.SaveLoginConnectionInfo(dialog.ConnectionInfo, name, savePassword);
                    TORLATIXCommon.Application.Configuration.Save();
                    return name;
                }
            }
        }

        /// <summary>
        /// Edits the connection kept under the name; saved again under that name on OK.
        /// </summary>
        public static void EditDBConnection(string connectionName)
        {
            if (string.IsNullOrEmpty(connectionName))
                return;

            using (var dialog = new ConnectionManager())
            {
                var kept = ValvaRiaLib.GetLoginConnectionInfo(connectionName);
                dialog.ConnectionInfo = kept;
                if (dialog.ShowDialog(ShowMode.AsDialog, PresetMode.SensitiveProperty, TORLATIXCommon.Application.Configuration) != DialogResult.OK)
                    return;

                ValvaRiaLib.SaveLoginConnectionInfo(dialog.ConnectionInfo, connectionName, !string.IsNullOrEmpty(kept.Password));
                TORLATIXCommon.Application.Configuration.Save();
            }
        }
    }
}
