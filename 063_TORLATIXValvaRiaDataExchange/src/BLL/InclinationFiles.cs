/*
 * Turns the inclination measurement files referenced by an import into measurement rows and
 * measurement-point rows of the import's user data set. Each row of the import's inclination table
 * names a file relative to the folder of the first original import file. It also gives a type that
 * selects the target tables and the owning inspection key. A missing file produces a warning in
 * both loggers and is skipped, while the others are loaded and copied field by field.
 */
using System;
using System.Data;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class InclinationFiles
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.InclinationFiles";
        private const string WARNINGS = "WARNINGS";

        public void CopyInclinationFiles(FileName fileName, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            // Reads element 0, so the original import file list must not be empty. If that folder
            // does not exist, nothing is added and no warning is written.
            var oldMediaPath = Path.GetDirectoryName(fileName.OriginalImportFileList[0]);
            if (oldMediaPath != null && Directory.Exists(oldMediaPath))
            {
                foreach (DataRow row in fileName.InclinationFiles.Rows)
                {
                    var incFilePath = row["incFilePath"].ToString();
                    var camType = row["incType"].ToString();
                    var incInsFk = row["incInsFk"].ToString();

                    var inc = new TORLATIX.Core.LOGIC.Inclination();
                    if (!File.Exists(Path.Combine(oldMediaPath, incFilePath)))
                    {
                        // Both loggers are called directly here, so neither may be null once a
                        // referenced file is missing.
                        WriteTextLineInErrorLogger(errorLogger, WARNINGS, "Media target path does not exist!");
                        WriteTextLineInErrorLogger(processLogger, WARNINGS, Translation.Txt(CLASS_NAME, "NewMediaTargetPathMissing", "Media target path does not exist!"));
                        continue;
                    }
                    inc.Load(Path.Combine(oldMediaPath, incFilePath));

                    // The incType value works as a table-name prefix: a type T writes to the
                    // tables TMES and TMP.
                    var mesTable = fileName.ImportWcuserData.Tables[camType + "MES"];
                    var mesRow = mesTable.NewRow();
                    // The new key is kept so that every point row added below refers back to this
                    // measurement.
                    var mesFk = Guid.NewGuid();
                    mesRow["MES_PK"] = mesFk;
                    mesRow["MES_Inspection_FK"] = incInsFk;
                    mesRow["MES_Visa"] = inc.Visa;
                    mesRow["MES_Method"] = inc.Method;
                    mesRow["MES_X_Axis"] = Translation.Txt(CLASS_NAME, "TxtXAxis", "Start Offset/End Length/Scale Position/Unit");
                    mesRow["MES_X_StartRef"] = inc.StartOffset;
                    // The X end reference is derived from the start offset and the end length
                    // through CoreLib.AddDecimal rather than read from the file.
                    mesRow["MES_X_EndRef"] = CoreLib.AddDecimal(inc.StartOffset, inc.EndLength);
                    mesRow["MES_X_AxisFrom"] = inc.ScalePosition;
                    mesRow["MES_X_AxisUnit"] = inc.Unit;
                    mesRow["MES_Y_Axis"] = Translation.Txt(CLASS_NAME, "TxtYAxis", "Unit");
                    mesRow["MES_Y_AxisUnit"] = inc.Unit;
                    mesRow["MES_Z_Axis"] = Translation.Txt(CLASS_NAME, "TxtZAxis", "Start-/End-/Scale-Altitude/Unit");
                    mesRow["MES_Z_StartRef"] = inc.StartAltitude;
                    mesRow["MES_Z_EndRef"] = inc.EndAltitude;
                    mesRow["MES_Z_AxisFrom"] = inc.ScaleAltitude;
                    mesRow["MES_Z_AxisUnit"] = inc.Unit;
                    mesRow["MES_Type"] = "INC";
                    mesTable.Rows.Add(mesRow);

                    // Sort order restarts at 1 for each file and follows the order of inc.Points,
                    // so the third point gets 3.
                    var indexMp = 1;
                    foreach (var incPoint in inc.Points)
                    {
                        var mpTable = fileName.ImportWcuserData.Tables[camType + "MP"];
                        var mpRow = mpTable.NewRow();
                        mpRow["MP_PK"] = Guid.NewGuid();
                        mpRow["MP_Measurement_FK"] = mesFk;
                        mpRow["MP_X_Value"] = incPoint.m_X;
                        mpRow["MP_Y_Value"] = incPoint.m_Y;
                        mpRow["MP_SortOrder"] = indexMp++;
                        mpTable.Rows.Add(mpRow);
                    }
                }
            }
        }

        /// <summary>
        /// Each line is stamped with local time down to seven fractional-second digits, followed by
        /// the type label and the message. It is flushed at once.
        /// </summary>
        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            logger.WriteTextLine(
                $"{DateTime.Now:yyyy-MM-dd HH\\:mm\\:ss\\:fffffff} {type} {message}");
            logger.Flush();
        }
    }
}
