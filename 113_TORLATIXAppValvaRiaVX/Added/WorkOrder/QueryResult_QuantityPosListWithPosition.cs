using System;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// One row of the GAEB export's quantity list (WorkOrderJobOverviewDialog.PrepareInvoiceTable):
    /// the item number, the invoiced quantity and the object number of an item and include group,
    /// named as the query's columns.
    /// </summary>
    public class QueryResult_QuantityPosListWithPosition
    {
        public string ItemNo { get; set; }
        public decimal? Quantity2 { get; set; }
        public string OBJ_Number { get; set; }

        /// <summary>The invoiced quantity (the query's Quantity2).</summary>
        public decimal? Quantity => Quantity2;
    }
}
