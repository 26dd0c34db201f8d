/*
 * Values gathered for one work order: HighestSTR, HighestOPE, length surveyed, QOR, inspection
 * time, a status and comments; TylerStandardModel keeps a list of them. IsNode tells node from
 * other cases.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderUpdate
    {
        public int WorkOrderId { get; set; }

        public int HighestSTR { get; set; }

        public int HighestOPE { get; set; }

        public decimal? LengthSurveyed { get; set; }

        public string QOR { get; set; }

        public DateTime? InspectionDateAndTime { get; set; }

        public TylerEnums.WorkOrderStatus workOrderStatus { get; set; }

        public bool IsNode { get; set; }

        /// <summary>
        /// Public field started empty, so comments can be added without a null check.
        /// </summary>
        public List<WorkOrderComment> Comments = new List<WorkOrderComment>();
    }
}
