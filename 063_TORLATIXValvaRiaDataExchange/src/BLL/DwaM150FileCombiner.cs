/*
 * Merges several files that share a DATA, FD and HG line layout into one ISO-8859-1 DATA document
 * at a target path. CombineFiles opens the output, takes the FD header block from the first input
 * only, then appends the HG part of every input in order, the first included, and closes the root.
 * Both section copiers work line by line on text markers rather than parsing XML. They log any
 * read failure through the optional logger before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class DwaM150FileCombiner
    {
        readonly IEnumerable<string> m_filesToCombine;
        readonly string m_returnedFilePath;
        private readonly Core.BaseReaderWriter m_errorLogger;

        public DwaM150FileCombiner(IEnumerable<string> filesToCombine, string returnedFilePath, Core.BaseReaderWriter errorLogger)
        {
            m_filesToCombine = filesToCombine;
            m_returnedFilePath = returnedFilePath;
            m_errorLogger = errorLogger;
        }

        /// <summary>
        /// Needs at least one input file, because First throws InvalidOperationException on an
        /// empty sequence. Exceptions from either copier propagate out of this method.
        /// </summary>
        public string CombineFiles()
        {
            // The writer overwrites (second argument false), so an existing file at the target path
            // is replaced by the new DATA document.
            using (StreamWriter sw = new StreamWriter(m_returnedFilePath, false, System.Text.Encoding.GetEncoding("ISO-8859-1")))
            {
                sw.WriteLine(@"<?xml version=""1.0"" encoding=""ISO-8859-1""?>");
                sw.WriteLine(@"<DATA>");

                // The FD header comes from the first file alone, and the FD blocks of later files
                // are never read.
                WriteFdSection(m_filesToCombine.First(), sw);

                foreach (var file in m_filesToCombine)
                {
                    WriteHgSections(file, sw);
                }

                sw.WriteLine(@"</DATA>");
            }

            return m_returnedFilePath;
        }

        void WriteFdSection(string file, StreamWriter sw)
        {
            try
            {
                using (StreamReader sr = new StreamReader(file, Encoding.GetEncoding("ISO-8859-1")))
                {
                    sw.WriteLine(@"<FD>");

                    // Skips every line up to and including the one containing <FD>, so only lines
                    // strictly between the <FD> and </FD> lines are copied. Text sharing a line
                    // with either marker is dropped.
                    var line = sr.ReadLine();

                    while (line != null && !line.Contains(@"<FD>"))
                    {
                        line = sr.ReadLine();
                    }

                    line = sr.ReadLine();

                    while (line != null && !line.Contains(@"</FD>"))
                    {
                        sw.WriteLine(line);

                        line = sr.ReadLine();
                    }

                    sw.WriteLine(@"</FD>");
                }
            }
            catch (Exception ex)
            {
                LoggError($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff ")} Unknown Standard: {ex.Message}");
                throw;
            }
        }

        void WriteHgSections(string file, StreamWriter sw)
        {
            try
            {
                using (StreamReader sr = new StreamReader(file, Encoding.GetEncoding("ISO-8859-1")))
                {
                    var line = sr.ReadLine();

                    while (line != null && !line.Contains(@"<HG>"))
                    {
                        line = sr.ReadLine();
                    }

                    // Copies from the <HG> line up to, but not including, the line containing
                    // </DATA>. Lines <HG>, b, </HG>, </DATA> therefore add <HG>, b and </HG>
                    // inside the shared root.
                    sw.WriteLine(line); //write <HG> line

                    line = sr.ReadLine();

                    while (line != null && !line.Contains(@"</DATA>"))
                    {
                        sw.WriteLine(line);

                        line = sr.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggError($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff ")} Unknown Standard: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Without a logger the error is not recorded, but the caller still receives the rethrown
        /// exception.
        /// </summary>
        private void LoggError(string message)
        {
            if (m_errorLogger == null)
            {
                return;
            }

            m_errorLogger.WriteTextLine(message);
            m_errorLogger.Flush();
        }
    }
}
