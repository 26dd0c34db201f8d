/*
 * Stores one tax entry with two descriptions, two percentages, two values, an account number, a
 * tax number and a control value. It has no relations and computes nothing, so applying a
 * percentage or value to an amount is done by whatever code reads the entry.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class TAX
    {
        public Guid TX_PK { get; set; }
        public string TX_Key { get; set; }
        public string TX_Type { get; set; }
        public string TX_Description1 { get; set; }
        public string TX_Description2 { get; set; }
        public decimal? TX_Percentage1 { get; set; }
        public decimal? TX_Percentage2 { get; set; }
        public decimal? TX_Value1 { get; set; }
        public decimal? TX_Value2 { get; set; }
        public string TX_Position { get; set; }
        public string TX_AccountNo { get; set; }
        public string TX_TaxNumber { get; set; }
        public long? TX_Control { get; set; }
        public int? TX_SortOrder { get; set; }
        public decimal? TX_SysData { get; set; }
        public DateTime? TX_Deleted { get; set; }
        public DateTime? TX_TimeStamp { get; set; }
    }
}
