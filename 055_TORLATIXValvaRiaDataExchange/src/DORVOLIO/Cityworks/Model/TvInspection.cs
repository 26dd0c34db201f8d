/*
 * Extends the base TV inspection with its custom fields and observations. VxInspection links a
 * SECINSP entity and is kept out of JSON by JsonIgnore.
 */
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class TvInspection : TvInspectionBase
    {
        public List<InspCustField> InspCustFields { get; set; }
        public List<TvObservation> TvObservations { get; set; }

        [JsonIgnore]
        public SECINSP VxInspection { get; set; }
    }
}
