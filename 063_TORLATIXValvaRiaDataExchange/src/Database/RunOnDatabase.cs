/*
 * Runs automatic scoring over every section and node inspection in a user database chosen by
 * connection properties. RunScoring saves the current WCProject, builds a connection and a new
 * project, and makes that project current so that AutoScoringCommon works against it. Inspections
 * are passed in chunks built by ChunkHelper, and progress is reported after each chunk. Failures
 * are written to the error log with a timestamp, and the saved project is restored in every case.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using System.Linq;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class RunOnDatabase
    {
                
        private const string ERROR = "ERROR";

        public void RunScoring(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger, Action<string> onProgress)
        {
            // Saved here so the finally block can put the caller's project back once scoring ends.
            WCProject PreProject = WCProject.CurrentProject;
            CreateDatabase createDatabase = new CreateDatabase();
            ConnectionInfo conInfo = new ConnectionInfo();
            conInfo = createDatabase.SetUserDataConnectorInfo(conInfo, dbConnectionProperties);
            TORLATIX.ValvaRia.Database.UserDatabase UserDB = new TORLATIX.ValvaRia.Database.UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(conInfo), "WCUSER", true), false);
            // Scoring reads WCProject.CurrentProject, so the new project must be made current
            // before the loops run.
            new WCProject(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase, UserDB, UserDB.CurrentProject()).SetCurrent();
            try
            {
                int defaultChunkSize = 1000;
                // The total is taken from a separate query, so SECINSPS is called once for the
                // count and again for iteration.
                int totalInspectionNumber = WCProject.CurrentProject.UserDatabase.SECINSPS("", "", 0, 0).Length + WCProject.CurrentProject.UserDatabase.NODINSPS("", "", 0, 0).Length;
                int done = 0;
                foreach (SECINSP[] inspectionsPack in WCProject.CurrentProject.UserDatabase.SECINSPS("", "", 0, 0).Chunk(defaultChunkSize))
                {
                    AutoScoringCommon.DoAutoScoring(inspectionsPack, false);
                    // Capped at the total. With 2500 section inspections the steps are 1000, 2000,
                    // 2500.
                    done = done + inspectionsPack.Length > totalInspectionNumber ? totalInspectionNumber : done + inspectionsPack.Length;
                    onProgress(string.Format("Scoring: {0}/{1}", done, totalInspectionNumber));
                }
                foreach (NODINSP[] inspectionsPack in WCProject.CurrentProject.UserDatabase.NODINSPS("", "", 0, 0).Chunk(defaultChunkSize))
                {
                    AutoScoringCommon.DoAutoScoring(inspectionsPack, false);
                    // Adds the full chunk size, capped at the total. With 2500 section and 300
                    // node inspections, 2500 + 1000 exceeds 2800, so this shows 2800.
                    done = done + defaultChunkSize > totalInspectionNumber ? totalInspectionNumber : done + defaultChunkSize;
                    onProgress(string.Format("Scoring: {0}/{1}", done, totalInspectionNumber));
                }
            }
            catch (System.Exception scoringException)
            {
                // The message is stored on configInfo for the caller to read, and the method
                // returns without rethrowing.
                configInfo.ErrorMessage = string.Format("An error occurred while scoring: {0}", scoringException.Message);
                WriteTextLineInErrorLogger(errorLogger, ERROR, configInfo.ErrorMessage);
                return;
            }
            finally
            {
                WCProject.CurrentProject = PreProject;
            }
        }

        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            // The backslashes make the colons literal, so a line reads like "2000-01-31
            // 13:05:09:1234567 ERROR message".
            logger.WriteTextLine($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff")} {type} {message}");
            // Flushed per line so a crash after logging still leaves the entry on disk.
            logger.Flush();
        }
    }
    public static class ChunkHelper
    {
        /// <summary>
        /// This method is not an iterator, so the null check throws at the call and not at first
        /// enumeration. A size below 1 yields no chunks at all.
        /// </summary>
        public static IEnumerable<TSource[]> Chunk<TSource>(this IEnumerable<TSource> source, int size)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (size < 1)
            {
                return new List<TSource[]>();
            }

            return ChunkIterator<TSource>(source, size);
        }

        /// <summary>
        /// Five items with size 2 give [0,1], [2,3], [4]. The builder list is reused between
        /// chunks, but ToArray gives each yielded chunk its own array.
        /// </summary>
        private static IEnumerable<TSource[]> ChunkIterator<TSource>(IEnumerable<TSource> source, int size)
        {
            using (IEnumerator<TSource> e = source.GetEnumerator())
                if (e.MoveNext())
                {
                    List<TSource> chunkBuilder = new List<TSource>();
                    while (true)
                    {
                        chunkBuilder.Add(e.Current);
                        // The chunk keeps filling until it is full or the source runs out.
                        if (chunkBuilder.Count < size && e.MoveNext())
                            continue;

                        yield return chunkBuilder.ToArray();
                        
                        // A chunk shorter than size means the source is exhausted. A full chunk
                        // needs one more MoveNext, which also moves to the next chunk's first
                        // item.
                        if (chunkBuilder.Count < size || !e.MoveNext())
                        {
                            yield break;
                        }

                        chunkBuilder.Clear();
                    }
                }
        }
    }
}
