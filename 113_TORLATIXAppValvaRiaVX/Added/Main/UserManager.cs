/*
 * Shows the system database's users in a dialog and holds every change in that database's entity
 * context until the dialog closes. LoadUsers fills the list from the context and stores each USER
 * entity in its row's Tag. ToggleSelected and AddUser change or add those tracked entities and
 * update the rows in place. OnFormClosed then either saves the context or undoes the changes row
 * by row, so nothing reaches the database while the dialog is open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The users of the system database (main window, user level 9 only): each user with full name, group and state;
    /// a user other than the system users can be disabled and enabled again; a user can be added (name and password,
    /// in the group of the selected user); saved when the dialog closes with OK.
    /// </summary>
    public class UserManager : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.UserManager";

        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Button _toggle = new Button { Dock = DockStyle.Left, Width = 140 };
        private readonly Button _add = new Button { Dock = DockStyle.Left, Width = 140 };
        private readonly Button _ok = new Button { Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.OK };
        private readonly Button _cancel = new Button { Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };

        public UserManager(string title)
        {
            Text = title;
            Width = 640;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColUser", "User"), 140);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColFullName", "Name"), 200);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColGroup", "Group"), 140);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColState", "State"), 100);
            _toggle.Text = Translation.Txt(CLASS_NAME, "Toggle", "Disable / enable");
            _ok.Text = Translation.Txt(CLASS_NAME, "OK", "OK");
            _cancel.Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel");
            _add.Text = Translation.Txt(CLASS_NAME, "Add", "Add user");
            _toggle.Click += (s, e) => ToggleSelected();
            _add.Click += (s, e) => AddUser();
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(_toggle);
            buttons.Controls.Add(_add);
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(_list);
            Controls.Add(buttons);
            // Enter and Escape press OK and Cancel, and those buttons' DialogResult closes the
            // form, which OnFormClosed reads to save or undo.
            AcceptButton = _ok;
            CancelButton = _cancel;
            LoadUsers();
        }

        /// <summary>
        /// Read anew on each use; null when no system database is set, in which case LoadUsers
        /// shows an empty list and OnFormClosed neither saves nor reverts.
        /// </summary>
        private static WCSYSEntities Entity => TORLATIXCommon.Application.Environment.SystemDatabase?.Entity;

        private void LoadUsers()
        {
            _list.Items.Clear();
            if (Entity == null)
                return;
            // Maps group key by primary key, so a user whose group FK is not in UGROUP shows an
            // empty Group cell instead of failing.
            var groups = Entity.UGROUP.ToDictionary(g => g.UG_PK, g => g.UG_Key);
            // Users with USER_Deleted set are left out; the entity kept in Tag is what
            // ToggleSelected, AddUser and OnFormClosed read back.
            foreach (USER user in Entity.USER.Where(u => u.USER_Deleted == null).OrderBy(u => u.USER_Key).ToArray())
                _list.Items.Add(new ListViewItem(new[] { user.USER_Key, user.USER_FullName, groups.TryGetValue(user.USER_UserGroup_FK, out var group) ? group : string.Empty, StateText(user) }) { Tag = user });
        }

        /// <summary>
        /// USER_Disabled is nullable, and only true counts as disabled, so null shows as enabled.
        /// </summary>
        private static string StateText(USER user) => user.USER_Disabled == true
            ? Translation.Txt(CLASS_NAME, "Disabled", "disabled")
            : Translation.Txt(CLASS_NAME, "Enabled", "enabled");

        private void ToggleSelected()
        {
            foreach (ListViewItem item in _list.SelectedItems)
            {
                var user = (USER)item.Tag;
                // System users are skipped silently, even when selected together with others.
                if (user.USER_IsSystem == true)
                    continue;
                // Flips the state: true becomes false, while false or null becomes true; only the
                // tracked entity changes here, and index 3 is the State column.
                user.USER_Disabled = user.USER_Disabled != true;
                item.SubItems[3].Text = StateText(user);
            }
        }

        /// <summary>Asks the new user's name and password; the user joins the group of the selected user (else the first group).</summary>
        private void AddUser()
        {
            string key, password;
            using (var box = new TORLATIX.Core.UI.BaseInputBox())
            {
                // A blank or whitespace-only name ends the add without asking for a password.
                if (box.ShowDialog(Translation.Txt(CLASS_NAME, "AddName", "User name:"), Text) != DialogResult.OK || box.Input.Trim() == "")
                    return;
                key = box.Input.Trim();
            }
            // Only undeleted users count, so the key of a deleted user can be given again.
            if (Entity.USER.Any(u => u.USER_Key == key && u.USER_Deleted == null))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "UserExists", "The user '{0}' already exists.", key), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (var box = new TORLATIX.Core.UI.BaseInputBox())
            {
                box.SetPasswordInput();
                if (box.ShowDialog(Translation.Txt(CLASS_NAME, "AddPassword", "Password:"), Text) != DialogResult.OK)
                    return;
                password = box.Input;
            }
            // The group comes from the first selected row; with no selection the first group of
            // UGROUP is taken.
            var selected = _list.SelectedItems.Count > 0 ? (USER)_list.SelectedItems[0].Tag : null;
            var user = new USER
            {
                USER_PK = Guid.NewGuid(),
                USER_Key = key,
                USER_FullName = key,
                USER_Password = new CryptoCoder().EncryptString(password),
                USER_UserGroup_FK = selected?.USER_UserGroup_FK ?? Entity.UGROUP.First().UG_PK,
                USER_IsSystem = false,
                USER_Disabled = false
            };
            // AddObject marks the user as Added in the context; it is written only by SaveChanges
            // when the dialog closes with OK.
            Entity.USER.AddObject(user);
            _list.Items.Add(new ListViewItem(new[] { user.USER_Key, user.USER_FullName, Entity.UGROUP.First(g => g.UG_PK == user.USER_UserGroup_FK).UG_Key, StateText(user) }) { Tag = user });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // OK saves the changed states; Cancel drops them.
            if (Entity != null)
            {
                // Any close other than OK, such as the window's close box, takes the undo branch;
                // refreshing with StoreWins overwrites the in-memory state with the stored values,
                // which reverts the toggles.
                if (DialogResult == DialogResult.OK)
                    Entity.SaveChanges();
                else
                    foreach (ListViewItem item in _list.Items)
                    {
                        // a user added in the dialog is dropped, the others get their stored state back
                        if (((USER)item.Tag).EntityState == System.Data.Entity.EntityState.Added)
                            Entity.Detach(item.Tag);
                        else
                            Entity.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, item.Tag);
                    }
            }
            // Called last so FormClosed handlers see the context already saved or reverted.
            base.OnFormClosed(e);
        }
    }
}
