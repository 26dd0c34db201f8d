/*
 * Shows the converter job-creation options as a grid of boolean settings and writes them back to
 * the program configuration on OK. The constructor builds the form and initialises the single
 * settings tab. Each ShowDialog overload first takes the configuration and system database from
 * the running application when no caller has set them through the properties, then loads the
 * options into the grid. Confirming the dialog copies every grid row into the configuration, saves
 * it and lets the base form close, so a configuration must be present before the dialog is shown.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.APPS.Converter
{
  public partial class ConverterSettings : WizardSettings
  {
    #region Constants

    /// <summary>
    /// Class name, used for internationalization
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.ConverterSettings";

    #endregion

    #region Internal fields

    /// <summary>
    /// Program configuration manager
    /// </summary>
    private ProgramConfig m_configuration = null;

    /// <summary>
    /// Systemdatabase object
    /// </summary>
    private SystemDatabase m_systemDatabase = null;

    #endregion

    #region Constructors

    public ConverterSettings()
    {
      InitializeComponent();
      // Layout stays suspended while the title and tab are set up and resumes only after the tab
      // is initialised.
      SuspendLayout();
      // The default title text appends the running application's version and is assigned before
      // Init() runs.
      m_title = Translation.Txt(CLASS_NAME, "txtFormTitle", "ValvaRia Converter Settings, Version " + Core.Core.Application.Version);
      Init();
      // Settings tab
      tabPage1.InitTab(Translation.Txt(CLASS_NAME, "tab1DefaultText", "Settings"), 3);
      ResumeLayout(false);
    }

    #endregion

    #region Functions

    /// <summary>
    /// Shows a modal dialog by invoking the hWndOwner = 0.
    /// </summary>
    /// <returns>The dialog result value</returns>
    public new DialogResult ShowDialog()
    {
      // Only a null field is replaced, so a configuration assigned through the Configuration
      // property beforehand takes precedence over the application-wide one.
      if (m_configuration == null)
      {
        m_configuration = TORLATIXCommon.Application.Configuration;
      }
      if (m_systemDatabase == null)
      {
        m_systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
      }
      // Options are loaded on each show, and m_configuration must be non-null by this point.
      LoadOptions();
      return base.ShowDialog();
    }

    /// <summary>
    /// Shows a modal dialog with the specified owner.
    /// </summary>
    /// <param name="owner">Any object that implements IWin32Window that represents this form's owner</param>
    /// <returns>The dialog result value</returns>
    public new DialogResult ShowDialog(IWin32Window owner)
    {
      // The resolution and loading here match the parameterless overload; only the owner passed to
      // the base call differs.
      if (m_configuration == null)
      {
        m_configuration = TORLATIXCommon.Application.Configuration;
      }
      if (m_systemDatabase == null)
      {
        m_systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
      }
      LoadOptions();
      return base.ShowDialog(owner);
    }

    /// <summary>
    /// Load options
    /// </summary>
    private void LoadOptions()
    {
      // Each option is read from the "[ConverterCreateJob]" section with a boolean passed as its
      // default and reduced to a single bool by BaseConfig.Scalar. It is then added with its
      // section and key, so SaveOptions can write it back under the same names.
      object[] objLegAndKey = m_configuration.Get("[ConverterCreateJob]", "2ndSectionKeyIsLegAndKey", true);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "2ndSectionKey", "The 2nd section key is composed of leg + section name"), "[ConverterCreateJob]", "2ndSectionKeyIsLegAndKey", BaseConfig.Scalar<bool>(objLegAndKey), BoolList);
      object[] objNLegAndKey = m_configuration.Get("[ConverterCreateJob]", "2ndNodeKeyIsLegAndKey", true);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "2ndNodeKey", "The 2nd node key is composed of leg + node name"), "[ConverterCreateJob]", "2ndNodeKeyIsLegAndKey", BaseConfig.Scalar<bool>(objNLegAndKey), BoolList);
      object[] objSegIsSecname = m_configuration.Get("[ConverterCreateJob]", "SatNameIsSectionName", false);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "SatNameIs", "Satelite name is equal to section name"), "[ConverterCreateJob]", "SatNameIsSectionName", BaseConfig.Scalar<bool>(objSegIsSecname), BoolList);
      // CreateDefaultJob 
      object[] objJob = m_configuration.Get("[ConverterCreateJob]", "CreateDefaultJob", true);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "CreateJob", "Create default job"), "[ConverterCreateJob]", "CreateDefaultJob", BaseConfig.Scalar<bool>(objJob), BoolList);
      // CreateDefaultTEA
      object[] objTEA = m_configuration.Get("[ConverterCreateJob]", "CreateDefaultTEA", true);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "CreateTEA", "Create default technical asset"), "[ConverterCreateJob]", "CreateDefaultTEA", BaseConfig.Scalar<bool>(objTEA), BoolList);
      // UseOldCoverModel
      object[] objOldCov = m_configuration.Get("[ConverterCreateJob]", "UseOldCoverModel", false);
      // UseOldGeoModel
      object[] objOldGeo = m_configuration.Get("[ConverterCreateJob]", "UseOldGEOModel", false);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "OldGEOModel", "Use old GEO object model (V8 GEO model)"), "[ConverterCreateJob]", "UseOldGEOModel", BaseConfig.Scalar<bool>(objOldGeo), BoolList);
      // UseOldLateralModel
      object[] objOldLateral = m_configuration.Get("[ConverterCreateJob]", "UseOldLateralModel", false);
      // CreateBatchCopy
      object[] objBatchCopy = m_configuration.Get("[ConverterCreateJob]", "CreateBatchCopy", false);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "CreateBatch", "Create batch file instead of copying each file"), "[ConverterCreateJob]", "CreateBatchCopy", BaseConfig.Scalar<bool>(objBatchCopy), BoolList);
      // Normalize FlowDir
      object[] objNormFlow = m_configuration.Get("[ConverterCreateJob]", "NormalizeFlowDir", true);
      tabPage1.AddSetting(Translation.Txt(CLASS_NAME, "NormalizeFlowDir", "Normalize flow direction (start node to downstream)"), "[ConverterCreateJob]", "NormalizeFlowDir", BaseConfig.Scalar<bool>(objNormFlow), BoolList);
    }

    /// <summary>
    /// Save options
    /// </summary>
    private void SaveOptions()
    {
      DataGridViewRow r;
      // Every grid row is written back, not only the changed ones. A null Section or Key cell
      // becomes an empty string, the Value cell is passed as a one-element array, and the Create |
      // Update flags are set.
      foreach (DataGridViewRow tmpR in tabPage1.Settings.Rows)
      {
        r = tmpR;
        m_configuration.Set(r.Cells["Section"].Value?.ToString() ?? "", r.Cells["Key"].Value?.ToString() ?? "", ConfigControl.Create | ConfigControl.Update, new object[] { r.Cells["Value"].Value });
      }
    }

    /// <summary>
    /// Save options end exit with DialogResult.OK
    /// </summary>
    protected override void btnOK_Click(object sender, EventArgs e)
    {
      // The grid is copied into the configuration before Save persists it; reversing these two
      // calls would save the old values.
      SaveOptions();
      m_configuration.Save();
      base.btnOK_Click(sender, e);
    }

    #endregion

    #region Acessors

    /// <summary>
    /// Set/get program configuration
    /// </summary>
    public ProgramConfig Configuration
    {
      // Set this before calling ShowDialog to use a configuration other than the application's.
      get
      {
        return m_configuration;
      }
      set
      {
        m_configuration = value;
      }
    }

    /// <summary>
    /// Set/get database object
    /// </summary>
    public SystemDatabase SystemDatabase
    {
      // As with Configuration, a value set here before ShowDialog is kept instead of the
      // application's system database.
      set
      {
        m_systemDatabase = value;
      }
      get
      {
        return m_systemDatabase;
      }
    }

    #endregion
  }
}
