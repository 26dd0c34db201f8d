/*
 * Lets the user pick a folder, confirms the image count, then shrinks every image wider or taller
 * than 1000 pixels so its longer side becomes 1000, keeping the aspect ratio. Each resized image
 * overwrites its own file at encoder quality 90. Prepare must succeed before PerformProcess,
 * because it fills _photoFiles and ProgressBarMaxCount, which ProcessImage uses. Progress advances
 * once per file, including skipped ones, as a whole-number percentage. Any exception stops the
 * remaining files and reports cancellation, leaving the earlier files already resized.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class PhotoResizeHandler : IProgressBarDialogUser, IDisposable
    {
        #region Fields & constructor

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.PhotoResizeHandler";
        private const long ENCODER_PARAMETER_QUALITY = 90L;
        private const bool ENABLE_HIGH_QUALITY_RESIZING = true;

        private ProgressBarDialog _progressBarDialog;

        /// <summary>
        /// Filled by Prepare. Null until the user picks a folder that yields images.
        /// </summary>
        private string[] _photoFiles;

        private EncoderParameters _encoderParameters;

        public PhotoResizeHandler()
        {
            _progressBarDialog = new ProgressBarDialog(this);

            // One parameter, quality, reused for every save and disposed in Dispose.
            _encoderParameters = new EncoderParameters(1);
            _encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, ENCODER_PARAMETER_QUALITY);

        }

        #endregion

        #region IInspectionValidator

        public bool ShowResultPopup => false;

        #endregion

        #region Private
        private string SelectPhotoFolder()
        {
            var folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Translation.Txt(CLASS_NAME, nameof(PhotoResizeHandler) + "_SelectPhotoFolder","Select folder of photos to resize");
            folderDlg.ShowNewFolderButton = false;
            // The using block wraps both return paths, so the dialog is disposed whether the user
            // confirms or cancels.
            using (folderDlg)
            {
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    return folderDlg.SelectedPath;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Set only on the confirmed path of Prepare, to the file count. Prepare rejects an empty
        /// list, so this divisor is at least 1 once set.
        /// </summary>
        private int ProgressBarMaxCount { get; set; }
        #endregion

        #region IDataExchange
        public void PerformProcess()
        {
            try
            {
                // Create new stopwatch.
                Stopwatch stopwatch = Stopwatch.StartNew();
                int processedItems = 0;

                // processedItems is passed by ref, so each ProcessImage call increments the same
                // counter that drives the percentage.
                _photoFiles.ForEach(item=>ProcessImage(item, ref processedItems));

                // Stop timing.
                stopwatch.Stop();

                // Write result.
                long elapsedTime = stopwatch.ElapsedMilliseconds;
                // Timing goes only to the console; the user sees the notification below.
                Console.WriteLine("Elapsed time " + elapsedTime + " msec");

                ProgressNotification.ProgressSimple(Super.TheMainForm,1,Translation.Msg(CLASS_NAME, nameof(PhotoResizeHandler) + "_FinishedMessage", "Photo resizing has been finished"));
            }
            catch
            {
                // Reached on any exception, for example a file that cannot be decoded or written.
                ProgressNotification.ProgressSimple(Super.TheMainForm, 1, Translation.Msg(CLASS_NAME, nameof(PhotoResizeHandler) + "_CancelledMessage", "Photo resizing has been cancelled"));
            }
        }

        private void ProcessImage(string filePath, ref int processedItems)
        {
            // A missing file still counts toward progress, so the bar can reach 100.
            if (!File.Exists(filePath))
            {
                // Multiplying before dividing keeps integer precision; with 3 files the second
                // gives 2*100/3 = 66.
                _progressBarDialog.SetProgressThreadSafe(++processedItems * 100 / ProgressBarMaxCount);
                return;
            }
            // The file is fully read into memory before the read stream closes, so the same path
            // can be overwritten by Save below.
            using (Image orgImage = GetGraphicsFromOriginalImage(filePath))
            {

                var orgWidth = orgImage.Width;
                var orgHeight = orgImage.Height;
                // Images within 1000x1000 on both sides, such as 1000x800, are left untouched and
                // not re-encoded.
                if (orgWidth <= 1000 && orgHeight <= 1000)
                {
                    _progressBarDialog.SetProgressThreadSafe(++processedItems * 100 / ProgressBarMaxCount);
                    return;
                }

                int maxWidth = 1000;
                int maxHeight = 1000;
                
                // Calculate new dimensions based on aspect ratio
                if (orgWidth > orgHeight)
                {
                    // Landscape case: 4000x3000 gives 1000*3000/4000 = 750, so 1000x750; integer
                    // division truncates.
                    maxHeight = 1000 * orgHeight / orgWidth;
                }
                else
                {
                    // Covers portrait and square: 3000x4000 becomes 750x1000, and 2000x2000
                    // becomes 1000x1000.
                    maxWidth = 1000 * orgWidth / orgHeight;
                }

                // Use the Resize extension method with high quality setting
                using (Image resizedImage = orgImage.Resize(maxWidth, maxHeight, ENABLE_HIGH_QUALITY_RESIZING))
                {
                    // Save with high quality encoding
                    resizedImage.Save(filePath, orgImage.GetEncoderInfo(), _encoderParameters);
                }
            }

            _progressBarDialog.SetProgressThreadSafe(++processedItems * 100 / ProgressBarMaxCount);
        }
        private static Image GetGraphicsFromOriginalImage(string fileName)
        {
            using (Stream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The image keeps the in-memory copy open for its whole lifetime.
                var memory = new MemoryStream();
                stream.CopyTo(memory);
                // CopyTo leaves the position at the end, so it is rewound before decoding.
                memory.Position = 0;
                // The true argument tells GDI+ to use color management information embedded in the
                // image.
                return Image.FromStream(memory, true);
            }
        }
        private int CalculateItemsCountForProgressBar()
        {
            return _photoFiles.Length;
        }
        public string GetDialogTitle()
        {
            return Translation.Txt(CLASS_NAME, nameof(PhotoResizeHandler) + "_Title","Photo Resizing");
        }

        public string GetLabelText()
        {
            return Translation.Txt(CLASS_NAME, nameof(PhotoResizeHandler) + "_LoadedMessage", "Resizing photos. It might take a while, please be patient...");
        }

        public void PerformPostProcess()
        {

        }

        /// <summary>
        /// Returns false if the folder dialog is cancelled, no images are found or the user answers
        /// No. Only confirmation returns true.
        /// </summary>
        public bool Prepare()
        {
            string photoFolder = SelectPhotoFolder();
            if (photoFolder == null)
            {
                return false;
            }
            DirectoryInfo dir = new DirectoryInfo(photoFolder);
            _photoFiles = dir.GetImageFiles();
            if (_photoFiles == null || _photoFiles.Length == 0)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, nameof(PhotoResizeHandler) + "_NoImageFiles", "No photos found in the folder"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The message is formatted with the file count and the folder's full path.
            if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, nameof(PhotoResizeHandler) + "_ConfirmResize", "{0} photos in '{1}' will be resized. Do you want to continue?",_photoFiles.Length,dir.FullName), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ProgressBarMaxCount = CalculateItemsCountForProgressBar();
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region IDialogUser
        public DialogResult Show()
        {
            return _progressBarDialog.ShowDialog();
        }
        #endregion

        #region IDisposable
        private bool _disposed;

        /// <summary>
        /// Disposes the dialog and the encoder parameters. Repeat calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            _progressBarDialog?.Dispose();
            _encoderParameters?.Dispose();
            _progressBarDialog = null;
        }

        #endregion
    }
}
