/*
 * Switches the current project from a supported UK template to its LFD counterpart. Callers can
 * check the licence feature and whether the current template is eligible. ShowChangeTemplateDialog
 * asks the user to confirm, maps the current template name to a target template key, and looks
 * that key up in the template catalogue. It then rewrites the template references in the SECINSP,
 * NODINSP, PROJECT and JOB tables inside one transaction on a separate connection. Success and
 * errors are both reported through ProgressNotification, and the returned bool says whether the
 * change was committed.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

internal class ChangeTemplateHelper
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.Helpers";
    /// <summary>
    /// Passed to the licence feature check in FeatureAvailable.
    /// </summary>
    private const int LanesForDrainsFeatureId = 1935;

    /// <summary>
    /// Lane for Drains changer controls
    /// </summary>
    public static bool FeatureAvailable()
    {
        // The feature counts as available only when the check's Value equals
        // LicResult.FeatureAvailable.
        return global::TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(LanesForDrainsFeatureId).Value == LicResult.FeatureAvailable;
    }

    /// <summary>
    /// Valid Templates for Template Change
    /// </summary>
    private static string[] ChangeableTemplates = { "WRC_MSCC4_UK", "WRC_MSCC5_UK" };

    /// <summary>
    /// Lane for Drains current template control
    /// </summary>
    /// <returns>True if current project template name is in list of valid names</returns>
    public static bool CanChangeTemplatetoLFD()
    {
        // The name must match exactly; this list must stay in step with the switch in
        // GetLFDTemplateId, or an eligible project would find no target.
        return ChangeableTemplates.Contains(WCProject.CurrentProject.CurrentTemplateSection.Name);
    }

    /// <summary>
    /// Prepare the variables and then call the changing of the current project template.
    /// </summary>
    /// <param name="parent">requires parent from the plugin as the parent to pass to MDI plugins</param>
    /// <returns>true is successful (can restart) false otherwise</returns>
    public static bool ShowChangeTemplateDialog(Form parent)
    {
        // The try block covers the confirmation, the lookup and the database update, so any
        // failure ends in the error notification.
        try
        {
            var title = Translation.Txt(CLASS_NAME, "MessageTitle", "ValvaRia VX Project template change control");
            var dialogResult = VXMessageBox.Show(
                Translation.Txt(CLASS_NAME, "MessageText", "Switch template to LFD"), title, MessageBoxButtons.OKCancel);

            // Any answer other than OK returns false without touching the database.
            if (dialogResult != DialogResult.OK)
            {
                return false;
            }

            var newTemplatePK = GetLFDTemplateId();
            // When no LFD template is found, nothing changes and false is returned with no
            // message.
            if (newTemplatePK != Guid.Empty)
            {
                LoadingBoxGateway.Show(parent, Translation.Txt(CLASS_NAME,
                    "ProjectTemplateChangeIsInProgress", "Project template change is in progress"));
                // The update runs on its own connector built from the project database's
                // connection information, and the connector is disposed once the update finishes.
                using (var dataConnector = new DataConnector(WCProject.CurrentProject.UserDatabase.Connector.InformationEx))
                {
                    dataConnector.Open();
                    UpdateProjectTemplate(dataConnector, newTemplatePK);
                }
                LoadingBoxGateway.Close();
                ProgressNotification.ProgressSimple(parent, 0,
                    Translation.Msg(CLASS_NAME, "ProjectTemplateChangeHasBeenFinished",
                        "Project template change has been finished"));
                // true is reached only after the transaction has committed.
                return true;
            }
        }
        catch (Exception exc)
        {
            // The loading box is closed here as well, and the exception text is appended to the
            // error message before false is returned.
            LoadingBoxGateway.Close();
            ProgressNotification.ProgressSimple(parent, 0,
                Translation.Msg(CLASS_NAME, "ProjectTemplateChangeCriticalError",
                    "Project template change encountered an unexpected problem: " + exc));
        }

        return false;
    }

    /// <summary>
    /// Look up the Lane for Drains Template ID for the Current (ChangeableTemplates) project template.
    /// </summary>
    /// <returns>Template GUID, empty GUID if not found or null parameter</returns>
    private static Guid GetLFDTemplateId()
    {
        var destinationTemplateKey = string.Empty;
        // For example, "WRC_MSCC5_UK" maps to the key "WRC_MSCC5_UK_LFD"; any other name yields
        // Guid.Empty.
        switch (WCProject.CurrentProject.CurrentTemplateSection.Name)
        {
            case "WRC_MSCC4_UK":
                destinationTemplateKey = "WRC_MSCC4_UK_LFD";
                break;
            case "WRC_MSCC5_UK":
                destinationTemplateKey = "WRC_MSCC5_UK_LFD";
                break;
            default:
                return Guid.Empty;
        }
        
        // The first catalogue entry with exactly that key wins; a missing entry gives Guid.Empty.
        var lfdTemplate = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(x => x.TemplateKey == destinationTemplateKey);
        return lfdTemplate?.TemplateId ?? Guid.Empty;
    }

    /// <summary>
    /// Run the queries to update all follow tables (sections, nodes, project and jobs)
    /// This is done in a transaction so that if one change fails all changes fail.
    /// </summary>
    /// <param name="dataConnector">Project Data connector object</param>
    /// <param name="newTemplatePk">Definition Template GUID to create</param>
    private static void UpdateProjectTemplate(DataConnector dataConnector, Guid newTemplatePk)
    {
        var newTemplateParameterName = "newTemplatePk";
        var currentDateParameterName = "currentDate";
        // Oracle marks parameters with ':' and other databases with '@'; identifiers are wrapped
        // in the connector's delimiters.
        var parameterNamePrefix = dataConnector.GetDatabaseType() == DatabaseType.Oracle ? ":" : "@";
        var prefix = dataConnector.IdentifierDelimiterPrefix;
        var suffix = dataConnector.IdentifierDelimiterSuffix;
        // With '@' and square-bracket delimiters, the first statement reads "UPDATE [SECINSP] SET
        // [INS_Template_REF] = @newTemplatePk, [INS_TimeStamp] = @currentDate".
        var sqlCommandTextList = PrepareCommandTextList(parameterNamePrefix, newTemplateParameterName,
            currentDateParameterName, prefix, suffix);
        RunUpdateProjectTemplate(dataConnector, newTemplatePk, sqlCommandTextList, newTemplateParameterName,
            currentDateParameterName);
    }

    private static string[] PrepareCommandTextList(string parameterNamePrefix, string newTemplateParameterName,
        string currentDateParameterName, string prefix, string suffix)
    {
        // There are four statements. Every row in SECINSP, NODINSP and PROJECT is updated. JOB
        // rows whose JOB_Type is not 'REH' get the same id as their section, lateral and node
        // default templates. Every statement updates its table's timestamp.
        var sqlCommandTextList = new[]{"UPDATE " + prefix + "SECINSP" + suffix + " SET " + prefix + "INS_Template_REF" + suffix + " = " + parameterNamePrefix + newTemplateParameterName + ", \r\n" +
                                          prefix + "INS_TimeStamp" + suffix + " = " + parameterNamePrefix + currentDateParameterName,
            "UPDATE " + prefix + "NODINSP" + suffix + " SET " + prefix + "INS_Template_REF" + suffix + " = " + parameterNamePrefix + newTemplateParameterName + ", \r\n" +
            prefix + "INS_TimeStamp" + suffix + " = " + parameterNamePrefix + currentDateParameterName, "UPDATE " + prefix + "PROJECT" + suffix + " SET " + prefix + "PRJ_DefTemplate_REF" + suffix + " = " +
            parameterNamePrefix + newTemplateParameterName + ", \r\n" + prefix + "PRJ_TimeStamp" + suffix + " = " + parameterNamePrefix + currentDateParameterName, "UPDATE " + prefix + "JOB" + suffix + " SET " + prefix +
            "JOB_DefSectionTpl_REF" + suffix + " = " + parameterNamePrefix + newTemplateParameterName + ", \r\n" +
            prefix + "JOB_DefLateralTpl_REF" + suffix + " = " + parameterNamePrefix + newTemplateParameterName + ", " + prefix + "JOB_DefNodeTpl_REF" + suffix + " = " + parameterNamePrefix + newTemplateParameterName +
            ", \r\n" + prefix + "JOB_TimeStamp" + suffix + " = " + parameterNamePrefix + currentDateParameterName + " WHERE " + prefix + "JOB_Type" + suffix + " <> 'REH'"};
        return sqlCommandTextList;
    }

    private static void RunUpdateProjectTemplate(DataConnector dataConnector, Guid newTemplatePk, string[] sqlCommandTextList, 
        string newTemplateParameterName, string currentDateParameterName)
    {
        // If any statement fails, the whole change is rolled back and the exception is rethrown to
        // ShowChangeTemplateDialog.
        using (var trans = dataConnector.Connection.BeginTransaction())
        {
            try
            {
                // One command is reused, and both parameters are bound once; every statement
                // references both, and only CommandText changes.
                using (var cmd = dataConnector.CreateDbCommand())
                {
                    cmd.Transaction = trans;
                    DbParameter dbParam = cmd.CreateParameter();
                    dbParam.ParameterName = newTemplateParameterName;
                    dbParam.Value = newTemplatePk;
                    cmd.Parameters.Add(dbParam);
                    dbParam = cmd.CreateParameter();
                    dbParam.ParameterName = currentDateParameterName;
                    // A single local timestamp is shared by all four statements.
                    dbParam.Value = DateTime.Now;
                    dbParam.DbType = DbType.DateTime;
                    cmd.Parameters.Add(dbParam);
                    foreach (var commandText in sqlCommandTextList)
                    {
                        cmd.CommandText = commandText;
                        cmd.ExecuteNonQuery();
                    }
                }
                // The commit happens only after all four statements have run.
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }
    }
}
