using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    internal class TransferModel
    {
        /// <summary>
        /// This can be any type of object, it depends of the type of ValvaRia interface that called video transfer
        /// Main Asset: SECTION, LATERAL, NODE (can be null if a new inspection is being created)
        /// Request Report: SECTION, LATERAL, NODE, RENO_SECTION
        /// Project Plans: PTASK, PTASK_LINK, PTASK_SECTION, PSPACE, PSPACE_BLOCK, PFLOW
        /// </summary>
        public object Object { get; set; }

        /// <summary>
        /// This is used only if transfer was called from within Project Planning or PostInspection Processing, it contains the INSPECTION object
        /// </summary>
        public object InspectionObject { get; set; }
    }
}
