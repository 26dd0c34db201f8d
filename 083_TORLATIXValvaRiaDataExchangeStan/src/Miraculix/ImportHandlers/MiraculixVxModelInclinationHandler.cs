/*
 * Turns inclination media attached to section observations into measurement records. Each medium
 * of type INC is handled only if its file resolves inside the import file's folder and exists.
 * Such a file is loaded into an Inclination object, which yields one SECMES header linked to the
 * observation's inspection and one SECMP per loaded point with a running sort order. Axis captions
 * come from Translation with English fallbacks and are cut to 49 characters. Media whose path
 * leaves the folder, or whose file is absent, are skipped without any log entry.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.LOGIC;
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelInclinationHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Scope key passed to Translation for the axis captions below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.InclinationFiles";

        public MiraculixVxModelInclinationHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            // Media paths are resolved relative to the folder that holds the import file.
            var filePath = Path.GetDirectoryName(context.GetConfig<DataExchangeImportConfigMiraculix>().ImportFileName);
            foreach (SECOBSMM med in vxModel.SectionMedias.Where(x => x.OMM_Type == "INC"))
            {
                string fileName = Path.Combine(filePath, med.OMM_FilePath);
                Inclination incl = new Inclination();
                // The folder check runs first, so a path such as ..\x that resolves outside the
                // import folder is never opened.
                if (IsInsideFolder(filePath, fileName) && File.Exists(fileName))
                {
                    // First throws InvalidOperationException if no observation in the model
                    // carries this medium's observation key.
                    var inspectionPk = vxModel.SectionObservations.Where(x => x.OBS_PK == med.OMM_Observation_FK).Select(x => x.OBS_Inspection_FK).First();
                    incl.Load(fileName);

                    SECMES mes = new SECMES();
                    // A fresh key per header, which the points below reference through
                    // MP_Measurement_FK.
                    mes.MES_PK = Guid.NewGuid();
                    mes.MES_Inspection_FK = inspectionPk;
                    mes.MES_Visa = incl.Visa;
                    mes.MES_Method = incl.Method;

                    string xAxixText = Translation.Txt(CLASS_NAME, "TxtXAxis", "Start Offset/End Length/Scale Position/Unit");
                    //Die Überschrift darf nicht länger als 49 Zeichen sein (QSBnewAttr liefert hier 52)
                    if (xAxixText.Length > 49) {
                        xAxixText = xAxixText.Substring(0, 49);
                    }
                    mes.MES_X_Axis = xAxixText;
                    mes.MES_X_StartRef = incl.StartOffset;
                    // The X end reference is computed by CoreLib.AddDecimal from the start offset
                    // and the end length, not read from the file.
                    mes.MES_X_EndRef = CoreLib.AddDecimal(incl.StartOffset, incl.EndLength);
                    mes.MES_X_AxisFrom = incl.ScalePosition;
                    mes.MES_X_AxisUnit = incl.Unit;

                    mes.MES_Y_Axis = Translation.Txt(CLASS_NAME, "TxtYAxis", "Unit");
                    // Y, X and Z all use the unit read from the inclination file.
                    mes.MES_Y_AxisUnit = incl.Unit;


                    string zAxixText = Translation.Txt(CLASS_NAME, "TxtZAxis", "Start-/End-/Scale-Altitude/Unit");
                    //Die Überschrift darf nicht länger als 49 Zeichen sein (QSBnewAttr liefert hier 52)
                    if (zAxixText.Length > 49) {
                        zAxixText = zAxixText.Substring(0, 49);
                    }
                    mes.MES_Z_Axis = zAxixText;
                    mes.MES_Z_StartRef = incl.StartAltitude;
                    mes.MES_Z_EndRef = incl.EndAltitude;
                    mes.MES_Z_AxisFrom = incl.ScaleAltitude;
                    mes.MES_Z_AxisUnit = incl.Unit;
                    // Marks the measurement with the same INC type that selected the medium.
                    mes.MES_Type = "INC";
                    vxModel.MeasurementSections.Add(mes);

                    // The sort order restarts at 1 for each measurement and follows the order of
                    // the loaded points.
                    int sort = 1;
                    foreach (Inclination.Point pt in incl.Points)
                    {
                        SECMP mp = new SECMP();
                        mp.MP_PK = Guid.NewGuid();
                        mp.MP_Measurement_FK = mes.MES_PK;
                        mp.MP_X_Value = pt.m_X;
                        mp.MP_Y_Value = pt.m_Y;
                        mp.MP_SortOrder = sort++;

                        vxModel.MeasurementSectionPoints.Add(mp);
                    }
                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // An empty folder, as when the import file name has no directory part, is treated as
            // the current directory.
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling folder such as C:\data2 from matching the
            // base C:\data.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var full = Path.GetFullPath(path);
            // Both paths are made absolute first, so .. segments are resolved before the
            // case-insensitive prefix test.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
