/*
 * A comment on a work order or task as GetWorkOrderComments reads it; every value member is
 * nullable, so fields absent from the JSON stay null. WorkOrderUpdate holds a list of these, and
 * the two JsonIgnore members attach SECINSP or NODINSP entities in memory without being
 * serialized.
 */
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderComment
    {
        public int? CommentId { get; set; }

        public int? WorkOrderId { get; set; }

        public int? WorkOrderTaskId { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public DateTime? CreatedDate { get; set; }

        public string ExternalCreatedBy { get; set; }

        public string ExternalLastUpdatedBy { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        [JsonIgnore]
        public SECINSP VxInspection { get; set; }

        [JsonIgnore]
        public NODINSP VxNodInspection { get; set; }
    }
}
