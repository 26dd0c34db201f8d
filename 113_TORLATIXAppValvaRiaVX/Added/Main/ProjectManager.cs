using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The project list of the system database (ribbon PROJECT_LIST): shows every registered project, opens the selected
    /// one (OK, CurrentProjectGuid) and removes the selected ones from the list (the project's files stay; HasChanges).
    /// In viewer mode nothing can be removed. It restores no deleted objects (ObjectsUndeleted stays false).
    /// </summary>
    public class ProjectManager : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ProjectManager";

        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Button _remove = new Button { Dock = DockStyle.Left, Width = 120 };
        private readonly Button _open = new Button { Dock = DockStyle.Right, Width = 120 };
        private readonly Button _close = new Button { Dock = DockStyle.Right, Width = 120, DialogResult = DialogResult.Cancel };

        public ProjectManager()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Projects");
            Width = 720;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColKey", "Project"), 180);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColDescription", "Description"), 200);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColPath", "Path"), 220);
            _list.Columns.Add(Translation.Txt(CLASS_NAME, "ColDatabase", "Database"), 90);
            _remove.Text = Translation.Txt(CLASS_NAME, "Remove", "Remove from list");
            _open.Text = Translation.Txt(CLASS_NAME, "Open", "Open");
            _close.Text = Translation.Txt(CLASS_NAME, "Close", "Close");
            _remove.Click += (s, e) => RemoveSelected();
            _open.Click += (s, e) => OpenSelected();
            _list.DoubleClick += (s, e) => OpenSelected();
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(_remove);
            buttons.Controls.Add(_close);
            buttons.Controls.Add(_open);
            Controls.Add(_list);
            Controls.Add(buttons);
            LoadProjects();
        }

        /// <summary>The project to open (its PDIR_PK) when the dialog closed with OK.</summary>
        public Guid? CurrentProjectGuid { get; private set; }

        /// <summary>Projects were removed from the list.</summary>
        public bool HasChanges { get; private set; }

        /// <summary>Deleted objects were restored (this list restores none).</summary>
        public bool ObjectsUndeleted { get; private set; }

        /// <summary>Projects can be looked at and opened, not removed.</summary>
        public void SwitchToViewerMode()
        {
            _remove.Enabled = false;
        }

        private void LoadProjects()
        {
            _list.Items.Clear();
            var systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            if (systemDatabase == null)
                return;
            foreach (PROJDIR project in systemDatabase.Entity.PROJDIR.Where(t => t.PDIR_Deleted == null).OrderBy(t => t.PDIR_Key).ToArray())
            {
                var item = new ListViewItem(new[] { project.PDIR_Key, project.PDIR_Description, project.PDIR_ServerOrPath, project.PDIR_DatabaseType }) { Tag = project };
                _list.Items.Add(item);
            }
        }

        private void OpenSelected()
        {
            if (_list.SelectedItems.Count == 0)
                return;
            CurrentProjectGuid = ((PROJDIR)_list.SelectedItems[0].Tag).PDIR_PK;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void RemoveSelected()
        {
            var systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            foreach (ListViewItem item in _list.SelectedItems)
            {
                ProjectDir projectDir = systemDatabase.Cast((PROJDIR)item.Tag);
                if (!BaseObjects.IsValid(projectDir))
                    continue;
                systemDatabase.Delete(projectDir);
                HasChanges = true;
            }
            if (HasChanges)
                systemDatabase.Commit(true);
            LoadProjects();
        }
    }
}
