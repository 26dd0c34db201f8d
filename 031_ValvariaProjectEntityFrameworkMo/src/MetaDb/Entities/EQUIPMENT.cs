/*
 * Describes one piece of equipment through a large set of nullable descriptive, purchase,
 * operating and accounting properties around the required EQ_PK key. It is the shared end of four
 * collections: EQINTX ties it to INTERFACE records, EQOPX to OPERATOR records, EQSENS holds its
 * sensors, and WGEQX holds its WGEQX entries. The constructor fills all four with empty HashSets,
 * so callers can add links to a new instance straight away.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class EQUIPMENT
    {
        /// <summary>
        /// This is the only place the collections are set. A later setter call can still replace
        /// any of them, including with null.
        /// </summary>
        public EQUIPMENT()
        {
            EQINTX = new HashSet<EQINTX>();
            EQOPX = new HashSet<EQOPX>();
            EQSENS = new HashSet<EQSENS>();
            WGEQX = new HashSet<WGEQX>();
        }

        public Guid EQ_PK { get; set; }
        /// <summary>
        /// The _REF Guids are plain nullable values with no navigation property, unlike the _FK
        /// keys on the link classes, so nothing in this class ties them to a loaded object.
        /// </summary>
        public Guid? EQ_Equipment_REF { get; set; }
        public Guid? EQ_Responsible_REF { get; set; }
        public Guid? EQ_Participant_REF { get; set; }
        public string EQ_Key { get; set; }
        public string EQ_Type { get; set; }
        public string EQ_Display { get; set; }
        public string EQ_Description { get; set; }
        public string EQ_Brand { get; set; }
        public string EQ_Model { get; set; }
        public string EQ_LicenseTag { get; set; }
        public string EQ_InventoryNumber { get; set; }
        public string EQ_SerialNumber { get; set; }
        public string EQ_EnrollingNumber { get; set; }
        public string EQ_ChassisNumber { get; set; }
        public decimal? EQ_Weight { get; set; }
        public string EQ_Color { get; set; }
        public string EQ_PictureFile { get; set; }
        public byte[] EQ_PictureImage { get; set; }
        public int? EQ_NumberOfCrew { get; set; }
        public int? EQ_FunctionMask { get; set; }
        public DateTime? EQ_DateOfPurchase { get; set; }
        public decimal? EQ_PurchasePrice { get; set; }
        public string EQ_OperatingState { get; set; }
        public int? EQ_OperatingHours { get; set; }
        public decimal? EQ_MaintInterval { get; set; }
        public decimal? EQ_ServiceTime { get; set; }
        public string EQ_ContactVia { get; set; }
        public string EQ_ContactMail { get; set; }
        public string EQ_Tracking_ID { get; set; }
        public string EQ_IncomeAccount { get; set; }
        public string EQ_CostUnit { get; set; }
        public decimal? EQ_HourlyRate1 { get; set; }
        public decimal? EQ_HourlyRate2 { get; set; }
        public Guid? EQ_Interface_REF { get; set; }
        public string EQ_InterfaceType { get; set; }
        public string EQ_Foreign_REF { get; set; }
        public int? EQ_SortOrder { get; set; }
        public decimal? EQ_SysData { get; set; }
        public DateTime? EQ_Deleted { get; set; }
        public DateTime? EQ_TimeStamp { get; set; }

        public virtual ICollection<EQINTX> EQINTX { get; set; }
        public virtual ICollection<EQOPX> EQOPX { get; set; }
        public virtual ICollection<EQSENS> EQSENS { get; set; }
        public virtual ICollection<WGEQX> WGEQX { get; set; }
    }
}
