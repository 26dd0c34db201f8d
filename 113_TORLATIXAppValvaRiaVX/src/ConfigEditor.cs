/*
 * Shows a modal dialog that hosts a property page bound to the application configuration. The
 * constructors run the designer layout, then load images and put the Apply button into a disabled,
 * non-closing state. ShowDialog stores the modes and config, runs the page's preset sequence,
 * binds the data source and opens the form. The tree is built on Load, and selecting an edit node
 * enables Apply.
 */
using System; 
using System.Windows.Forms; 
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class ConfigEditor : BaseDialog
    {
        #region Construction

        private void InitializeResources()
        {
            // dlg TopLogo
            TopLogo = (System.Drawing.Bitmap)Resources.DialogIcon48x48("Preferences");

            // button OK
            ButtonOKImage = (System.Drawing.Image)Resources.ButtonIcon32x32("ApplySave");

            // DialogResult None keeps a click on Apply from closing the modal form.
            bottomPanel.OKButton.DialogResult = DialogResult.None;
            bottomPanel.OKButton.Enabled = false;
            
        }

        public ConfigEditor()
            : base()
        {
            InitializeComponent();
            InitializeResources();
        }
        
        public ConfigEditor(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }

        #endregion
        
        #region Methods

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            // Preset runs in three steps before the data source is bound.
            basePropertyPage.BeforePreset(Title);
            basePropertyPage.Preset();
            basePropertyPage.AfterPreset();

            // The page is always bound to the application configuration, whatever config argument
            // was passed.
            basePropertyPage.DataSource = TORLATIXCommon.Application.Configuration;

            return base.ShowDialog();
        }
        
        #endregion
        #region Events

        private void ConfigDialog_Load(object sender, EventArgs e)
        {
            // Load fires inside base.ShowDialog, so the DataSource is already set when the tree is
            // built.
            basePropertyPage.BuildTree();
        }

        private void basePropertyPage_KeyNodeSelected(object sender, BasePropertyEventArgs e)
        {          
        }

        private void basePropertyPage_NodeError(object sender, BasePropertyEventArgs e)
        {
        }

        private void basePropertyPage_SectionNodeSelected(object sender, BasePropertyEventArgs e)
        {
        }

        private void basePropertyPage_EditNodeSelected(object sender, BasePropertyEventArgs e)
        {            
            // Nothing shown here disables Apply again once it is enabled.
            bottomPanel.OKButton.Enabled = true;
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
   
        }

        #endregion
    }
}
