/*
 * Maps one record to properties: a Guid key, an optional self-reference Guid, location,
 * geometry-text, drainage, scoring, mail and responsibility columns, and three navigation
 * collections to NODE, SECTION and TAPX. It has no logic beyond the constructor, which prepares
 * those collections. Almost every column is nullable, so a row can be partly filled.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class TECHASST
    {
        /// <summary>
        /// Starts each navigation collection as an empty HashSet, so code can add related NODE,
        /// SECTION or TAPX items to a new instance without a null check.
        /// </summary>
        public TECHASST()
        {
            this.NODE = new HashSet<NODE>();
            this.SECTION = new HashSet<SECTION>();
            this.TAPX = new HashSet<TAPX>();
        }

        /// <summary>
        /// Only this Guid is non-nullable; TEA_TechAsst_REF and the other *_REF Guids may be null,
        /// and the class holds only their keys, not the referenced records.
        /// </summary>
        public System.Guid TEA_PK { get; set; }
        public Nullable<System.Guid> TEA_TechAsst_REF { get; set; }
        public string TEA_ObjectKey { get; set; }
        public string TEA_ObjectType { get; set; }
        public string TEA_OldObjectType { get; set; }
        public string TEA_SubObject1 { get; set; }
        public string TEA_SubObject2 { get; set; }
        public Nullable<System.Guid> TEA_Location_REF { get; set; }
        public string TEA_LISA_GUID { get; set; }
        public Nullable<int> TEA_Order_ID { get; set; }
        public string TEA_State { get; set; }
        public string TEA_GEOName { get; set; }
        public Nullable<int> TEA_GEOObject { get; set; }
        public string TEA_GEOSoftware { get; set; }
        public string TEA_GEOType { get; set; }
        /// <summary>
        /// The shape is kept as text in a string; nothing in this class parses or validates it.
        /// </summary>
        public string TEA_Shape_WKT { get; set; }
        public Nullable<int> TEA_PolygonType { get; set; }
        public Nullable<int> TEA_YearOfConstruction { get; set; }
        public string TEA_YearOfConstructionText { get; set; }
        public string TEA_DrainageType { get; set; }
        public string TEA_SoilType { get; set; }
        public Nullable<bool> TEA_FloodArea { get; set; }
        public string TEA_ProtectionArea { get; set; }
        public string TEA_WasteWaterType { get; set; }
        public string TEA_GroundWater { get; set; }
        public string TEA_HazardSubstance { get; set; }
        public Nullable<int> TEA_RehabType { get; set; }
        /// <summary>
        /// Score and grade are separate nullable decimals; nothing here derives one from the other.
        /// </summary>
        public Nullable<decimal> TEA_OverallScore { get; set; }
        public Nullable<decimal> TEA_OverallGrade { get; set; }
        public string TEA_Memo { get; set; }
        public string TEA_ReqXYAccuracy { get; set; }
        public string TEA_ReqZAccuracy { get; set; }
        public Nullable<int> TEA_FunctionMask { get; set; }
        public Nullable<bool> TEA_IsDefault { get; set; }
        public Nullable<bool> TEA_ExistMap { get; set; }
        public string TEA_VVSNumber { get; set; }
        /// <summary>
        /// Discount is a nullable decimal, so fractional values keep their precision and an unset
        /// value stays null rather than zero.
        /// </summary>
        public Nullable<decimal> TEA_Discount { get; set; }
        public Nullable<bool> TEA_MailMerge { get; set; }
        public Nullable<int> TEA_MailLevel { get; set; }
        /// <summary>
        /// The mail date is a nullable DateTime, set apart from the mail merge flag and level
        /// beside it.
        /// </summary>
        public Nullable<DateTime> TEA_MailDate { get; set; }
        public string TEA_DispoMemo { get; set; }
        public Nullable<System.Guid> TEA_Responsible1_REF { get; set; }
        public Nullable<System.Guid> TEA_Responsible2_REF { get; set; }
        public Nullable<System.Guid> TEA_DefTemplate_REF { get; set; }
        public string TEA_Foreign_REF { get; set; }
        public string TEA_Path { get; set; }
        public Nullable<int> TEA_SortOrder { get; set; }
        public Nullable<decimal> TEA_SysData { get; set; }
        /// <summary>
        /// Deleted and TimeStamp are both nullable DateTimes, so either can be absent on a row.
        /// </summary>
        public Nullable<DateTime> TEA_Deleted { get; set; }
        public Nullable<DateTime> TEA_TimeStamp { get; set; }

        // navigation
        public virtual ICollection<NODE> NODE { get; set; }
        public virtual ICollection<SECTION> SECTION { get; set; }
        public virtual ICollection<TAPX> TAPX { get; set; }
    }
}
