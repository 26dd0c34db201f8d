/*
 * One object offered for a job; Id stays null until a stored link row exists.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    public class AssociatedItemModel
    {
        public Guid? Id { get; set; }
        public string Type { get; set; }
        public string Key { get; set; }
        public Guid ItemId { get; set; }
    }
}
