/*
 * Flat report row for one section that joins its object fields (shape, sizes, length, end node
 * references, project, grouping) with one inspection's fields (start date, photo and video
 * references, inspected length). It also carries an abandoned flag and a multiple-inspection flag.
 * It adds no logic to WCEntityObjectBase, and every value is set through its public properties.
 */
using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class SectionProfile : WCEntityObjectBase
    {
        public int? OBJ_SortOrder { get; set; }
        public string OBJ_Key { get; set; }
        /// <summary>
        /// Asset identifier
        /// </summary>
        public string OBJ_AssetNumber { get; set; }
        public string OBJ_Shape { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_Profile { get; set; }
        public string OBJ_ProfileState { get; set; }
        public string OBJ_Number { get; set; }
        public string OBJ_SectionType { get; set; }
        /// <summary>
        /// Both sizes are nullable, so a missing dimension stays null instead of reading as zero.
        /// </summary>
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public decimal? OBJ_Length { get; set; }
        public Guid? OBJ_FromNode_REF { get; set; }
        public Guid? OBJ_ToNode_REF { get; set; }
        public Guid? OBJ_FromLocation_REF { get; set; }
        /// <summary>
        /// Non-nullable, so an unset project key reads as Guid.Empty rather than null.
        /// </summary>
        public Guid OBJ_Project_FK { get; set; }
      
        /// <summary>
        /// Like INS_PK below, this is a plain Guid that stays Guid.Empty until it is assigned.
        /// </summary>
        public Guid OBJ_PK { get; set; }
        public string OBJ_System { get; set; }
        public string OBJ_Usage { get; set; }
        public string OBJ_Group { get; set; }
        public string OBJ_GroupNo { get; set; }

        public Guid INS_PK { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public string INS_PhotoRef { get; set; }
        public string INS_PhotoMedia { get; set; }
        public string INS_VideoRef { get; set; }
        public string INS_VideoMedia { get; set; }
        public string INS_VideoType { get; set; }
        /// <summary>
        /// Nullable, so a missing inspected length can be told apart from a measured length of
        /// zero.
        /// </summary>
        public decimal? INS_InspectedLength { get; set; }
        public bool V_INS_Abandoned { get; set; } //alias since combit problems
                                                  // INS_Recorder via template tokens

        // Street / City / Country handled via template tokens
        public string OBJ_Street { get; set; }
        public string OBJ_City { get; set; }
        public string INS_RateManual { get; set; }

        /// <summary>
        /// Same name and type as the flag in ProfileMultipleInspection.
        /// </summary>
        public bool V_multipleInspection { get; set; }

    }
}
