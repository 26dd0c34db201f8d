using System;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// A file that VX copies into a project (media, documents, scans), telling a progress routine
    /// after each copied chunk in the form of the Windows copy callback the callers implement.
    /// </summary>
    public class FileHandler
    {
        private const int ChunkSize = 1024 * 1024;

        public enum CopyProgressResult : uint
        {
            ProgressContinue = 0,
            ProgressCancel = 1,
            ProgressStop = 2,
            ProgressQuiet = 3
        }

        public enum CopyProgressCallbackReason : uint
        {
            CallbackChunkFinished = 0,
            CallbackStreamSwitch = 1
        }

        public delegate CopyProgressResult CopyProgressRoutine(long totalFileSize, long totalBytesTransferred, long streamSize,
            long streamBytesTransferred, uint dwStreamNumber, CopyProgressCallbackReason dwCallbackReason,
            IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData);

        public FileHandler(string filename)
        {
            Filename = filename;
            FileInfo = new FileInfo(filename);
        }

        public string Filename { get; }

        public FileInfo FileInfo { get; }

        /// <summary>
        /// Copies the file to the destination. An existing destination is replaced only with
        /// overWrite. When the routine answers cancel, the copy stops and the partial destination
        /// is deleted; stop ends it and keeps what was copied; quiet copies on without further calls.
        /// Returns false when the copy did not complete.
        /// </summary>
        public bool CopyTo(string destination, bool overWrite, CopyProgressRoutine progressRoutine = null)
        {
            if (!overWrite && File.Exists(destination))
                throw new IOException("The file '" + destination + "' already exists.");

            long total = FileInfo.Length;
            long transferred = 0;
            var buffer = new byte[ChunkSize];
            bool cancelled = false;
            using (var source = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var target = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                var reason = CopyProgressCallbackReason.CallbackStreamSwitch;
                while (true)
                {
                    var result = progressRoutine?.Invoke(total, transferred, total, transferred, 1, reason, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero)
                                 ?? CopyProgressResult.ProgressContinue;
                    if (result == CopyProgressResult.ProgressCancel || result == CopyProgressResult.ProgressStop)
                    {
                        cancelled = result == CopyProgressResult.ProgressCancel;
                        break;
                    }
                    if (result == CopyProgressResult.ProgressQuiet)
                        progressRoutine = null;

                    int read = source.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        return true;
                    target.Write(buffer, 0, read);
                    transferred += read;
                    reason = CopyProgressCallbackReason.CallbackChunkFinished;
                    if (transferred == total)
                    {
                        progressRoutine?.Invoke(total, transferred, total, transferred, 1, reason, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                        return true;
                    }
                }
            }

            if (cancelled)
                File.Delete(destination);
            return false;
        }
    }
}
