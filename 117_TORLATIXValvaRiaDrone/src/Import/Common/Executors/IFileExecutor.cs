/*
 * Abstracts the file operations the import uses so they can be replaced, e.g. by test doubles;
 * FileExecutor implements it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.ValvaRia.Drone.Import.Common.Executors
{
    public interface IFileExecutor
    {
        bool FileExists(string filePath);

        TextReader ReadFile(string filePath);
        void WriteFile(Action<TextWriter> writeAction, string filePath, bool append = false);

        void CopyMediaFiles(List<MediaFile> mediaFiles);
    }
}
