/*
 * Describes one packer with length and diameter values and a required manufacturer.
 * PAC_Manufacturer_FK is a non-nullable Guid, so each packer points at a PARTICIPANT, whose PACKER
 * collection holds the reverse side.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class PACKER
    {
        public Guid PAC_PK { get; set; }
        public Guid PAC_Manufacturer_FK { get; set; }
        public string PAC_Key { get; set; }
        public string PAC_Description { get; set; }
        public decimal? PAC_Length { get; set; }
        public decimal? PAC_OuterDiameter { get; set; }
        public decimal? PAC_InnerDiameter { get; set; }
        public int? PAC_SortOrder { get; set; }
        public decimal? PAC_SysData { get; set; }
        public DateTime? PAC_Deleted { get; set; }
        public DateTime? PAC_TimeStamp { get; set; }

        public virtual PARTICIPANT PAC_Manufacturer_FKNavigation { get; set; }
    }
}
