/*
 * Routes toolbar tool clicks on the main form by the tool's key. Most keys select a tab in
 * UWControls by the name of its tab page. The Session key runs a session change and, when a new
 * session results, gives it to plugin sessions. The Online key may log in before it shows the web
 * integration tab. After the switch, a TabCloserTool hides itself and closes the selected tab.
 * Exceptions from the Online branch and from the close step are passed to
 * App.ExceptionHandling.Raise, and since the handler is async void its callers cannot await it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Business;
using ValvaRia.Core.Models;
using ValvaRia.API.Shared;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form, IMainForm
    {
        #region Private Methods

        /// <summary>
        /// Handles the tool click event.
        /// </summary>
        /// <param name="tool">The tool.</param>
        private async void OnToolClick(ToolBase tool)
        {
            // Keys with no matching case do nothing in the switch, but the TabCloserTool check
            // after it still runs for every clicked tool.
            switch (tool.Key)
            {
                case DefinitionKey.Data:
                    // If no tab page has this name, FirstOrDefault returns null and that null is
                    // what gets assigned to SelectedTab; the same lookup pattern repeats in each
                    // tab case below.
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "dataTabPage");
                    break;

                case DefinitionKey.Session:
                    WS_User user = App.User.WSUsers.FindUserOrDefaultByID(App.User.SelectedWSUser);
                    WS_SessionParameter parameters = App.User.WSSessionParameters.GetOpenSessionParameter(user);
                    // The IDs are recorded before the change so the session that
                    // HandleSessionChange adds can be told apart from the ones already present.
                    List<Guid> existingSessions = parameters.Cast<WS_Session>().Select(m => m.ID).ToList();

                    // Plugins are asked before the change happens, but their returned sessions are
                    // only used when a new session was actually opened.
                    List<ISession> sessions = App.Plugins.HandleAction_PreSelectSession(parameters);
                    var openedNewSession = App.HandleSessionChange(parameters);
                    if (openedNewSession)
                    {
                        // Takes the first session with a non-empty ID that is not in the earlier
                        // snapshot: with IDs {A, B} before the change and {A, B, C} after it, C is
                        // chosen.
                        var session = parameters.Cast<WS_Session>().FirstOrDefault(m => m.ID != Guid.Empty && !existingSessions.Any(x => x == m.ID));
                        WS_SessionType type = App.User.WSSessionTypes.FindOrDefaultByID(session.WS_SessionType);

                        // Every plugin session returned earlier is shown the new session together
                        // with its resolved session type.
                        sessions.ForEach(m => m.ShowFilter(session, type));
                    }
                    break;

                case DefinitionKey.Communicate:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "communicateTabPage");
                    break;

                case DefinitionKey.Transfer:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "transferTabPage");
                    break;

                case DefinitionKey.DataEvaluation:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "dataEvaluationTabPage");
                    break;

                case DefinitionKey.Visualize:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "visualizeTabPage");
                    break;

                case DefinitionKey.Views:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "viewsTabPage");
                    break;

                case DefinitionKey.Catalogs:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "catalogsTabPage");
                    break;

                case DefinitionKey.Tables:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "tablesTabPage");
                    break;

                case DefinitionKey.TablesTemplate:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "tablesTemplateTabPage");
                    break;

                case DefinitionKey.Markers:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "markersTabPage");
                    break;

                case DefinitionKey.ChannelModule:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "channelModuleTabPage");
                    break;

                case DefinitionKey.Settings:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "settingsTabPage");
                    break;

                case DefinitionKey.Administration:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "administrationTabPage");
                    break;

                case DefinitionKey.User:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "userTabPage");
                    break;

                case DefinitionKey.Appearance:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "appearanceTabPage");
                    break;

                case DefinitionKey.Documentation:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "helpTabPage");
                    break;

                case DefinitionKey.About:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "aboutTabPage");
                    break;

                case DefinitionKey.Online:
                    try
                    {
                        // The web integration tab is only selected when login is enabled; with
                        // automatic login, the awaited login runs first.
                        if (App.Settings.WebIntegration.Login)
                        {
                            if (App.Settings.WebIntegration.AutomaticLogin)
                            {
                                var login = await App.Settings.WebIntegration.Login(AbortOnlineAccess);
                                // A CloseApplication result returns from the whole handler, so
                                // neither the tab selection nor the TabCloserTool step below runs.
                                if (login == TORLATIX.ValvaRia.WebIntegration.Model.WebLoginStatus.CloseApplication)
                                    return;
                            }
                            UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "webIntegrationTabPage");
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure in the login or the tab selection is reported here, and then
                        // execution breaks out of the switch to the closer check as usual.
                        await App.ExceptionHandling.Raise(this, e);
                    }
                    break;

                case DefinitionKey.Managment:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "managmentTabPage");
                    break;

                case DefinitionKey.InclinometerModule:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "inclinometerTabPage");
                    break;

                case DefinitionKey.PipeElectroModule:
                    UWControls.SelectedTab = UWControls.Tabs.FirstOrDefault(m => m.TabPage.Name == "talladorTabPage");
                    break;
            }

            try
            {
                // This check is separate from the switch, so a closer tool whose key also matched
                // a case would first select that tab and then close it.
                if (tool is TabCloserTool)
                {
                    // The chained assignment first sets InstanceProps.Visible to false and then
                    // copies that value to SharedProps.Visible, hiding the closer tool itself.
                    tool.SharedProps.Visible = tool.InstanceProps.Visible = false;
                    // The tab closed is whichever one is selected at this moment, not a tab tied
                    // to the tool.
                    UWControls.SelectedTab.Close();
                }
            }
            catch (Exception ex)
            {
                await App.ExceptionHandling.Raise(this, ex);
            }
        }

        #endregion
    }
}
