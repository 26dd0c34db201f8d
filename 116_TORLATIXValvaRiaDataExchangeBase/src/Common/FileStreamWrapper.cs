/*
 * Writes text to an open FileStream through a single StreamWriter, which uses UTF-8 when no
 * encoding is given, and closes both the writer and the stream on Dispose.
 */
using System;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class FileStreamWrapper : IFileStreamWrapper
    {
        private readonly FileStream m_fileStream;
        private readonly StreamWriter m_streamWriter;

        public FileStreamWrapper(FileStream fileStream, Encoding encoding = null)
        {
            if (fileStream == null)
            {
                throw new InvalidOperationException("The FileStream is not initialized");
            }

            m_fileStream = fileStream;
            m_streamWriter = new StreamWriter(m_fileStream, encoding ?? Encoding.UTF8);
        }

        public void Write(string text)
        {
            m_streamWriter.Write(text);
        }

        public void WriteLine(string text)
        {
            m_streamWriter.WriteLine(text);
        }

        public void Dispose()
        {
            // The writer is closed first so its buffered text is flushed into the still-open
            // stream; closing the stream first would lose that text.
            m_streamWriter.Close();
            m_fileStream.Close();
        }
    }
}
