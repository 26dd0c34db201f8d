/*
 * Body that UpdateWorkOrderCustomData sends by PUT: numeric custom field values for one work
 * order, grouped into three lists.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class CustomData
    {
        public string User { get; set; }
        public int WorkOrderId { get; set; }
        /// <summary>
        /// Public fields, which Newtonsoft serializes like properties; each list starts empty, so
        /// it goes out as [] instead of being dropped as null.
        /// </summary>
        public List<CustomDataItem> ActivityCustomDataItems = new List<CustomDataItem>();
        public List<CustomDataItem> GlobalCustomDataItems = new List<CustomDataItem>();
        public List<CustomDataItem> ServicingDepartmentCustomDataItems = new List<CustomDataItem>();
    }

    public class CustomDataItem
    {
        public string customFieldName { get; set; }
        public decimal numericValue { get; set; }
    }
}
