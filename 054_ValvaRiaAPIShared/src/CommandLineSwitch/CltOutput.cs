using System;
using System.IO;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Shared.CommandLineSwitch
{
    /// <summary>
    /// Command line switch output implementation
    /// </summary>
    public class CltOutput : IDisposable
    {
        /// <summary>
        /// Gets or sets a value indicating the output is being disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if verbose is deactivated; otherwise, <c>false</c>.
        /// </value>
        public static bool Silent { get; set; }

        private static string _outputFile;
        /// <summary>
        /// Gets or sets a the output file if logging shold go outside the command line output.
        /// </summary>
        /// <value>
        ///   The path of the output file or <c>null</c> to write to the command line.
        /// </value>
        public static string OutputFile
        {
            get => _outputFile;
            set
            {
                _outputFile = value;
                // Setting null does not restore the console or close an earlier writer.
                if (value != null)
                {
                    OutputRedirectTextWriter?.Dispose();
                    // An existing file is deleted, so each run starts with an empty log.
                    if (File.Exists(_outputFile))
                        File.Delete(_outputFile);
                    OutputRedirectTextWriter = new StreamWriter(_outputFile);
                    // AutoFlush keeps the file current even if Dispose is never called.
                    OutputRedirectTextWriter.AutoFlush = true;
                    Console.SetOut(OutputRedirectTextWriter);
                }
            }
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="message">The message.</param>
        internal static void WriteLine(string message)
        {
            // When writing to a file, Silent is ignored and every line is still written.
            if (Silent == false || OutputRedirectTextWriter != null)
                Console.WriteLine(message);
        }

        private static void WriteLine(string message, ConsoleColor foreColor)
        {
            if(Silent == false || OutputRedirectTextWriter != null)
            {
                // Color is set only around this line and then reset so later output is unaffected.
                Console.ForegroundColor = foreColor;
                Console.WriteLine(message);
                Console.ResetColor();
            }
        }

        /// <summary>
        /// Writes a success line.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void WriteLineSuccess(string message)
        {
            // Success lines also go to the subscribed loggers, unlike warning and error lines.
            APILogProvider.Instance.Info(nameof(CltOutput), message);
            WriteLine(message, ConsoleColor.Green);
        }

        /// <summary>
        /// Writes a warning line.
        /// </summary>
        /// <param name="message">The message.</param>
        internal static void WriteLineWarn(string message)
        {
            WriteLine(message, ConsoleColor.Yellow);
        }

        /// <summary>
        /// Writes a error line.
        /// </summary>
        /// <param name="message">The message.</param>
        internal static void WriteLineError(string message)
        {
            WriteLine(message, ConsoleColor.Red);
        }

        #region IDisposable implementation

        /// TextWriter if the output is redirected to a file
        private static StreamWriter? OutputRedirectTextWriter;

        /// <inheritdoc />
        public void Dispose()
        {
            // The writer is static, so disposing any instance closes file output for all callers.
            if(OutputRedirectTextWriter != null)
            {
                OutputRedirectTextWriter.Flush();
                OutputRedirectTextWriter.Close();
                OutputRedirectTextWriter.Dispose();
                OutputRedirectTextWriter = null;
                Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            }
        }
        #endregion
    }
}
