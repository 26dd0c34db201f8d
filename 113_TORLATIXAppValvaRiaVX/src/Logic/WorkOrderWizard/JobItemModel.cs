/*
 * Id and key of one non-deleted job for the job picker.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    public class JobItemModel
    {
        public Guid Id { get; set; }
        public string Key { get; set; }
    }
}
