/*
 * Carries a job reference and equipment serial numbers for XmlSerializer, with Create as a
 * shortcut that sets both in one call.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class ABI_V2
    {
        public static ABI_V2 Create(string jobReference, string equipmentSerialNumbers)
        {
            return new ABI_V2
            {
                INSPECTORS_JOB_REFERENCE = jobReference,
                EQUIPMENT_SERIAL_NUMBERS = equipmentSerialNumbers
            };
        }

        public string INSPECTORS_JOB_REFERENCE { get; set; }
        public string EQUIPMENT_SERIAL_NUMBERS { get; set; }

        /// <summary>
        /// Leaves the serial-number element out when it is null or empty; the job reference has no
        /// such check, so an empty one is written as an empty element.
        /// </summary>
        public bool ShouldSerializeEQUIPMENT_SERIAL_NUMBERS()
        {
            return !string.IsNullOrEmpty(EQUIPMENT_SERIAL_NUMBERS);
        }
    }
}
