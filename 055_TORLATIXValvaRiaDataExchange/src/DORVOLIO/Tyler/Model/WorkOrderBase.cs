/*
 * A work order as the workorders OData endpoint returns it; the queries expand asset, so Asset is
 * filled when the order has one. GetWorkOrderListItems skips orders whose Asset is null, and
 * CustomStatus becomes the list item's UserStatus. VxJob attaches a JOB entity in memory only.
 */
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderBase
    {
        public int WorkOrderId { get; set; }

        public string Description { get; set; }

        public DateTime DateEntered { get; set; }

        public string Number { get; set; }

        public string Status { get; set; }

        public int RequestingDepartmentId { get; set; }

        public int ServicingDepartmentId { get; set; }

        public int? ActivityId { get; set; }

        public int? AssetId { get; set; }

        public string CustomStatus { get; set; }

        public WorkOrderAsset Asset { get; set; }

        #region

        /// <summary>
        /// JsonIgnore keeps it out of JSON in both directions.
        /// </summary>
        [JsonIgnore]
        public JOB VxJob { get; set; }

        #endregion

    }
}
