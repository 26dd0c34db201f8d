/*
 * Carries one boolean, V_multipleInspection, as a standalone report data field.
 */
namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class ProfileMultipleInspection
    {
        public bool V_multipleInspection { get; set; }
    }
}
