/*
 * Code-behind for the report view. It shows a PDF in a PdfiumViewer renderer hosted in
 * PdfViewerHost, or falls back to the Details panel. View-model events, the user-report ComboBox
 * and a MissingInspection event all end in one of two states. In one, the PDF host and its print
 * and zoom buttons are visible with a document loaded. In the other, they are hidden, the document
 * is closed and Details is shown. _pdfDocument holds the currently open document. It is closed
 * before every load and whenever Details is shown, so at most one document is held at a time.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using NLog;
using PdfiumViewer;
using Prism.Events;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Point = System.Drawing.Point;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Views
{
    public partial class ViewReport : UserControl
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private PdfRenderer _pdfRenderer;
        private PdfDocument _pdfDocument;

        public ViewReport(ReportViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.ReportChanged += ViewModel_ReportChanged;
            viewModel.ZoomInRequested += ViewModel_ZoomInRequested;
            viewModel.ZoomOutRequested += ViewModel_ZoomOutRequested;
            viewModel.ZoomResetRequested += ViewModel_ZoomResetRequested;
            viewModel.ShowDefaultReportRequested += ViewModel_ShowDefaultReportRequested;

            // The second argument asks Prism to keep a strong reference, so the aggregator holds
            // this view alive for as long as the subscription lasts.
            Event.EventInstance.EventAggregator.GetEvent<PubSubEvent<MissingInspectionEventArgs>>().Subscribe(OnMissingInspection, true);

            // The renderer must exist before ShowDefaultUserReport, because OpenPdf loads into
            // _pdfRenderer.
            InitializePdfRenderer();

            ShowDefaultUserReport();
        }

        private void ViewModel_ShowDefaultReportRequested(object sender, EventArgs e)
        {
            ShowDefaultUserReport();
        }

        private void ShowDefaultUserReport()
        {
            var viewModel = (ReportViewModel)DataContext;
            if (viewModel.HasAnyUserReports)
            {
                // An Id of -1 marks the Details entry, as in OnUserReportsSelectionChanged. If
                // every entry has Id -1, firstReport is null and ShowReport(null) falls back to
                // Details.
                var firstReport = viewModel.UserReports.FirstOrDefault(r => r.Id != -1);
                viewModel.SelectedUserReport = firstReport;
                ShowReport(firstReport?.FullPath);
            }
            else
            {
                ClosePdf();
                SetReportVisibility(Visibility.Hidden);
                Details.Visibility = Visibility.Visible;
            }
        }

        private void InitializePdfRenderer()
        {
            _pdfRenderer = new PdfRenderer();
            PdfViewerHost.Child = _pdfRenderer;
        }

        private void ViewModel_ZoomInRequested(object sender, EventArgs e)
        {
            if (_pdfRenderer == null || _pdfDocument == null) return;
            _pdfRenderer.ZoomIn();
        }

        private void ViewModel_ZoomOutRequested(object sender, EventArgs e)
        {
            if (_pdfRenderer == null || _pdfDocument == null) return;
            _pdfRenderer.ZoomOut();
        }

        private void ViewModel_ZoomResetRequested(object sender, EventArgs e)
        {
            if (_pdfRenderer == null || _pdfDocument == null) return;
            FitPdfToWidth();
        }

        private void ViewModel_ReportChanged(object sender, ReportEventArgs e)
        {
            ShowReport(e.ReportFullPath);
            // After the view model's report is shown, the user-report choice is cleared. The text
            // block then takes the same visibility as the ComboBox.
            UserReportsComboBox.SelectedItem = null;
            UserReportsTextBlock.Visibility = UserReportsComboBox.Visibility;
        }

        public void OnUserReportsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, or an item that is not a ReportModel, goes to the else branch and
            // shows the view model's ReportFilePath instead.
            if ((sender as ComboBox).SelectedItem is ReportModel selectedUserReport)
            {
                // Details item selected
                if (selectedUserReport.Id == -1)
                {
                    ShowDetailsGrid();
                    return;
                }

                UserReportsTextBlock.Visibility = Visibility.Hidden;
                ShowReport(selectedUserReport.FullPath);
            }
            else
            {
                var viewModel = (ReportViewModel)DataContext;
                ShowReport(viewModel.ReportFilePath);
            }
        }

        private void ShowDetailsGrid()
        {
            ClosePdf();
            SetReportVisibility(Visibility.Hidden);
            Details.Visibility = Visibility.Visible;
        }

        private void ShowReport(string reportFullPath)
        {
            // A null or empty path is not an error. It simply shows the Details panel.
            if (string.IsNullOrEmpty(reportFullPath))
            {
                ClosePdf();
                SetReportVisibility(Visibility.Hidden);
                Details.Visibility = Visibility.Visible;
                return;
            }

            try
            {
                // Visibility is switched before loading. If OpenPdf throws, the catch logs the
                // error, closes the document and reverses the switch, so the buttons never stay
                // visible without a document.
                Details.Visibility = Visibility.Hidden;
                SetReportVisibility(Visibility.Visible);
                OpenPdf(reportFullPath);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error while opening PDF file: {reportFullPath}");
                ClosePdf();
                SetReportVisibility(Visibility.Hidden);
                Details.Visibility = Visibility.Visible;
            }
        }

        private void OpenPdf(string filePath)
        {
            // The previous document is disposed first, so switching reports does not leave an
            // earlier document open.
            ClosePdf();
            _pdfDocument = PdfDocument.Load(filePath);
            _pdfRenderer.Load(_pdfDocument);

            // Fit PDF width to ViewReport width
            Dispatcher.InvokeAsync(FitPdfToWidth, DispatcherPriority.Loaded);
        }

        private void ClosePdf()
        {
            // Clearing the field is what makes the zoom handlers and FitPdfToWidth return early
            // afterwards.
            _pdfDocument?.Dispose();
            _pdfDocument = null;
            _pdfRenderer?.Document?.Dispose();
        }

        private void OnMissingInspection(MissingInspectionEventArgs obj)
        {
            ClosePdf();
            SetReportVisibility(Visibility.Hidden);
            Details.Visibility = Visibility.Visible;
        }

        private void SetReportVisibility(Visibility visible)
        {
            PdfViewerHost.Visibility = visible;
            btnPrint.Visibility = visible;
            btnZoomIn.Visibility = visible;
            btnZoomOut.Visibility = visible;
            btnZoomReset.Visibility = visible;
        }

        private void FitPdfToWidth()
        {
            if (_pdfRenderer == null || _pdfDocument == null) return;
            double reportViewWidth = PdfViewerHost.ActualWidth;
            // Only the first page's width is used. For example, a host 800 wide and a page 612
            // wide give a zoom of 800/612 ≈ 1.31.
            double pdfWidth = _pdfDocument.PageSizes[0].Width;

            if (reportViewWidth > 0 && pdfWidth > 0)
            {
                _pdfRenderer.Zoom = reportViewWidth / pdfWidth;
            }
        }

    }
}
