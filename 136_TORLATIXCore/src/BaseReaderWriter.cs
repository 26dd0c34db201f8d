/*
 * Keeps at most one text writer and one text reader open on files. Text is written with a newline
 * string you can change, and it can also be echoed to a debug console. Failures are caught and
 * stored in LastError rather than thrown, and the open methods return false when they fail.
 * WriteText does nothing until OpenWriter has succeeded. AttachConsole should come after
 * OpenWriter so that the console title shows the file path. Close (or Dispose) releases both files
 * and closes any attached console.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace TORLATIX.Core
{
    public class BaseReaderWriter : IDisposable
    {
        /// <summary>
        /// Default value of NewLineString. It is used as is on every platform, not taken from
        /// Environment.NewLine.
        /// </summary>
        public const string NEW_LINE = "\r\n";

        protected FormatType m_format;
        private string m_newLineString = NEW_LINE;

        /// <summary>
        /// Set by AttachConsole and cleared by Close. While it is true, every successful WriteText
        /// is also sent to the console.
        /// </summary>
        private bool m_consoleAttached;
        protected StreamWriter m_writer;
        private string m_writerFilePath;
        protected StreamReader m_reader;
        private string m_readerFilePath;
        /// <summary>
        /// Holds only the most recent caught exception. A later successful call does not clear it.
        /// </summary>
        protected Exception m_lastError;


        public BaseReaderWriter() : this(FormatType.Default) { }


        public BaseReaderWriter(FormatType format) {
            m_format = format;
        }


        public void Dispose() {
            Close();
        }


        /// <summary>
        /// Closes any writer that is already open before opening the new one, so reopening replaces
        /// the old file. On failure it returns false, stores the exception, and leaves no writer
        /// open.
        /// </summary>
        public virtual bool OpenWriter(string filePath, bool append = true) {
            if (m_writer != null) {
                try { m_writer.Close(); } catch (Exception ex) { m_lastError = ex; }
                m_writer = null; m_writerFilePath = null;
            }
            CoreLib.CreateDirectory(Path.GetDirectoryName(filePath), true);
            // When append is false, the old file is deleted first, so the file starts empty.
            if (!append) CoreLib.DeleteFile(filePath);

            try {
                m_writer = append ? File.AppendText(filePath) : File.CreateText(filePath);
                m_writerFilePath = filePath;
                return true;
            } catch (Exception ex) {
                m_lastError = ex;
            }
            return false;
        }


        /// <summary>
        /// Silently does nothing when no writer is open. No newline is added here.
        /// </summary>
        public void WriteText(string text) {
            if (m_writer != null) {
                try {
                    m_writer.Write(text);
                    // The console echo runs only if the file write did not throw, because the
                    // exception skips this line.
                    if (m_consoleAttached) WinApi.ConsoleDebugger.Write(text, ConsoleColor.White, ConsoleColor.Black);
                } catch (Exception ex) {
                    m_lastError = ex;
                }
            }
        }


        public void WriteTextLine(string text) {
            WriteText(text);
            WriteNewLine();
        }


        public void WriteNewLine() {
            WriteText(m_newLineString);
        }


        public void Flush() {
            if (m_writer != null) {
                try {
                    m_writer.Flush();
                } catch (Exception ex) {
                    m_lastError = ex;
                }
            }
        }


        /// <summary>
        /// If the file does not exist, it returns false and leaves the current reader open. The old
        /// reader is closed only once the new file is known to exist.
        /// </summary>
        public virtual bool OpenReader(string filePath) {
            CoreLib.CreateDirectory(Path.GetDirectoryName(filePath), true);
            if (File.Exists(filePath)) {
                try {
                    if (m_reader != null) m_reader.Close();
                    m_reader = File.OpenText(filePath);
                    m_readerFilePath = filePath;
                    return true;
                } catch (Exception ex) {
                    m_lastError = ex; 
                }
            }
            return false;
        }


        /// <summary>
        /// If closing the writer throws, the reader's Close is skipped. Both references are still
        /// set to null afterwards.
        /// </summary>
        public void Close() {
            try {
                if (m_writer != null) m_writer.Close();
                if (m_reader != null) m_reader.Close();
            } catch (Exception ex) {
                m_lastError = ex;
            }
            m_writer = null; m_writerFilePath = null;
            m_reader = null; m_readerFilePath = null;
            if (m_consoleAttached) WinApi.ConsoleDebugger.Close(true);
            m_consoleAttached = false;
        }


        /// <summary>
        /// The title is built from the writer's path. Called before OpenWriter, that path is null
        /// and string.Concat puts nothing in its place.
        /// </summary>
        public void AttachConsole() {
            WinApi.ConsoleDebugger.Open(false, string.Concat("Attached console for [", m_writerFilePath, "]"));
            m_consoleAttached = true;
        }


        /// <summary>
        /// Ident(4) returns a string of four spaces.
        /// </summary>
        public static string Ident(int length) {
            return String(length, ' ');
        }


        public static string String(int length, char c) {
            return new string(c, length);
        }


        public static Type GetType() {
            return typeof(BaseReaderWriter);
        }



        /// <summary>
        /// WriteNewLine reads this on every call, so a change only affects text written after it.
        /// </summary>
        public string NewLineString {
            get { return m_newLineString; }
            set { m_newLineString = value; }
        }


        [ReadOnly(true)]
        public string WriterFilePath {
            get { return m_writerFilePath; }
        }


        [ReadOnly(true)]
        public string ReaderFilePath {
            get { return m_readerFilePath; }
        }


        [ReadOnly(true)]
        public Exception LastError {
            get { return m_lastError; }
        }
    }
}
