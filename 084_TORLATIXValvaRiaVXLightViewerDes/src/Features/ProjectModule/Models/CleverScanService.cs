/*
 * Maps inspection ids to CleverScan project files and launches the external CleverScan program for
 * one of them. FillCleverScanInspectionsDictionary must run first. It loads any missing
 * inspections through the data service, looks up each inspection's CleverScan media file and
 * stores the hits in a dictionary. The lookup and launch methods then read that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models
{
    class CleverScanService
    {
        /// <summary>
        /// Fill CleverScan dictionary with inspection id as key
        /// and CleverScan project path as value.
        /// Inspections not loaded yet are loaded from the data service.
        /// </summary>
        public void FillCleverScanInspectionsDictionary(List<ProjectItemRow> projectItems, IProjectService dataService)
        {
            // The dictionary is rebuilt on every call, so entries from an earlier row list are
            // dropped.
            m_dictCleverScanInspection = new Dictionary<int, string>();

            foreach (var item in projectItems)
            {
                if (item.Inspections == null)
                {
                    if (!Int32.TryParse(item.Id, out int projectItemId))
                    {
                        // A non-numeric item Id ends the whole method, so later items are not
                        // scanned and keep their previous OBJ_CleverScan value.
                        return;
                    }
                    item.Inspections = dataService.GetInspectionsForProjectItem(projectItemId);
                }

                var found = false;
                for (int i = 0; i < item.Inspections.Count; i++)
                {
                    // Get CLEVERSCAN document path for inspection id
                    var path = GetCleverScanPathForInspection(Int32.Parse(item.Inspections[i].Id));
                    if (!String.IsNullOrEmpty(path))
                    {
                        // Dictionary.Add throws ArgumentException if one inspection id is met
                        // twice in a call.
                        m_dictCleverScanInspection.Add(Int32.Parse(item.Inspections[i].Id), path);
                        // The row mark depends only on the first inspection. With inspections [A,
                        // B] where only B has a file, B is still stored but the row shows an empty
                        // cell.
                        if (i == 0)
                        {
                            found = true;
                        }
                    }
                }
                item.Dict["OBJ_CleverScan"] = found ? "√" : "";
            }
        }

        public bool CleverScanDataExistsForInspection(string inspectionId)
        {
            // Needs the dictionary created by FillCleverScanInspectionsDictionary and a numeric id
            // for Int32.Parse.
            return m_dictCleverScanInspection.Keys.Contains(Int32.Parse(inspectionId));
        }

        public string GetCleverScanPathForInspection(int inspectionId)
        {
            var rootPath = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "../")).FullName;
            using (var db = LuceneContext.Create())
            {
                string projectDirectory = db.Project.Path;
                MediaDocument media = db.Media.FirstOrDefault(f => f.ContentType == "CLEVERSCAN" && f.InspectionDocumentId == inspectionId);

                if (media != null)
                {
                    return Path.Combine(rootPath, "Projects", projectDirectory, media.FileName);
                }
                return string.Empty;
            }
        }

        public void ShowCleverScanDataForCurrentInspection(InspectionModel inspection)
        {
            if (m_dictCleverScanInspection == null || m_dictCleverScanInspection.Count == 0 || inspection == null)
            {
                return;
            }

            string cleverScanProjectPath = null;
            if (m_dictCleverScanInspection.TryGetValue(int.Parse(inspection.Id), out cleverScanProjectPath))
            {
                var info = new ProcessStartInfo();
                info.WorkingDirectory = Path.Combine(Environment.CurrentDirectory, "CleverScan");
                info.FileName = Path.Combine(info.WorkingDirectory, "CleverScan.exe");
                info.Arguments = "--lightviewermode";
                // Double quotes are stripped from the path so it cannot end the quoted
                // --openproject value early.
                info.Arguments += " --openproject=\"" + cleverScanProjectPath.Replace("\"", string.Empty) + "\"";

                // When the executable is missing, only a console message is written.
                if (!File.Exists(info.FileName))
                {
                    Console.WriteLine("CleverScan is not installed");
                }
                else
                {
                    Process.Start(info);
                }
            }
        }

        private Dictionary<int, string> m_dictCleverScanInspection;
    }
}
