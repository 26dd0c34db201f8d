/*
 * Holds one point of a SECMES measurement, tied to it by the required MP_Measurement_FK, with a
 * raw and a smoothed value per axis plus shared bookkeeping columns.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    
    public class SECMP
    {
        public System.Guid MP_PK { get; set; }
        public System.Guid MP_Measurement_FK { get; set; }
        public string MP_Key { get; set; }
        public Nullable<int> MP_State { get; set; }
        /// <summary>
        /// Raw and smoothed values sit side by side; this class does no smoothing, so each Smoothed
        /// column holds only what a caller writes.
        /// </summary>
        public Nullable<decimal> MP_X_Value { get; set; }
        public Nullable<decimal> MP_X_ValueSmoothed { get; set; }
        public Nullable<decimal> MP_Y_Value { get; set; }
        public Nullable<decimal> MP_Y_ValueSmoothed { get; set; }
        public Nullable<decimal> MP_Z_Value { get; set; }
        public Nullable<decimal> MP_Z_ValueSmoothed { get; set; }
        public Nullable<decimal> MP_AddedValue { get; set; }
        public Nullable<decimal> MP_GelCounter { get; set; }
        public Nullable<int> MP_SortOrder { get; set; }
        public Nullable<decimal> MP_SysData { get; set; }
        public Nullable<System.DateTime> MP_Deleted { get; set; }
        public Nullable<System.DateTime> MP_TimeStamp { get; set; }
    
        public virtual SECMES MP_Measurement_FKNavigation { get; set; }
    }
}
