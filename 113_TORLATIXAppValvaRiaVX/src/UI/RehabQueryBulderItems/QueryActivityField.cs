/*
 * Plain data record for one activity entry of a query: a Guid key, three text fields, an optional
 * quantity, unit and price, several flags, an optional colour, type and length settings, sort
 * order and timestamp. It holds no logic, and its nullable members may be left unset.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public class QueryActivityField
    {
        public Guid Pk { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public decimal? Quantity1 { get; set; }
        public string Unit { get; set; }
        public decimal? Price1 { get; set; }
        public bool WholeLength { get; set; }
        public int? Color { get; set; }
        public bool FixedPrice { get; set; }
        public bool GoverningPosition { get; set; }
        public string Type { get; set; }
        public long? ObjectType { get; set; }
        public string LengthType { get; set; }
        public string DefaultLengthUnit { get; set; }
        public int? SortOrder { get; set; }
        public decimal? SysData { get; set; }
        public DateTime? TimeStamp { get; set; }
        public string WorkProc { get; set; }
        public string Position { get; set; }
    }
}
