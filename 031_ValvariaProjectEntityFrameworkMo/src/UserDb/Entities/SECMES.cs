/*
 * Holds one measurement record: descriptions of up to three axes, timing columns, and values in
 * both text and binary form. The constructor starts SECMP as an empty HashSet so points can be
 * added at once. SECMP rows link back through MP_Measurement_FK, and this class links up to
 * SECINSP through MES_Inspection_FK. No property validates or derives anything, so consistency
 * rules are left to callers.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class SECMES
    {
        public SECMES()
        {
            this.SECMP = new HashSet<SECMP>();
        }
    
        public System.Guid MES_PK { get; set; }
        /// <summary>
        /// Job, inspection and socket keys are all nullable, so a measurement can be held with none
        /// set; only the inspection key has a navigation property.
        /// </summary>
        public Nullable<System.Guid> MES_Job_FK { get; set; }
        public Nullable<System.Guid> MES_Inspection_FK { get; set; }
        public Nullable<System.Guid> MES_Socket_FK { get; set; }
        public string MES_Type { get; set; }
        public string MES_Name { get; set; }
        public string MES_Method { get; set; }
        public Nullable<int> MES_Number { get; set; }
        public Nullable<System.DateTime> MES_Date { get; set; }
        public string MES_Description { get; set; }
        public string MES_Visa { get; set; }
        /// <summary>
        /// X, Y and Z each have the same eight properties: axis string, start and end references,
        /// from and to bounds, unit, dimension and colour. No bound is checked against another, so
        /// AxisFrom 5 with AxisTo 2 is accepted.
        /// </summary>
        public string MES_X_Axis { get; set; }
        public Nullable<decimal> MES_X_StartRef { get; set; }
        public Nullable<decimal> MES_X_EndRef { get; set; }
        public Nullable<decimal> MES_X_AxisFrom { get; set; }
        public Nullable<decimal> MES_X_AxisTo { get; set; }
        public string MES_X_AxisUnit { get; set; }
        public Nullable<decimal> MES_X_Dim { get; set; }
        public Nullable<int> MES_X_Color { get; set; }
        public string MES_Y_Axis { get; set; }
        public Nullable<decimal> MES_Y_StartRef { get; set; }
        public Nullable<decimal> MES_Y_EndRef { get; set; }
        public Nullable<decimal> MES_Y_AxisFrom { get; set; }
        public Nullable<decimal> MES_Y_AxisTo { get; set; }
        public string MES_Y_AxisUnit { get; set; }
        public Nullable<decimal> MES_Y_Dim { get; set; }
        public Nullable<int> MES_Y_Color { get; set; }
        public string MES_Z_Axis { get; set; }
        public Nullable<decimal> MES_Z_StartRef { get; set; }
        public Nullable<decimal> MES_Z_EndRef { get; set; }
        public Nullable<decimal> MES_Z_AxisFrom { get; set; }
        public Nullable<decimal> MES_Z_AxisTo { get; set; }
        public string MES_Z_AxisUnit { get; set; }
        public Nullable<decimal> MES_Z_Dim { get; set; }
        public Nullable<int> MES_Z_Color { get; set; }
        public string MES_StartPoint { get; set; }
        public string MES_EndPoint { get; set; }
        public Nullable<long> MES_Control { get; set; }
        public string MES_Reason { get; set; }
        public Nullable<decimal> MES_WaterLevel { get; set; }
        public string MES_Weather { get; set; }
        public Nullable<System.Guid> MES_Equipment_REF { get; set; }
        public Nullable<int> MES_Procedure { get; set; }
        public Nullable<System.DateTime> MES_SlowDownDuration { get; set; }
        public Nullable<decimal> MES_TestValue { get; set; }
        public Nullable<System.DateTime> MES_TestDuration { get; set; }
        public Nullable<decimal> MES_AllowedLoss { get; set; }
        public Nullable<decimal> MES_MinAllowed { get; set; }
        /// <summary>
        /// The five timestamps are independent nullable values; nothing orders them, so a test end
        /// before its start is stored unchanged.
        /// </summary>
        public Nullable<System.DateTime> MES_TimeStart { get; set; }
        public Nullable<System.DateTime> MES_TimeSlowDown { get; set; }
        public Nullable<System.DateTime> MES_TimeTestStart { get; set; }
        public Nullable<System.DateTime> MES_TimeTestEnd { get; set; }
        public Nullable<System.DateTime> MES_TimeEnd { get; set; }
        public Nullable<decimal> MES_Precision { get; set; }
        public Nullable<bool> MES_GelActive { get; set; }
        public Nullable<decimal> MES_GelAmount { get; set; }
        public string MES_Quality { get; set; }
        public Nullable<decimal> MES_CorrectionValue { get; set; }
        /// <summary>
        /// Values can sit in text, in a byte array or both, and the class does not keep them in
        /// agreement; the getter hands out the same array, so changes by one caller reach all
        /// holders.
        /// </summary>
        public string MES_TxtValues { get; set; }
        public byte[] MES_BinValues { get; set; }
        public string MES_Memo { get; set; }
        public Nullable<System.Guid> MES_Point_REF { get; set; }
        public Nullable<int> MES_SortOrder { get; set; }
        public Nullable<decimal> MES_SysData { get; set; }
        public Nullable<System.DateTime> MES_Deleted { get; set; }
        public Nullable<System.DateTime> MES_TimeStamp { get; set; }
    
        public virtual SECINSP MES_Inspection_FKNavigation { get; set; }
        public virtual ICollection<SECMP> SECMP { get; set; }
    }
}
