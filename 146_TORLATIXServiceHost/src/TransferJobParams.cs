/*
 * Holds the settings for a transfer job and converts them to and from the framed line text used by
 * the other job parameter types. The settings are a direction code, a timeout, two
 * ServerConfiguration endpoints, a folder list and file masks. Serialize writes the base block
 * through BaseJobParams, then one "key:=value" line per field, embedding each ServerConfiguration
 * as a nested block from ServerConfiguration.Serialize. DeSerialize walks the lines back and hands
 * each nested block to ServerConfiguration.DeSerialize.
 */
using System;
using System.Threading;

using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.DatabaseLib.Mapping;
using TORLATIX.DatabaseLib.Interface;
using TORLATIX.DatabaseLib.Access;
using TORLATIX.Data;
using TORLATIX.Core.Environment;
using TORLATIX.Core.Windows;
using static TORLATIX.Core.Translation;
using TORLATIX.Entity.Common;
using TORLATIX.Entity.Integration;
using TORLATIX.Entity.Common.Object;
using TORLATIX.Entity.Common.Object.Access;
using TORLATIX.Entity.Common.Object.Integration.Object;
using TORLATIX.Entity.Common.Object.Integration.Object.Read;
using TORLATIX.Entity.Common.Object.Integration.Object.Export;
using ValvaRia.Data.Interfaces;
using ValvaRia.Ops;

using System.Windows.Forms;



namespace TORLATIX.ServiceHost
{
    #region TransferJobParams

    [Serializable()]
    public class TransferJobParams : BaseJobParams
    {
        #region Properties

        /// <summary>
        /// Plain integer with no range check here. It is written as decimal text and read back
        /// through ToInt(0), as is Timeout.
        /// </summary>
        private int m_direction;
        private int m_timeout;
        /// <summary>
        /// Embedded as a nested block after "ServerOrPath1:=". It stays null after DeSerialize when
        /// that line carries an empty marker; ServerOrPath2 works the same way.
        /// </summary>
        private ServerConfiguration m_serverOrPath1;
        private ServerConfiguration m_serverOrPath2;
        /// <summary>
        /// FolderList and FileMasks are written verbatim on one line each, so they must not contain
        /// line breaks.
        /// </summary>
        private string m_folderList;
        private string m_fileMasks;

        public int Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public int Timeout
        {
            get { return m_timeout; }
            set { m_timeout = value; }
        }

        public ServerConfiguration ServerOrPath1
        {
            get { return m_serverOrPath1; }
            set { m_serverOrPath1 = value; }
        }

        public ServerConfiguration ServerOrPath2
        {
            get { return m_serverOrPath2; }
            set { m_serverOrPath2 = value; }
        }

        public string FolderList
        {
            get { return m_folderList; }
            set { m_folderList = value; }
        }

        public string FileMasks
        {
            get { return m_fileMasks; }
            set { m_fileMasks = value; }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Example: Direction 1 and Timeout 30 become "Direction:=1" and "Timeout:=30" after the
        /// base block, inside the "Type_TransferJobParams" frame.
        /// </summary>
        public static String Serialize(TransferJobParams param)
        {
            String s = "";

            s += "Type_TransferJobParams\r\n";

            s += BaseJobParams.Serialize(param);

            s += "Direction:=" + param.Direction.ToString() + "\r\n";
            s += "Timeout:=" + param.Timeout.ToString() + "\r\n";
            // No line break is added after the key. ServerConfiguration.Serialize supplies the
            // rest of this line, and DeSerialize uses that value as the nested block's end marker.
            s += "ServerOrPath1:=" + ServerConfiguration.Serialize(param.ServerOrPath1);
            s += "ServerOrPath2:=" + ServerConfiguration.Serialize(param.ServerOrPath2);
            s += "FolderList:=" + param.FolderList + "\r\n";
            s += "FileMasks:=" + param.FileMasks + "\r\n";

            // Closing header. DeSerialize stops when it meets this line after the opening one.
            s += "Type_TransferJobParams\r\n";

            return s;
        }

        /// <summary>
        /// Returns null for null or empty text, or when no "Type_TransferJobParams" line exists.
        /// Lines with unknown keys are skipped.
        /// </summary>
        public static TransferJobParams DeSerialize(String str)
        {
            TransferJobParams param = null;
            String tmp;
            String marker;
            String[] lines;

            if (string.IsNullOrEmpty(str) == false)
            {
                // Removing '\r' before splitting lets "\r\n" and "\n" endings produce the same
                // lines.
                lines = str.Replace("\r", "").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (string.IsNullOrEmpty(lines[i]) == false)
                    {
                        if (lines[i].StartsWith("Type_TransferJobParams"))
                        {
                            // A second header line is the closing frame, so parsing stops.
                            if (param != null)
                                break;

                            param = new TransferJobParams();
                            // i is passed by ref so the base reader can move past the lines it
                            // consumes.
                            BaseJobParams.DeSerialize(lines, ref i, param);
                        }
                        else if (lines[i].StartsWith("Direction:="))
                            param.Direction = ServiceHostHelper.Value(lines[i]).ToInt(0);
                        else if (lines[i].StartsWith("Timeout:="))
                            param.Timeout = ServiceHostHelper.Value(lines[i]).ToInt(0);
                        else if (lines[i].StartsWith("ServerOrPath1:="))
                        {
                            // Example: the lines "ServerOrPath1:=M", "x", "M" give tmp
                            // "M\r\nx\r\nM". i ends on the closing "M", which the for loop then
                            // skips.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.ServerOrPath1 = ServerConfiguration.DeSerialize(tmp);
                            }
                        }
                        else if (lines[i].StartsWith("ServerOrPath2:="))
                        {
                            // Reads ServerOrPath2 the same way as ServerOrPath1.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.ServerOrPath2 = ServerConfiguration.DeSerialize(tmp);
                            }
                        }
                        else if (lines[i].StartsWith("FolderList:="))
                            param.FolderList = ServiceHostHelper.Value(lines[i]);
                        else if (lines[i].StartsWith("FileMasks:="))
                            param.FileMasks = ServiceHostHelper.Value(lines[i]);

                    }
                }
            }
            // Fields whose lines are absent keep their defaults: 0 for Direction and Timeout, null
            // for the rest.
            return param;
        }

        #endregion
    }

    #endregion

}
