/*
 * Holds one point of a NODMES measurement, which it must reference through MP_Measurement_FK. Its
 * per-axis values mirror the X, Y and Z axes defined on that measurement.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODMP
    {
        public Guid MP_PK { get; set; }
        public Guid MP_Measurement_FK { get; set; }
        public string MP_Key { get; set; }
        public int? MP_State { get; set; }
        /// <summary>
        /// Each axis keeps a raw value and a smoothed value side by side, and either can be null on
        /// its own.
        /// </summary>
        public decimal? MP_X_Value { get; set; }
        public decimal? MP_X_ValueSmoothed { get; set; }
        public decimal? MP_Y_Value { get; set; }
        public decimal? MP_Y_ValueSmoothed { get; set; }
        public decimal? MP_Z_Value { get; set; }
        public decimal? MP_Z_ValueSmoothed { get; set; }
        public decimal? MP_AddedValue { get; set; }
        public decimal? MP_GelCounter { get; set; }
        public int? MP_SortOrder { get; set; }
        public decimal? MP_SysData { get; set; }
        public DateTime? MP_Deleted { get; set; }
        public DateTime? MP_TimeStamp { get; set; }

        public virtual NODMES MP_Measurement_FKNavigation { get; set; }
    }
}
