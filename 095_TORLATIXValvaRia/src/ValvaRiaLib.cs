/*
 * Two static helpers: one strips punctuation and symbol characters from a catalog name, and the
 * other writes a default transfer XML file named after the plan configured in the
 * "Presets_PlanName" setting.
 */
namespace TORLATIX.ValvaRia
{
    using TORLATIX.ValvaRia.APPS.Transfer;
    using TORLATIX.ValvaRia.Database;
    using System;
    using System.Data;
    using System.Text.RegularExpressions;

    public partial class ValvaRiaLib
    {
        /// <summary>
        /// Every character in the bracket class is removed. The only difference between the two
        /// patterns is the space, which is removed only when spacesAllowed is false. For example,
        /// "Pipe Net_A" gives "PipeNetA" by default and "Pipe NetA" with spacesAllowed true. A null
        /// catalogName makes Regex.Replace throw ArgumentNullException.
        /// </summary>
        public static string CatalogName(string catalogName, bool spacesAllowed = false)
        {
            if (spacesAllowed)
                return Regex.Replace(catalogName, "[,;.:_/'\"<>{}=+*ç%&()?`$£]", "");

            return Regex.Replace(catalogName, "[ ,;.:_/'\"<>{}=+*ç%&()?`$£]", "");
        }

        /// <summary>
        /// The file is written only when there is a configuration, the path is non-empty and the
        /// first value of the "Presets_PlanName" setting is a non-empty string; otherwise the
        /// method returns silently.
        /// </summary>
        public static void CreateTransferFile(string planFilePath)
        {
            object[] settings;
            string planName;
            TransferInfoFile tf;
            DataRow row;

            if (TORLATIXCommon.Application.Configuration != null && !string.IsNullOrEmpty(planFilePath))
            {
                settings = TORLATIXCommon.Application.Configuration.GetSetting("Presets_PlanName");

                if (settings != null && settings.Length > 0)
                {
                    planName = TORLATIX.Core.BaseConfig.Scalar<string>(settings, 0);

                    if (!string.IsNullOrEmpty(planName))
                    {
                        tf = new TransferInfoFile();
                        // The row takes its columns from the "Transfer" table of TransferInfoFile.
                        // Only the name and date vary; every other field is a fixed placeholder
                        // for the user to edit.
                        row = tf.Tables["Transfer"].NewRow();

                        row["T_Name"] = planName;
                        row["T_Date"] = DateTime.Today;
                        row["T_Version"] = "1.0.0.0";
                        row["T_Description"] = "VX default service host transfer file";
                        row["T_Method"] = (int)TransferMethod.Distribution;
                        row["T_FtpHostName"] = "ftp://192.168.254.X";
                        row["T_FtpUserName"] = "FTP-User";
                        row["T_FtpPassword"] = "";
                        row["T_FtpRemoteDir"] = "/Downloads";
                        row["T_NetHostName"] = @"\\Server";
                        row["T_NetUserName"] = @"Domain\User";
                        row["T_NetPassword"] = "";
                        row["T_NetRemoteDir"] = @"\FTP-User\Downloads";
                        row["T_FileHostName"] = @"C:";
                        row["T_FileUserName"] = "";
                        row["T_FilePassword"] = "";
                        row["T_FileRemoteDir"] = @"\FTP-User\Downloads";

                        tf.Tables["Transfer"].Rows.Add(row);
                        tf.Tables["Transfer"].AcceptChanges();

                        // Any earlier file at this path is deleted before the single-row transfer
                        // table is written as XML.
                        TORLATIX.Core.CoreLib.DeleteFile(planFilePath);
                        tf.WriteXml(planFilePath);
                    }
                }
            }
        }
    }
}
