/*
 * Describes a merge job between a source and a destination. Each side is reached through two
 * ServiceConnectionInfo connections, and the job also carries a source media root, several flags,
 * two option strings and three status numbers. SetParams fills a ServiceConnectionInfo from raw
 * text settings and decrypts the password on the way. Serialize and DeSerialize convert the whole
 * object to and from framed "key:=value" text: the base fields go first through BaseJobParams,
 * then each field gets its own line. The four connections are written as nested blocks produced by
 * ServiceConnectionInfo.Serialize and rebuilt by its DeSerialize.
 */
using System;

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
    #region MergerJobParams

    [Serializable()]
    public class MergerJobParams : BaseJobParams
    {
        #region Properties

        /// <summary>
        /// Written as a nested block after "SrcUserInfo:=". It stays null after DeSerialize when
        /// that line carries an empty marker.
        /// </summary>
        private ServiceConnectionInfo m_srcUserInfo;
        
        /// <summary>
        /// Nested block under "SrcMetaInfo:=", handled the same way as SrcUserInfo.
        /// </summary>
        private ServiceConnectionInfo m_srcMetaInfo; 

        /// <summary>
        /// Nested block under "DstUserInfo:=", handled the same way as SrcUserInfo.
        /// </summary>
        private ServiceConnectionInfo m_dstUserInfo; 

        /// <summary>
        /// Nested block under "DstMetaInfo:=", handled the same way as SrcUserInfo.
        /// </summary>
        private ServiceConnectionInfo m_dstMetaInfo;

        /// <summary>
        /// Written verbatim on one line, so the value must not contain line breaks. Otherwise
        /// DeSerialize would read only the first part.
        /// </summary>
        private string m_srcMediaRoot;

        /// <summary>
        /// Each bool flag is written as True or False through bool.ToString and read back with
        /// ToBool.
        /// </summary>
        private bool m_objectHistory;

        private bool m_useTimestamps;

        private bool m_simulationMode;

        private bool m_fullCopyMode;

        private bool m_logDuplicates;

        private bool m_useUpDownStream;

        /// <summary>
        /// Defaults to true. DeSerialize only overwrites it when an "ImportDrawings:=" line is
        /// present, so text without that line yields true.
        /// </summary>
        private bool m_importDrawings = true;

        private bool m_protectObjects;

        /// <summary>
        /// Defaults to true for the same reason as ImportDrawings. A missing "ImportCleverScans:="
        /// line keeps it true.
        /// </summary>
        private bool m_importCleverScans = true;

        /// <summary>
        /// Free text written verbatim on one line. It follows the same no-line-break rule as
        /// SrcMediaRoot, as does MetaOptions.
        /// </summary>
        private string m_userOptions;

        private string m_metaOptions;

        private bool m_statusMergeEnabled;

        /// <summary>
        /// MergeStatus, GaebStatus and WorkStatus are written as decimal text and read back through
        /// ToInt(0). A missing line leaves them at 0.
        /// </summary>
        private int m_mergeStatus;

        private int m_gaebStatus;

        private int m_workStatus;

        /// <summary>
        /// A missing "MultipleTargets:=" line leaves it false.
        /// </summary>
        private bool m_multipleTargets;

        public ServiceConnectionInfo SrcUserInfo
        {
            get { return m_srcUserInfo; }
            set { m_srcUserInfo = value; }
        }

        public ServiceConnectionInfo SrcMetaInfo
        {
            get { return m_srcMetaInfo; }
            set { m_srcMetaInfo = value; }
        }

        public ServiceConnectionInfo DstUserInfo
        {
            get { return m_dstUserInfo; }
            set { m_dstUserInfo = value; }
        }

        public ServiceConnectionInfo DstMetaInfo
        {
            get { return m_dstMetaInfo; }
            set { m_dstMetaInfo = value; }
        }

        public string SrcMediaRoot
        {
            get { return m_srcMediaRoot; }
            set { m_srcMediaRoot = value; }
        }

        public bool ObjectHistory
        {
            get { return m_objectHistory; }
            set { m_objectHistory = value; }
        }

        public bool UseTimestamps
        {
            get { return m_useTimestamps; }
            set { m_useTimestamps = value; }
        }

        public bool SimulationMode
        {
            get { return m_simulationMode; }
            set { m_simulationMode = value; }
        }

        public bool FullCopyMode
        {
            get { return m_fullCopyMode; }
            set { m_fullCopyMode = value; }
        }

        public bool LogDuplicates
        {
            get { return m_logDuplicates; }
            set { m_logDuplicates = value; }
        }

        public bool UseUpDownStream
        {
            get { return m_useUpDownStream; }
            set { m_useUpDownStream = value; }
        }

        public bool ImportDrawings
        {
            get { return m_importDrawings; }
            set { m_importDrawings = value; }
        }

        public bool ProtectObjects
        {
            get { return m_protectObjects; }
            set { m_protectObjects = value; }
        }

        public bool ImportCleverScans
        {
            get { return m_importCleverScans; }
            set { m_importCleverScans = value; }
        }

        public string UserOptions
        {
            get { return m_userOptions; }
            set { m_userOptions = value; }
        }

        public string MetaOptions
        {
            get { return m_metaOptions; }
            set { m_metaOptions = value; }
        }

        public bool StatusMergeEnabled
        {
            get { return m_statusMergeEnabled; }
            set { m_statusMergeEnabled = value; }
        }

        public int MergeStatus
        {
            get { return m_mergeStatus; }
            set { m_mergeStatus = value; }
        }

        public int GaebStatus
        {
            get { return m_gaebStatus; }
            set { m_gaebStatus = value; }
        }

        public int WorkStatus
        {
            get { return m_workStatus; }
            set { m_workStatus = value; }
        }

        public bool MultipleTargets
        {
            get { return m_multipleTargets; }
            set { m_multipleTargets = value; }
        }

        #endregion

        /// <summary>
        /// Fills an existing info object from text settings and returns nothing; all changes go to
        /// info. Every string argument must be non-null because each is trimmed, and info must be
        /// non-null. dbType is matched after Trim and ToUpper against MSSQL, ORACLE, SQLCE and
        /// SQLITE. For example, " sqlite " selects SQLITE, while any other name leaves
        /// info.DatabaseType as it was.
        /// </summary>
        public static void SetParams(string dbType, string serverOrPath, string service, string database, string authentication, string userName, string password, ServiceConnectionInfo info )
        {
            switch (dbType.Trim().ToUpper())
            {
                case "MSSQL":
                    info.DatabaseType = TORLATIX.Data.DatabaseType.MSSQLSERVER;
                    break;

                case "ORACLE":
                    info.DatabaseType = TORLATIX.Data.DatabaseType.ORACLE;
                    break;

                case "SQLCE":
                    info.DatabaseType = TORLATIX.Data.DatabaseType.SQLCE35;
                    break;

                case "SQLITE":
                    info.DatabaseType = TORLATIX.Data.DatabaseType.SQLITE;
                    break;

            }

            // check parameters...
            if (serverOrPath.Trim().StartsWith(";") == false)
                info.ServerOrPath = serverOrPath.Trim();
            else
                info.ServerOrPath = null;

            // A value whose trimmed text starts with ';' counts as unset and stores null, as with
            // serverOrPath above. For example, " ;x" gives null and " srv " gives "srv".
            if (service.Trim().StartsWith(";") == false)
                info.Service = service.Trim();
            else
                info.Service = null;

            if (database.Trim().StartsWith(";") == false)
                info.DatabaseName = database.Trim();
            else
                info.DatabaseName = null;

            // Codes 1 to 4 select SQL, Windows, SERVICE and SCHEMA in that order. Any other result
            // of ToInt(0) leaves info.Authentication unchanged.
            switch (authentication.ToInt(0))
            {
                case 1:
                    info.Authentication = TORLATIX.Data.AuthenticationType.SQL;
                    break;
                case 2:
                    info.Authentication = TORLATIX.Data.AuthenticationType.Windows;
                    break;
                case 3:
                    info.Authentication = TORLATIX.Data.AuthenticationType.SERVICE;
                    break;
                case 4:
                    info.Authentication = TORLATIX.Data.AuthenticationType.SCHEMA;
                    break;
            }

            // Uses the same ';' rule as the other text settings: a leading ';' clears the user
            // name to null.
            if (userName.Trim().StartsWith(";") == false)
                info.UserName = userName.Trim();
            else
                info.UserName = null;

            // The password arrives encrypted and is stored after CryptoLib.DecryptString decrypts
            // it. A leading ';' skips decryption and stores null.
            if (password.Trim().StartsWith(";") == false)
                info.Password = CryptoLib.DecryptString(password.Trim(), null);
            else
                info.Password = null;

        }

        #region Serialization

        /// <summary>
        /// Frames the block with "Type_MergerJobParams" lines. The field order only needs to stay
        /// inside the frame, because DeSerialize matches keys rather than positions.
        /// </summary>
        public static String Serialize(MergerJobParams param)
        {
            String s = "";

            s += "Type_MergerJobParams\r\n";

            s += BaseJobParams.Serialize(param);

            // No line break is added after the key. ServiceConnectionInfo.Serialize supplies the
            // rest of this line, and DeSerialize treats that value as the marker ending the nested
            // block.
            s += "SrcUserInfo:=" + ServiceConnectionInfo.Serialize(param.SrcUserInfo);
            s += "SrcMetaInfo:=" + ServiceConnectionInfo.Serialize(param.SrcMetaInfo);
            s += "DstUserInfo:=" + ServiceConnectionInfo.Serialize(param.DstUserInfo);
            s += "DstMetaInfo:=" + ServiceConnectionInfo.Serialize(param.DstMetaInfo);
            s += "SrcMediaRoot:=" + param.SrcMediaRoot + "\r\n";
            s += "ObjectHistory:=" + param.ObjectHistory.ToString() + "\r\n";
            s += "UseTimestamps:=" + param.UseTimestamps.ToString() + "\r\n";
            s += "SimulationMode:=" + param.SimulationMode.ToString() + "\r\n";
            s += "FullCopyMode:=" + param.FullCopyMode.ToString() + "\r\n";
            s += "LogDuplicates:=" + param.LogDuplicates.ToString() + "\r\n";
            s += "UseUpDownStream:=" + param.UseUpDownStream.ToString() + "\r\n";
            s += "ImportDrawings:=" + param.ImportDrawings.ToString() + "\r\n";
            s += "ImportCleverScans:=" + param.ImportCleverScans.ToString() + "\r\n";
            s += "ProtectObjects:=" + param.ProtectObjects.ToString() + "\r\n";
            s += "UserOptions:=" + param.UserOptions + "\r\n";
            s += "MetaOptions:=" + param.MetaOptions + "\r\n";

            // Status fields follow the flags. Ints are written through int.ToString, for example
            // MergeStatus 3 becomes "MergeStatus:=3".
            s += "StatusMergeEnabled:=" + param.StatusMergeEnabled.ToString() + "\r\n";
            s += "MergeStatus:=" + param.MergeStatus.ToString() + "\r\n";                
            s += "GaebStatus:=" + param.GaebStatus.ToString() + "\r\n";
            s += "WorkStatus:=" + param.WorkStatus.ToString() + "\r\n";

            s += "MultipleTargets:=" + param.MultipleTargets.ToString() + "\r\n";

            // Closing header. DeSerialize stops here because this line starts with the same text
            // as the opening header.
            s += "Type_MergerJobParams\r\n";

            return s;
        }

        /// <summary>
        /// Returns null for null or empty text, or when no header line exists. Lines with unknown
        /// keys are ignored, so fields can appear in any order after the base block.
        /// </summary>
        public static MergerJobParams DeSerialize(String str)
        {
            MergerJobParams param = null;
            String tmp;
            String marker;
            String[] lines;

            if (string.IsNullOrEmpty(str) == false)
            {
                lines = str.Replace("\r", "").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (string.IsNullOrEmpty(lines[i]) == false)
                    {
                        // A second header line means the closing frame of the current block, so
                        // parsing stops.
                        if (lines[i].StartsWith("Type_MergerJobParams"))
                        {
                            if (param != null)
                                break;

                            param = new MergerJobParams();
                            // i is passed by ref so the base reader can move past the lines it
                            // consumes before the key checks resume.
                            BaseJobParams.DeSerialize(lines, ref i, param);
                        }
                        else if (lines[i].StartsWith("SrcUserInfo:="))
                        {
                            // Example: the lines "SrcUserInfo:=M", "a", "b", "M" give tmp
                            // "M\r\na\r\nb\r\nM", which restores the nested block with both
                            // framing lines. i ends on the closing "M", and the for loop then
                            // steps past it.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;
                                // The nested block must end with a line starting with its marker;
                                // reading continues until such a line appears.
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.SrcUserInfo = ServiceConnectionInfo.DeSerialize(tmp);
                            }
                        }
                        else if (lines[i].StartsWith("SrcMetaInfo:="))
                        {
                            // Reads the nested block for SrcMetaInfo the same way as SrcUserInfo.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.SrcMetaInfo = ServiceConnectionInfo.DeSerialize(tmp); 
                            }
                        }
                        else if (lines[i].StartsWith("DstUserInfo:="))
                        {
                            // Reads the nested block for DstUserInfo the same way as SrcUserInfo.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.DstUserInfo = ServiceConnectionInfo.DeSerialize(tmp); ;
                            }
                        }
                        else if (lines[i].StartsWith("DstMetaInfo:="))
                        {
                            // Reads the nested block for DstMetaInfo the same way as SrcUserInfo.
                            tmp = marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                ++i;

                                while (lines[i].StartsWith(marker) == false)
                                {
                                    tmp += "\r\n" + lines[i++];
                                }
                                tmp += "\r\n" + marker;
                                param.DstMetaInfo = ServiceConnectionInfo.DeSerialize(tmp); ;
                            }
                        }
                        else if (lines[i].StartsWith("SrcMediaRoot:="))
                            param.SrcMediaRoot = ServiceHostHelper.Value(lines[i]);
                        else if (lines[i].StartsWith("ObjectHistory:="))
                            param.ObjectHistory = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("UseTimestamps:="))
                            param.UseTimestamps = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("SimulationMode:="))
                            param.SimulationMode = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("FullCopyMode:="))
                            param.FullCopyMode = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("LogDuplicates:="))
                            param.LogDuplicates = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("UseUpDownStream:="))
                            param.UseUpDownStream = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("ImportDrawings:="))
                            param.ImportDrawings = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("ImportCleverScans:="))
                            param.ImportCleverScans = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("ProtectObjects:="))
                            param.ProtectObjects = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("UserOptions:="))
                            param.UserOptions = ServiceHostHelper.Value(lines[i]);
                        else if (lines[i].StartsWith("MetaOptions:="))
                            param.MetaOptions = ServiceHostHelper.Value(lines[i]);

                        else if (lines[i].StartsWith("StatusMergeEnabled:="))
                            param.StatusMergeEnabled = ServiceHostHelper.Value(lines[i]).ToBool();
                        else if (lines[i].StartsWith("MergeStatus:="))
                            param.MergeStatus = ServiceHostHelper.Value(lines[i]).ToInt(0);
                        else if (lines[i].StartsWith("GaebStatus:="))
                            param.GaebStatus = ServiceHostHelper.Value(lines[i]).ToInt(0);
                        else if (lines[i].StartsWith("WorkStatus:="))
                            param.WorkStatus = ServiceHostHelper.Value(lines[i]).ToInt(0);
                        else if (lines[i].StartsWith("MultipleTargets:="))
                            param.MultipleTargets = ServiceHostHelper.Value(lines[i]).ToBool();

                    }
                }
            }
            // Fields whose lines are absent keep their initial values: null connections and
            // strings, false flags, 0 statuses, and true for ImportDrawings and ImportCleverScans.
            return param;
        }

        #endregion
    }

    #endregion

}
