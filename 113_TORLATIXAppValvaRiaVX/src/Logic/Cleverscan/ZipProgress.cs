/*
 * Maps a zip file's extraction events onto a 0 to 100 progress notification. The notification
 * starts in the constructor, each extracted entry reports its count, and Dispose detaches the
 * handler and ends the notification.
 */
using System;
using TORLATIX.Core;
using Ionic.Zip;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    class ZipProgress : IDisposable
    {
        private ProgressNotification _notification;
        private int _previousProgressInPercent;
        private readonly ZipFile _zipFile;
        
        public ZipProgress(ZipFile zipFile, string progressTitle)
        {
            _notification = new ProgressNotification(0, 100);
            _notification.ProgressStart(0, progressTitle);
            _zipFile = zipFile;
            _zipFile.ExtractProgress += ExtractProgress;
        }

        private void ExtractProgress(object? sender, ExtractProgressEventArgs e)
        {
            if (e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
            {
                ReportProgress(e.EntriesExtracted, e.EntriesTotal);
            }
        }

        public void ReportProgress(int current, int total)
        {
            if (current > total)
                current = total;
            
            // Counts above the total are clamped first; for example, 3 of 8 entries gives 37
            // because the cast truncates 37.5.
            int progressInPercent = (int) (current * 100.0 / total);
            
            // prevent useless zip extraction progress
            if (progressInPercent == _previousProgressInPercent)
                return;
            _previousProgressInPercent = progressInPercent;
            _notification.Progress(progressInPercent);
        }

        public void Dispose()
        {
            _zipFile.ExtractProgress -= ExtractProgress;
            _notification.ProgressEnd();
        }
    }
}
