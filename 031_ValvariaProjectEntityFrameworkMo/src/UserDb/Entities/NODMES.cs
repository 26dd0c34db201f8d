/*
 * Represents one measurement with up to three described axes, test timing and tolerance values,
 * and a collection of NODMP points. A measurement can belong to an inspection (NODINSP) or a
 * building (NODBLDG) through two optional foreign keys, each paired with a navigation property. It
 * also keeps an optional job Guid that has no navigation. Each NODMP point refers back to its
 * measurement through its required MP_Measurement_FK.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODMES
    {
        /// <summary>
        /// New measurements start with an empty NODMP set, so points can be added before the
        /// measurement is saved.
        /// </summary>
        public NODMES()
        {
            NODMP = new HashSet<NODMP>();
        }

        public Guid MES_PK { get; set; }
        /// <summary>
        /// All three owner keys are nullable, and nothing here checks them against each other. A
        /// row may therefore have an inspection, a building, both or neither, and code that needs
        /// an owner must test each key.
        /// </summary>
        public Guid? MES_Job_FK { get; set; }
        public Guid? MES_Inspection_FK { get; set; }
        public Guid? MES_Building_FK { get; set; }
        public string MES_Type { get; set; }
        public string MES_Name { get; set; }
        public string MES_Method { get; set; }
        public int? MES_Number { get; set; }
        public DateTime? MES_Date { get; set; }
        public string MES_Description { get; set; }
        public string MES_Visa { get; set; }
        /// <summary>
        /// X, Y and Z each use the same group of columns: a name, start and end references, from
        /// and to bounds, a unit, a dimension and an int colour. Code that handles one axis can be
        /// repeated for the other two.
        /// </summary>
        public string MES_X_Axis { get; set; }
        public decimal? MES_X_StartRef { get; set; }
        public decimal? MES_X_EndRef { get; set; }
        public decimal? MES_X_AxisFrom { get; set; }
        public decimal? MES_X_AxisTo { get; set; }
        public string MES_X_AxisUnit { get; set; }
        public decimal? MES_X_Dim { get; set; }
        public int? MES_X_Color { get; set; }
        public string MES_Y_Axis { get; set; }
        public decimal? MES_Y_StartRef { get; set; }
        public decimal? MES_Y_EndRef { get; set; }
        public decimal? MES_Y_AxisFrom { get; set; }
        public decimal? MES_Y_AxisTo { get; set; }
        public string MES_Y_AxisUnit { get; set; }
        public decimal? MES_Y_Dim { get; set; }
        public int? MES_Y_Color { get; set; }
        public string MES_Z_Axis { get; set; }
        public decimal? MES_Z_StartRef { get; set; }
        public decimal? MES_Z_EndRef { get; set; }
        public decimal? MES_Z_AxisFrom { get; set; }
        public decimal? MES_Z_AxisTo { get; set; }
        public string MES_Z_AxisUnit { get; set; }
        public decimal? MES_Z_Dim { get; set; }
        public int? MES_Z_Color { get; set; }
        public string MES_StartPoint { get; set; }
        public string MES_EndPoint { get; set; }
        public long? MES_Control { get; set; }
        public string MES_Reason { get; set; }
        public decimal? MES_WaterLevel { get; set; }
        public string MES_Weather { get; set; }
        public Guid? MES_Equipment_REF { get; set; }
        public int? MES_Procedure { get; set; }
        /// <summary>
        /// The slow-down and test durations are typed DateTime rather than TimeSpan. Whoever writes
        /// these columns and whoever reads them must agree on how a length of time is encoded in a
        /// date-time value.
        /// </summary>
        public DateTime? MES_SlowDownDuration { get; set; }
        public decimal? MES_TestValue { get; set; }
        public DateTime? MES_TestDuration { get; set; }
        public decimal? MES_AllowedLoss { get; set; }
        public decimal? MES_MinAllowed { get; set; }
        public DateTime? MES_TimeStart { get; set; }
        public DateTime? MES_TimeSlowDown { get; set; }
        public DateTime? MES_TimeTestStart { get; set; }
        public DateTime? MES_TimeTestEnd { get; set; }
        public DateTime? MES_TimeEnd { get; set; }
        public decimal? MES_Precision { get; set; }
        public bool? MES_GelActive { get; set; }
        public decimal? MES_GelAmount { get; set; }
        public Guid? MES_Point_REF { get; set; }
        public string MES_Quality { get; set; }
        /// <summary>
        /// Values can be stored as text in MES_TxtValues or as raw bytes in MES_BinValues. This
        /// class does not convert between the two.
        /// </summary>
        public string MES_TxtValues { get; set; }
        public byte[] MES_BinValues { get; set; }
        public decimal? MES_CorrectionValue { get; set; }
        public string MES_Memo { get; set; }
        public int? MES_SortOrder { get; set; }
        public decimal? MES_SysData { get; set; }
        public DateTime? MES_Deleted { get; set; }
        public DateTime? MES_TimeStamp { get; set; }

        public virtual NODBLDG MES_Building_FKNavigation { get; set; }
        public virtual NODINSP MES_Inspection_FKNavigation { get; set; }
        public virtual ICollection<NODMP> NODMP { get; set; }
    }
}
