/*
 * Print preview window that builds a report from a .drr template in the Templates folder beside
 * the executable and shows it in the document viewer. On load, each .jpg in the project folder
 * adds one ReportData row, whose PageName is the file name without extension. The same file names
 * are queued in _pageNames. As the report engine raises ImageProcessing, the handler skips the
 * first event, then takes queued names in order for elements named "image" and loads each file
 * from ImagePath.
 */
using CodeReason.Reports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Interaction logic for PrintPreviewDialog.xaml
    /// </summary>
    public partial class PrintPreviewDialog : Window
    {
        private const string TEMPLATES_DIR = "Templates";

        private string ReportTitle { get; set; }
        private string ImagePath { get; set; }
        private string TemplateName { get; set; }

        private List<string> _pageNames;
        private bool _firstReportRun = true;

        /// <summary>
        /// templateName defaults to "ImageReport", so the file read is Templates\ImageReport.drr
        /// unless another name is passed.
        /// </summary>
        public PrintPreviewDialog(string title, string imagePath, string templateName = "ImageReport")
        {
            ReportTitle = title;
            ImagePath = imagePath;
            TemplateName = templateName;
            InitializeComponent();
            _pageNames = new List<string>();
        }

        private void PrintPreviewDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Create a report document.
            ReportDocument reportDocument = new ReportDocument();
            reportDocument.ImageProcessing += reportDocument_ImageProcessing;

            // The template path is the base directory, then Templates, then the name plus ".drr".
            // FileMode.Open throws if that file does not exist.
            using (StreamReader sr = new StreamReader(new FileStream(
                string.Format("{0}\\{1}.drr", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TEMPLATES_DIR),
                TemplateName), FileMode.Open, FileAccess.Read)))
            {
                reportDocument.XamlData = sr.ReadToEnd();
                // Image paths inside the template are resolved against the same Templates folder,
                // given with a trailing separator.
                reportDocument.XamlImagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}\\", TEMPLATES_DIR));
            }
            reportDocument.ReportTitle = ReportTitle;
            reportDocument.ReportName = ReportTitle;


            var pageNames = new List<ReportData>();

            // The folder is taken from the current project path. Only .jpg files are picked up,
            // and each one adds both a queued name and a report row, so the two lists stay the
            // same length.
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(ViewModel.ViewModelData.SettingsProjectSettings.ProjectPath), "*.jpg"))
            {
                var name = Path.GetFileName(file);
                _pageNames.Add(name);

                var reportData = new ReportData();
                reportData.ReportDocumentValues.Add("PageName", Path.GetFileNameWithoutExtension(name));
                pageNames.Add(reportData);
            }

            // Create a XpsDocument based on the sample data.
            XpsDocument xpsDocument = reportDocument.CreateXpsDocument(pageNames); // Passes the enumerated collection of ReportData. The report is constructed on the same thread.

            // The viewer receives the fixed document sequence before the XPS package is closed.
            documentViewer.Document = xpsDocument.GetFixedDocumentSequence();
            xpsDocument.Close();
        }

        void reportDocument_ImageProcessing(object sender, ImageEventArgs e)
        {
            // The first ImageProcessing event only clears this flag. It consumes no queued name
            // and leaves its image as the template set it.
            if (_firstReportRun)
            {
                _firstReportRun = false;
                return;
            }

            Image image = e.Image;

            // With a.jpg and b.jpg queued, the first "image" event after the skipped one loads
            // a.jpg and the next loads b.jpg. Once the queue is empty, later events change
            // nothing.
            if (e.Image.Name == "image" && _pageNames.Count > 0)
            {
                var fileName = _pageNames.First();
                image.Source = ImageHandler.GetImage(Path.Combine(ImagePath, fileName), false);
                _pageNames.RemoveAt(0);
            }
        }
    }
}
