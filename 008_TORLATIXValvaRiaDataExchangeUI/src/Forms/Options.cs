using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Options : Form
    {
        private const string CLASS_NAME = nameof(TORLATIX) + "." + nameof(ValvaRia) + "." + nameof(DataExchange) + "." + nameof(UI) + "." + nameof(Form) + "." + nameof(Options);

        #region Translations

        private readonly string m_validationText = Core.Translation.Txt(
            nameof(TORLATIX) + "." +
            nameof(ValvaRia) + "." + nameof(DataExchange) + "." +
            nameof(UI) + "." + nameof(Form) + "." + nameof(Options),
            "ValidateChkbox",
            "Validate the import data aginst a schema"
        );

        private readonly string m_frmOptionTitle = Core.Translation.Txt(
            nameof(TORLATIX) + "." +
            nameof(ValvaRia) + "." + nameof(DataExchange) + "." +
            nameof(UI) + "." + nameof(Form) + "." + nameof(Options),
                "frmOptionTitle",
                "Options"
            );

        private readonly string m_tabImportTxt = Core.Translation.Txt(
           nameof(TORLATIX) + "." +
           nameof(ValvaRia) + "." + nameof(DataExchange) + "." +
           nameof(UI) + "." + nameof(Form) + "." + nameof(Options),
               "tabOptImport",
               "Import"
           );

        private readonly string m_tabExportTxt = Core.Translation.Txt(
           nameof(TORLATIX) + "." +
           nameof(ValvaRia) + "." + nameof(DataExchange) + "." +
           nameof(UI) + "." + nameof(Form) + "." + nameof(Options),
               "tabOptExport",
               "Export"
           );

        private readonly string m_grbValidationTxt = Core.Translation.Txt(
           nameof(TORLATIX) + "." +
           nameof(ValvaRia) + "." + nameof(DataExchange) + "." +
           nameof(UI) + "." + nameof(Form) + "." + nameof(Options),
               "grbOptImpValidation",
               "Validation"
           );

        #endregion

        public Options(TORLATIX.ValvaRia.Database.Model.ConfigInfo configInfo)
        {
            InitializeComponent();
            Text = m_frmOptionTitle;
            // Setting Checked here runs chbValidat_CheckedChanged when the stored value differs
            // from the designer default. That handler saves the settings and raises RefreshEvent,
            // but nobody can have subscribed yet inside the constructor.
            LoadSettings();
            tabExport.Text = m_tabExportTxt;
            tabImport.Text = m_tabImportTxt;
            grbValidation.Text = m_grbValidationTxt;
            chbValidat.Text = m_validationText;

            txtVariableProjectPath.Text = configInfo.ProjectPathVariable;
            cmbDbTypeSys.DataSource = configInfo.ListDbType;
            // SelectedItem is set after DataSource so the item is looked up in the bound list.
            // Binding a DataSource afterwards would reset the selection.
            cmbDbTypeSys.SelectedItem = configInfo.DbTypeSys;

            // Both combos bind the same list instance. The project combo gets its own BindingContext
            // so each combo has its own CurrencyManager and keeps an independent selection.
            cmbDbTypeProject.BindingContext = new BindingContext();
            cmbDbTypeProject.DataSource = configInfo.ListDbType;
        }


        private void LoadSettings()
        {
            chbValidat.Checked = ExchangeUiSettings.Instance.Validation;
        }


        /// <summary>
        /// Delegate for RefreshEvent
        /// </summary>
        public delegate void EventDelegate(Object o, Object args);

        /// <summary>
        /// Event of form Options.
        /// If args is 1 the Event was called because the user changed the validation settings.
        /// If args is 0 the form is closing.
        /// </summary>
        public event EventDelegate RefreshEvent;


        /// <summary>
        /// raises RefreshEvent
        /// </summary>
        /// <param name="closed">Is 1 if user changed the validation setting, is 0 if the form is closing</param>
        public void OnValidationEvent(int closed)
        {
            // With no subscribers the event field is null, so it is checked before raising.
            if (RefreshEvent != null)
                RefreshEvent(this, closed);
        }

        public void chbValidat_CheckedChanged(object sender, EventArgs e)
        {
            //if validation option is checked the setting is saved in the setting file
            if (chbValidat.Checked)
            {
                ExchangeUiSettings.Instance.Validation = true;
                ExchangeUiSettings.Instance.Save();
            }
            else
            {
                ExchangeUiSettings.Instance.Validation = false;
                ExchangeUiSettings.Instance.Save();
            }
            // This is raised after Save, so subscribers that read ExchangeUiSettings see the new
            // value.
            OnValidationEvent(1);
        }

        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing passes 0 so subscribers can tell it apart from a validation change, which
            // passes 1.
            OnValidationEvent(0);
        }

        private void cmbDbTypeSys_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbDbTypeProject_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
