/*
 * Attribute that carries an export name and an order number, both set by the constructor and
 * changeable afterwards through the properties.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities
{
    public class NZPIM4ExportAttribute : Attribute
    {
        public NZPIM4ExportAttribute(string name, int orderNo)
        {
            Name = name;
            OrderNo = orderNo;
        }

        public string Name { get; set; }
        public int OrderNo { get; set; }
    }
}
