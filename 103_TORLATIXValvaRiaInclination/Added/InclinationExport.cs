using System;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Inclination
{
    /// <summary>
    /// The inclination export of VX's measurement tools (MainForm's MEASSUREMENT_TEMPERATURE tool):
    /// the inclination readings of the chosen sections written out as files.
    /// </summary>
    public static class InclinationExport
    {
        /// <summary>
        /// Writes the processed readings (distance, inclination, altitude) of each section inspection
        /// that holds an inclination measurement into one semicolon separated file, in a new folder
        /// of the temporary path, and returns the last file written (null when no section has one).
        /// </summary>
        public static string GetExportData(this ObjectSet<SECMES> measurements, Guid[] sectionIds)
        {
            var context = (WCUSEREntities)measurements.Context;
            var inspectionIds = (from mes in context.SECMES
                                 join insp in context.SECINSP on mes.MES_Inspection_FK equals insp.INS_PK
                                 where sectionIds.Contains(insp.INS_Section_FK) && mes.MES_Type == "INC" && mes.MES_Deleted == null
                                 select insp.INS_PK).Distinct().ToList();

            string folder = Path.Combine(Path.GetTempPath(), "TORLATIX", "InclinationExport", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            string lastFile = null;
            foreach (var inspectionId in inspectionIds)
            {
                var inclination = new ValvaRiaInclination(inspectionId, context, "m");
                if (!inclination.CheckExistence() || !inclination.ReadDataFromDB())
                    continue;
                inclination.Filter(false);

                var text = new StringBuilder("Distance [m];Inclination [%];Altitude [m]").AppendLine();
                foreach (var point in inclination.Measurement)
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:F3};{1:F3};{2:F4}", point.Distance, point.Inclination, point.Altitude));

                Directory.CreateDirectory(folder);
                lastFile = Path.Combine(folder, string.Join("_", (inclination.SecMesName ?? inspectionId.ToString()).Split(Path.GetInvalidFileNameChars())) + "_" + inspectionId.ToString("N").Substring(0, 8) + ".csv");
                File.WriteAllText(lastFile, text.ToString());
            }
            return lastFile;
        }
    }
}
