using TORLATIX.ValvaRia.Database;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class ReportProject : WCEntityObjectBase
    {
        //<generated - do not edit
        public Guid PRJ_PK { get; set; }
        public string PRJ_Key { get; set; }
        public string PRJ_Memo { get; set; }
        public string PRJ_Number { get; set; }
        public DateTime? PRJ_Date { get; set; }
        public Guid? PRJ_DefTemplate_REF { get; set; }
        public string PRJ_AdminDuty { get; set; }
        public string PRJ_Description { get; set; }
        public string PRJ_ObjectDescription { get; set; }
        public string PRJ_ObjectID { get; set; }
        public string PRJ_ObjectNumber { get; set; }
        public string PRJ_OfficeId { get; set; }
        public string PRJ_Perimeter { get; set; }
        public string PRJ_Reference { get; set; }
        public string PRJ_Type { get; set; }
        public string PRJ_Country { get; set; }
        //>
    }
}
