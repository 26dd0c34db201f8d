/*
 * Maps one symbol row under a required template key, holding an icon by ID and by image bytes, a
 * color, and the bound column and value.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRSYMBOL
    {
        public System.Guid SYM_PK { get; set; }
        public System.Guid SYM_Template_FK { get; set; }
        public string SYM_Key { get; set; }
        public string SYM_Type { get; set; }
        public string SYM_Icon_ID { get; set; }
        /// <summary>
        /// Image bytes are stored in the row; a null array means none is stored.
        /// </summary>
        public byte[] SYM_Icon_Image { get; set; }
        public Nullable<int> SYM_Color { get; set; }
        public string SYM_Bound_Column { get; set; }
        public string SYM_Bound_Value { get; set; }
        public string SYM_ObsCode_Value { get; set; }
        public Nullable<int> SYM_SortOrder { get; set; }
        public Nullable<decimal> SYM_SysData { get; set; }
        public Nullable<DateTime> SYM_Deleted { get; set; }
        public Nullable<DateTime> SYM_TimeStamp { get; set; }
    }
}
