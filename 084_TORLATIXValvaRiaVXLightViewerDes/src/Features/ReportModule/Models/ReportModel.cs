/*
 * Data carriers for reports: ReportModel describes one selectable report file, and ReportEventArgs
 * carries the new path when the shown report changes.
 */
using System;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using SQLite;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models
{
    internal class ReportEventArgs : EventArgs
    {
        public string ReportFullPath { get; set; }
    }

    /// <summary>
    /// An Id of -1 marks the Details placeholder entry rather than a file.
    /// </summary>
    public class ReportModel
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public string FullPath { get; set; }
    }
}
