/*
 * Copies, moves and names files without overwriting by default. Copy streams the source to the
 * target in chunks and reports failure as false rather than throwing. Move reuses Copy and then
 * deletes the source. GetNextFileName finds the first free numbered variant of a path.
 */
using System;
using System.IO;

namespace TORLATIX.Core
{
    public static class FastFileAction
    {
        /// <summary>
        /// Moves files based on file content
        /// </summary>
        /// <param name="source">Source file</param>
        /// <param name="target">Target file</param>
        /// <param name="overwrite">Overwrite target file</param>
        /// <returns>true if file was moved, false if not</returns>
        public static bool Move(string source, string target, bool overwrite = false)
        {
            // If the copy succeeds but deleting the source throws, false is returned while the
            // target copy remains in place.
            bool isSuccess = Copy(source, target, overwrite);

            if (isSuccess == true)
            {
                try
                {
                    File.Delete(source);
                }
                catch
                {
                    return false;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 2^19 = 524288 bytes is the largest read buffer and stream buffer used by Copy.
        /// </summary>
        static readonly int _ArrayLength = (int)Math.Pow(2, 19); // 524.288 Bytes
        public static bool Copy(string source, string target, bool overwrite = false)
        {
            try
            {
                if (File.Exists(source) == false)
                    return false;

                // An existing target is deleted only when overwrite is true; otherwise the copy is
                // refused before anything is opened.
                if (File.Exists(target) == true)
                {
                    if (overwrite == false)
                        return false;
                    else
                        File.Delete(target);
                }

                FileInfo fileInfo = new FileInfo(source);
                // Smaller files get a buffer of exactly their size: a 1000-byte file uses 1000
                // bytes, an empty file uses 1 because FileStream rejects a zero buffer size, and a
                // 10 MB file uses 524288.
                int arrayLength = fileInfo.Length > _ArrayLength ? _ArrayLength : Math.Max(1, Convert.ToInt32(fileInfo.Length));
                byte[] buffer = new byte[arrayLength];

                using (FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, arrayLength))
                using (BinaryReader br = new BinaryReader(fs))
                using (FileStream fs2 = new FileStream(target, FileMode.Create, FileAccess.Write, FileShare.None, arrayLength))
                using (BinaryWriter bw = new BinaryWriter(fs2))
                {
                    while (true)
                    {
                        // Read may return fewer bytes than requested, so only len bytes are
                        // written; 0 marks the end of the source.
                        int len = br.Read(buffer, 0, arrayLength);

                        if (len == 0)
                            break;

                        bw.Write(buffer, 0, len);
                    }
                }

                return true;
            }
            catch
            {
                // Any exception while checking, deleting, opening or copying is reported as false.
                return false;
            }
        }

        /// <summary>
        /// Returns next available automatic file name, based on original file
        /// </summary>
        /// <param name="path">Original file path, usually target path</param>
        /// <returns>File path available</returns>
        public static string GetNextFileName(string path)
        {
            string extension = Path.GetExtension(path);
            string onlyname = Path.GetFileNameWithoutExtension(path);
            string dir = Path.GetDirectoryName(path);

            // Braces in the directory, name or extension are doubled so string.Format only
            // substitutes {0}; C:\d\a.txt becomes the pattern C:\d\a_({0}).txt.
            string strFormat = Path.Combine(dir ?? string.Empty, onlyname + "_").Replace("{", "{{").Replace("}", "}}")
                + "({0})" + extension.Replace("{", "{{").Replace("}", "}}");
            int i = 1;

            // Counts up from 1 until no file exists, so with a_(1).txt and a_(2).txt present it
            // returns a_(3).txt; directories with those names are not detected.
            while (File.Exists(string.Format(strFormat, i)) == true)
                i++;

            return string.Format(strFormat, i);
        }
    }
}
