/*
 * Holds the references and text values of an exported group; each Guid reference is nullable, so
 * an unset link stays null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Models
{
    internal class ExprotedGroupModel
    {
        public Guid? ClientRef { get; set; }
        public Guid? ContractoRef { get; set; }
        public string City { get; set; }
        public string ReasonOfInspection { get; set; }
        public string InspectionMethod { get; set; }
        public Guid? LocationRef { get; set; }
        public Guid? JobRef { get; set; }
    }
}
