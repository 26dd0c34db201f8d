/*
 * Streams one file into another in 512 KiB chunks. It creates or overwrites the destination and
 * keeps both files unshared until the copy ends.
 */
using TORLATIX.ValvaRia.Template;
using System;
using System.IO;

namespace Valvaria.Merger
{
    class FastFileCopy
    {
        public static void CopyFile(string source, string destination)
        {
            // 2^19 = 524288 bytes. This size serves as the read chunk and as each FileStream's
            // internal buffer size.
            int bufferSize = (int)Math.Pow(2, 19);
            byte[] buffer = new byte[bufferSize];

            using (FileStream inFileStream = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, bufferSize))
            using (BinaryReader fileReader = new BinaryReader(inFileStream))
                using(var outFileStream = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize))
                    using(var fileWriter = new BinaryWriter(outFileStream))
                    {
                        int n;

                        // Read returns 0 only at the end of the stream. A short read writes just
                        // its n bytes, so the final partial chunk carries no leftover bytes from
                        // the earlier pass.
                        while ((n = fileReader.Read(buffer, 0, bufferSize)) != 0)
                        {
                            fileWriter.Write(buffer, 0, n);
                        }
                    }
        }
    }
}
