/*
 * Starts the external ValvaRia Draw program for a project. It first checks that the configured
 * executable exists. It then writes the project's name, key, path, language and mode into the
 * Application section of ValvaRiaDraw.ini. Unless only the project drawing is wanted, it also adds
 * the currently active section, lateral or node. Finally it launches the program with a start
 * marker, the current license key id and the licensing system as arguments.
 */
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Diagnostics;
using System.IO;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;

namespace TORLATIX.App.ValvaRia.VX.Services.ExternalTools
{
    class ValvariaDrawRunnerService
    {
        /// <summary>
        /// Used as the translation context for the not-installed message.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.Services.ExternalTools.ValvariaDrawRunnerService";
        const string UNKNOWN = "unknown";

        public void OpenValvariaDraw(WCProject project, bool openForProjectDrawing = false)
        {
            var valvariaDrawPath = TORLATIXCommon.Application.Environment.ValvaRiaDrawVxFullPath;
            FileInfo fi = new FileInfo(valvariaDrawPath);
            if (!fi.Exists)
            {
                ProgressNotification.ProgressSimple(null, 1, Translation.Msg(CLASS_NAME, "Run_ValvaRiaDraw", "ValvaRia Draw is not installed, please check your installation"));
                return;
            }
            // The installation check comes first, so a missing program is reported even when no
            // project is given.
            if (project == null) return;
            clsConfiguration valvariaDrawIni = new clsConfiguration("ValvaRiaDraw", "ValvaRiaDraw.ini");
            valvariaDrawIni.AppNameGlobal = "ValvaRiaDraw";
            PROJECT _project = project.ThisProject;

            // All values go to the Application section of ValvaRiaDraw.ini, which the started tool
            // reads; they must be written before Process.Start.
            valvariaDrawIni.Set("Application", "ProjectName", _project.PRJ_Key);
            valvariaDrawIni.Set("Application", "ProjectKey", _project.PRJ_PK);
            valvariaDrawIni.Set("Application", "ProjectPath", project.ProjectPath);
            // Language and country are joined with '_', so "de" and "DE" give "de_DE".
            valvariaDrawIni.Set("Application", "ProjectLanguage", _project.PRJ_Language + "_" + _project.PRJ_Country);
            valvariaDrawIni.Set("Application", "ProjectOnly", openForProjectDrawing ? "1" : "0");

            if (!openForProjectDrawing)
            {
                AddSelectedObjectToDrawIni(project, valvariaDrawIni);
            }


            valvariaDrawIni = null;

            ProcessStartInfo machineToolProcessStartInfo = new ProcessStartInfo();
            machineToolProcessStartInfo.FileName = valvariaDrawPath;
            // Passes three space-separated arguments: the literal startedFromVx, the license key
            // id and the licensing system's string form.
            machineToolProcessStartInfo.Arguments = string.Join(" ", new string[] { "startedFromVx", ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId, TORLATIX.Net.Net.CurrentLicensingSystem.ToString() });

            // The Process object is disposed at once; the started program keeps running, and this
            // method does not wait for it.
            using (Process.Start(machineToolProcessStartInfo)) { }
        }

        private void AddSelectedObjectToDrawIni(WCProject project, clsConfiguration valvariaDrawIni)
        {

            // Any value other than SEC, LAT or NOD (compared case-insensitively) writes no object
            // entries.
            switch (project.ActiveSecLatNod.ToUpperInvariant())
            {
                case "SEC":
                    valvariaDrawIni.Set("Application", "ObjectType", "SECTION");
                    SECTION section = ((ProjectModel)project.ProjectModel).GetSection();
                    valvariaDrawIni.Set("Application", "ObjectKey", section.OBJ_PK);
                    valvariaDrawIni.Set("Application", "ObjectName", section.OBJ_Key != null ? section.OBJ_Key.Trim() : UNKNOWN);
                    break;
                case "LAT":
                    valvariaDrawIni.Set("Application", "ObjectType", "LATERAL");
                    // Laterals are read as SECTION records too; only the ObjectType text differs.
                    SECTION lateral = ((ProjectModel)project.ProjectModel).GetLateral();
                    valvariaDrawIni.Set("Application", "ObjectKey", lateral.OBJ_PK);
                    valvariaDrawIni.Set("Application", "ObjectName", lateral.OBJ_Key != null ? lateral.OBJ_Key.Trim() : UNKNOWN);
                    break;
                case "NOD":
                    valvariaDrawIni.Set("Application", "ObjectType", "NODE");
                    // The node comes from WCProject.CurrentProject's model, not from the project
                    // parameter.
                    NODE node = TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel.GetNode();
                    valvariaDrawIni.Set("Application", "ObjectKey", node.OBJ_PK);
                    valvariaDrawIni.Set("Application", "ObjectName", node.OBJ_Key != null ? node.OBJ_Key.Trim() : UNKNOWN);
                    break;
            }
        }
    }
}
