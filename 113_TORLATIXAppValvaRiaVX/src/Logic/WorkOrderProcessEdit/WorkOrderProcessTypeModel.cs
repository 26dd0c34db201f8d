/*
 * Pairs a key text with the Guid primary key of a work order process type.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    public class WorkOrderProcessTypeModel
    {
        public string Key { get; set; }

        public Guid PK { get; set; }
    }
}
