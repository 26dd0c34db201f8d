namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    ///<summary>
    ///The AdminBaseData class provides the base data for all administration classes inheriting it.
    ///</summary>
    public abstract class AdminBaseData
    {
        public string InspectionId { get; set; }

        public string ClientReference { get; set; }

        public string ClientName { get; set; }

        public string City { get; set; }

        public string Street { get; set; }

        public string InspectionStartDate { get; set; }

        public string InspectionStartTime { get; set; }

        public string OperatorName { get; set; }

    }
}
