/*
 * Names the integers 0 through 16. Each axis pairs a raw and a Smoothed member at adjacent values:
 * X 5–6, Y 7–8, Z 9–10.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODMP
    {
        Unknown = 0, MP_PK = 1, MP_Measurement_FK = 2, MP_Key = 3, MP_State = 4, MP_X_Value = 5, MP_X_ValueSmoothed = 6, MP_Y_Value = 7,
        MP_Y_ValueSmoothed = 8, MP_Z_Value = 9, MP_Z_ValueSmoothed = 10, MP_AddedValue = 11, MP_GelCounter = 12, MP_SortOrder = 13, MP_SysData = 14, MP_Deleted = 15, MP_TimeStamp = 16
    }
}
