using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class NodeProfile: WCEntityObjectBase
    {
        //<generated - do not edit
        public int? OBJ_SortOrder { get; set; }
        public string OBJ_Key { get; set; }
        /// <summary>
        /// Asset identifier
        /// </summary>
        public string OBJ_AssetNumber { get; set; }
        public string OBJ_Shape { get; set; }
        public string OBJ_NodeType { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_Profile { get; set; }
        /// <summary>
        /// The profile state typically displays the precision of the profile representation, e.g. is estimated or measured. 
        /// </summary>
        public string OBJ_ProfileState { get; set; }
        public string OBJ_Group { get; set; }
        public string OBJ_GroupNo { get; set; }
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        /// <summary>
        /// In m, the vertical distance between surface and invert
        /// </summary>
        public decimal? OBJ_DepthToInvert { get; set; }
        public Guid? OBJ_Location_REF { get; set; }
        public Guid OBJ_Project_FK { get; set; }
        /// <summary>
        /// Same as ID or primary key
        /// </summary>
        public Guid OBJ_PK { get; set; }
        public Guid INS_PK { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public string INS_PhotoRef { get; set; }
        public string INS_PhotoMedia { get; set; }
        public string INS_VideoRef { get; set; }
        public string INS_VideoMedia { get; set; }
        /// <summary>
        /// Reporting additional settings (traktion side, drift, additional inspection result, citypather and personal notes)
        /// </summary>
        public string INS_Spare1 { get; set; }
        /// <summary>
        /// Reporting additional settings  (how to use, circumstances boundary conditions, further use, citypather and personal notes)
        /// </summary>
        public string INS_Spare2 { get; set; }
        /// <summary>
        /// Reporting additional settings (purpose of investigation, citypather and personal notes)
        /// </summary>
        public string INS_Spare3 { get; set; }
        /// <summary>
        /// Reporting additional settings (removal reason, remedial work measures, citypather and personal notes)
        /// </summary>
        public string INS_Spare4 { get; set; }
        /// <summary>
        /// Reporting additional settings (rating, citypather and personal notes)
        /// </summary>
        public string INS_Spare5 { get; set; }
        public bool V_INS_Abandoned { get; set; } //alias since combit problems
        //>

        //<generated - do not edit
        // Street / City / Country handled via template tokens
        public string OBJ_Street { get; set; }
        public string OBJ_City { get; set; }
        //>

        //<Skipped properties
        // INS_Recorder via template tokens
        //>

    }
}
