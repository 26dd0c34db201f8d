/*
 * Body that UpdateWorkOrderInspection sends by PUT to set one inspection's reading.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class InspectionUpdateRequest
    {
        public int InspectionWorkOrderId { get; set; }

        public string InspectionReading { get; set; }
    }
}
