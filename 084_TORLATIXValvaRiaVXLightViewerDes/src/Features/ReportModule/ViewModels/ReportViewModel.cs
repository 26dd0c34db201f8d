/*
 * Backs the report pane: it lists the project's user PDF reports, tracks the inspection report to
 * show, and exposes zoom, print, 3D viewer and project-folder commands. When a ProjectItemDTO is
 * published, the handler asks the report service for that inspection's report and sets
 * ReportFilePath, whose change reaches the view through ReportChanged rather than PropertyChanged.
 * Zoom commands only raise events for the view to act on. Printing uses the selected user report,
 * or the inspection report when nothing or the Details placeholder is selected.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d;
using Prism.Commands;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Utils;
using MessageBox = System.Windows.MessageBox;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.ViewModels
{
    public class ReportViewModel : ViewModelBase
    {
        private readonly IReportService m_dataService;

        private string m_reportFilePath { get; set; }

        public ReportModel[] UserReports { get; private set; }
        public bool HasAnyUserReports { get; private set; }
        public string ProjectPath { get; set; }
        public Visibility Show3dButton => Visibility.Visible;

        /// <summary>
        /// Raised only from the ReportFilePath setter; a project-level item raises
        /// ShowDefaultReportRequested instead and leaves the path unchanged.
        /// </summary>
        internal event EventHandler<ReportEventArgs> ReportChanged;
        internal event EventHandler ShowDefaultReportRequested;

        public ICommand ZoomInCommand { get; private set; }
        public ICommand ZoomOutCommand { get; private set; }
        public ICommand ZoomResetCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }
        public ICommand Show3dCommand { get; private set; }
        public ICommand OpenProjectFolder { get; private set; }

        public event EventHandler ZoomInRequested;
        public event EventHandler ZoomOutRequested;
        public event EventHandler ZoomResetRequested;

        public string ReportFilePath
        {
            get => m_reportFilePath;
            set
            {
                // Only a real change is announced, so reselecting an inspection whose report is
                // already shown does not reload it; value may be null when no report was found.
                if (m_reportFilePath == value)
                {
                    return;
                }

                m_reportFilePath = value;
                ReportChanged?.Invoke(this, new ReportEventArgs { ReportFullPath = value });
            }
        }

        private bool showDocuLink;
        public bool ShowDocuLink
        {
            get => showDocuLink;
            private set
            {
                showDocuLink = value;
                RaisePropertyChanged();
            }
        }

        private bool showPictureLink;
        public bool ShowPictureLink
        {
            get => showPictureLink;
            private set
            {
                showPictureLink = value;
                RaisePropertyChanged();
            }
        }

        private bool showVideoLink;
        public bool ShowVideoLink
        {
            get => showVideoLink;
            private set
            {
                showVideoLink = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Non-null only while the 3D window is open; the Closed handler disposes it and clears the
        /// field.
        /// </summary>
        private Viewer3d.Viewer3dWindow _viewer3d;
        
        private ReportModel _selectedUserReport;
        public ReportModel SelectedUserReport
        {
            get => _selectedUserReport;
            set
            {
                if (Equals(_selectedUserReport, value))
                {
                    return;
                }

                _selectedUserReport = value;

                RaisePropertyChanged();
            }
        }

        public ReportViewModel(IReportService dataService)
        {
            m_dataService = dataService;

            // ProjectPath must be set before UpdateHyperlinksVisibility runs at the end, because
            // the link checks look for folders under it.
            ProjectPath = m_dataService.GetProjectPath();
            UserReports = m_dataService.GetUserReports();
            // The Details placeholder (Id -1) is excluded, so a list holding only Details gives
            // false.
            HasAnyUserReports = UserReports?.Any(x => x.Id != -1) ?? false;

            ZoomInCommand = new DelegateCommand(OnClickZoomInCommand);
            ZoomOutCommand = new DelegateCommand(OnClickZoomOutCommand);
            ZoomResetCommand = new DelegateCommand(OnClickZoomResetCommand);
            PrintCommand = new DelegateCommand(OnClickPrintCommand);
            Show3dCommand = new DelegateCommand(OnShow3dCommand);
            OpenProjectFolder = new DelegateCommand<string>(OpenProjectFolderCommand);

            // Passing true makes Prism's aggregator hold a strong reference to the handler, so the
            // subscription lasts as long as the aggregator, not just while something else holds
            // this view model.
            Event.EventInstance.EventAggregator.GetEvent<Prism.Events.PubSubEvent<ProjectItemDTO>>()
                .Subscribe(DisplayReportHandleEvent, true);

            UpdateHyperlinksVisibility();
        }

        private void UpdateHyperlinksVisibility()
        {
            // Each link is shown only if its folder existed under the project path at the last
            // check.
            ShowDocuLink = Directory.Exists(Path.Combine(ProjectPath, "Misc\\Docu"));
            ShowPictureLink = Directory.Exists(Path.Combine(ProjectPath, "Picture"));
            ShowVideoLink = Directory.Exists(Path.Combine(ProjectPath, "Video"));
        }

        private void OnClickZoomInCommand()
        {
            ZoomInRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnClickZoomOutCommand()
        {
            ZoomOutRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnClickZoomResetCommand()
        {
            ZoomResetRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnClickPrintCommand()
        {
            if (SelectedUserReport == null || SelectedUserReport.Id == -1)
            {
              // Print default report
              PrintReport(ReportFilePath);
            }
            else
            {
              // print User report
              PrintReport(SelectedUserReport.FullPath);
            }
        }

        private void OpenProjectFolderCommand(string folderRelativePath)
        {
          if (string.IsNullOrEmpty(folderRelativePath))
          {
            return;
          }
          
          var full_path = Path.Combine(ProjectPath, folderRelativePath);
          if (!Directory.Exists(full_path))
          {
            // A folder deleted after the last check hides its link by rechecking all three flags
            // instead of starting a process on a missing path.
            UpdateHyperlinksVisibility();
            return;
          }
          
          // A directory path handed to Process.Start is opened by the shell in a file browser.
          System.Diagnostics.Process.Start(full_path);
        }

        private void OnShow3dCommand()
        {
            // The command toggles: the first press opens a window, the next closes it; the Closed
            // handler then clears the field, so the next press creates a new window, and closing
            // the window by hand resets it the same way.
            if (_viewer3d == null)
            {
                _viewer3d = new Viewer3dWindow();
                _viewer3d.Closed += _viewer3d_Closed;
                _viewer3d.Show();
            }
            else
            {
                _viewer3d.Close();
            }
        }

        private void _viewer3d_Closed(object sender, EventArgs e)
        {
            _viewer3d.Dispose();
            _viewer3d = null;
        }

        private void DisplayReportHandleEvent(ProjectItemDTO dto)
        {
            if (dto == null || string.IsNullOrEmpty(dto.InspectionId))
            {
                return;
            }

            // ID = 0 is just a project
            if (dto.InspectionId.Equals("0"))
            {
                ShowDefaultReportRequested?.Invoke(this, EventArgs.Empty);
                return;
            }

            var selectedReport = m_dataService.GetReportForInspection(dto);

            // A missing report sets the path to null, which still raises ReportChanged if a report
            // was shown before.
            ReportFilePath = selectedReport?.FullPath;
        }

        private void PrintReport(string reportFullPath)
        {
            // File.Exists is also false for a null or empty path, so printing with no report does
            // nothing and shows no message.
            if (!File.Exists(reportFullPath))
            {
                return;
            }

            if (TryToOpenReport(reportFullPath))
            {
                return;
            }
            
            MessageBox.Show("Failed to Open PDF report file, make sure PDF viewer is installed on your PC");
        }

        private bool TryToOpenReport(string reportPath)
        {

            try
            {
                // The report is opened rather than sent to a printer: the "open" verb hands the
                // file to whatever application is registered for PDFs.
                var procInfo = new ProcessStartInfo
                {
                    Verb = "open",
                    FileName = reportPath,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                
                using (var process = new Process {StartInfo = procInfo})
                {
                    process.Start();
                    process.Dispose();
                }

                return true;
            }
            catch
            {
                // Any failure to start that application yields false, which makes PrintReport show
                // the PDF viewer message.
                return false;
            }
        }

    }
}
