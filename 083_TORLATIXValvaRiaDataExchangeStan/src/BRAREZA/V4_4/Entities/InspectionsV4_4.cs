/*
 * Extends the V4_2 inspection record for V4_4 with three more fields: a nullable pressure value, a
 * work order and a project.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class InspectionsV4_4 : InspectionsV4_2
    {
        public decimal? PressureValue { get; set; }
        public String WorkOrder { get; set; }

        public String Project { get; set; }

    }
}
