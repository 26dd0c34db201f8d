using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// Media file attached to one observation, linked through OMM_Observation_FK.
    /// </summary>
    public class ReportObsMM : WCEntityObjectBase
    {
        /// <summary>
        /// Bildspalte
        /// </summary>
        public string OMM_Type { get; set; }
        /// <summary>
        /// Bilddatei
        /// </summary>
        public string OMM_FileName { get; set; }
        /// <summary>
        /// Quelle
        /// </summary>
        public string OMM_Key { get; set; }
        /// <summary>
        /// (Deprecated) Replaced by OMM_Key
        /// </summary>
        public string OMM_FileNo { get; set; }
        /// <summary>
        /// Pfad
        /// </summary>
        public string OMM_FilePath { get; set; }
        /// <summary>
        /// Observation Id
        /// </summary>
        public Guid OMM_Observation_FK { get; set; }
        /// <summary>
        /// OMM_FileNo always holds a marker text instead of data, so templates still binding it
        /// show that OMM_Key is to be used.
        /// </summary>
        public ReportObsMM():base()
        {
            OMM_FileNo = "Deprecated: use OMM_Key";
        }
        public override string ToString()
        {
            return $"{OMM_FileName} {OMM_Observation_FK}";
        }
    }

}
