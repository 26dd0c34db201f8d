// The document window's content editors (declared nowhere; written from their callers: VX's Document window
// (Document.cs) hosts a BaseContentEditor, a TemplateContentEditor for template documents, and
// APIValidationCaller validates the template editor's current template).
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>Asks the document which field and key are selected in its navigator.</summary>
    public delegate void Document_OnGetSelected(object sender, out string selectedField, out Guid? selectedKey);

    /// <summary>What the main window sees of a document's editor.</summary>
    public interface IDocumentEditor
    {
        void MakeGeometry();
        void NotifyInactivity();
        void PerformAction(string action);
        void PerformKey(object sender, KeyEventArgs e);
    }

    /// <summary>The editor in a document window: it knows the databases, the project and the navigator's objects.</summary>
    public class BaseContentEditor : UserControl, IDocumentEditor
    {
        private List<NavigatorObjects> m_navigatorSource;

        public event Document_OnGetSelected OnGetSelected;

        public virtual SystemDatabase SystemDatabase { get; set; }
        public UserDatabase UserDatabase { get; set; }
        public Project CurrentProject { get; set; }
        public TORLATIX.ValvaRia.UI.NavigatorTree NavigatorTree { get; set; }

        /// <summary>The objects the navigator lists; a new list is shown at once.</summary>
        public List<NavigatorObjects> NavigatorSource
        {
            get { return m_navigatorSource; }
            set { m_navigatorSource = value; OnNavigatorSourceChanged(); }
        }

        protected virtual void OnNavigatorSourceChanged()
        {
        }

        /// <summary>Lays the editor's parts out for its current size.</summary>
        public virtual void MakeGeometry()
        {
            PerformLayout();
        }

        /// <summary>Called when the program has been idle: pending input is committed.</summary>
        public virtual void NotifyInactivity()
        {
            Validate();
        }

        /// <summary>Runs a named command of the editor (e.g. "AddNewItem").</summary>
        public virtual void PerformAction(string action)
        {
        }

        /// <summary>A key pressed anywhere in the document window.</summary>
        public virtual void PerformKey(object sender, KeyEventArgs e)
        {
        }
    }

    /// <summary>
    /// The template document's editor: the templates of the system database in a list and the columns of the
    /// current template in an editable grid; Save saves the changes through the system database's entities.
    /// </summary>
    public class TemplateContentEditor : BaseContentEditor
    {
        private readonly ListBox m_templates = new ListBox { Dock = DockStyle.Left, Width = 250 };
        private readonly DataGridView m_columns = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = true };
        private readonly Button m_save = new Button { Dock = DockStyle.Bottom, Text = "Save" };

        public TemplateContentEditor()
        {
            m_templates.DisplayMember = "TPL_Key";
            m_templates.SelectedIndexChanged += (s, e) => ShowColumns();
            m_save.Click += (s, e) => PerformAction("Save");
            Controls.Add(m_columns);
            Controls.Add(m_save);
            Controls.Add(m_templates);
        }

        /// <summary>Set while the document window disposes the editor: nothing is saved or asked any more.</summary>
        public bool OnDisposing { get; set; }

        public WCSYSEntities GetCurrentObjectContext()
        {
            return SystemDatabase?.Entity;
        }

        public SYSTPL GetCurrentTemplate()
        {
            return m_templates.SelectedItem as SYSTPL;
        }

        /// <summary>The system database, which the document hands over once the editor is shown: its templates are listed then.</summary>
        public override SystemDatabase SystemDatabase
        {
            get { return base.SystemDatabase; }
            set { base.SystemDatabase = value; ShowTemplates(); }
        }

        /// <summary>The document's navigator changed: a catalog chosen there has its templates imported, which the list then shows.</summary>
        protected override void OnNavigatorSourceChanged()
        {
            ShowTemplates();
        }

        private void ShowTemplates()
        {
            WCSYSEntities context = GetCurrentObjectContext();
            if (context != null)
                m_templates.DataSource = context.SYSTPL.OrderBy(t => t.TPL_Key).ToList();
            // (the list selects its first template without a change event under Mono)
            ShowColumns();
        }

        private void ShowColumns()
        {
            SYSTPL template = GetCurrentTemplate();
            // (the system database's context loads no related rows by itself: its lazy loading is off)
            m_columns.DataSource = template == null ? null : GetCurrentObjectContext().SYSCOL.Where(c => c.COL_Template_FK == template.TPL_PK).OrderBy(c => c.COL_SortOrder).ToList();
        }

        public override void PerformAction(string action)
        {
            if (action == "Save" && !OnDisposing)
                GetCurrentObjectContext()?.SaveChanges(SaveOptions.DetectChangesBeforeSave);
        }
    }
}
