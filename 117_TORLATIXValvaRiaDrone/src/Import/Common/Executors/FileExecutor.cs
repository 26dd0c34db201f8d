/*
 * Wraps file system access behind IFileExecutor: existence checks, reading, writing through a
 * callback, and placing media files at their destinations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.Drone.Import.Common.Executors
{
    internal class FileExecutor : IFileExecutor
    {
        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public TextReader ReadFile(string filePath)
        {
            // The caller owns the returned reader and must dispose it.
            return new StreamReader(filePath);
        }

        public void WriteFile(Action<TextWriter> writeAction, string filePath, bool append = false)
        {
            // Create truncates an existing file; Append adds to its end and creates it if missing.
            // Text is written in the system's default encoding.
            using (FileStream fs = File.Open(filePath, append? FileMode.Append: FileMode.Create))
            using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
            {
                writeAction(sw);
            }
        }

        public void CopyMediaFiles(List<MediaFile> mediaFiles)
        {
            foreach (MediaFile mediaFile in mediaFiles)
            {
                // A temporary file already in the destination's folder is renamed instead of
                // copied; an existing destination is deleted first because File.Move does not
                // overwrite.
                if (Path.GetDirectoryName(mediaFile.Source) == Path.GetDirectoryName(mediaFile.Destination) && Path.GetFileName(mediaFile.Source).StartsWith("_TemporaryMediaFile_"))
                {
                    if (File.Exists(mediaFile.Destination))
                        File.Delete(mediaFile.Destination);

                    File.Move(mediaFile.Source, mediaFile.Destination);
                    continue;
                }

                // Other files are copied with overwrite, and a temporary source is deleted only
                // after its copy has completed.
                File.Copy(mediaFile.Source, mediaFile.Destination, true);
                if (Path.GetFileName(mediaFile.Source).StartsWith("_TemporaryMediaFile_"))
                {
                    File.Delete(mediaFile.Source);
                }
            }
        }
    }
}
