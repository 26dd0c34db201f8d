/*
 * Maps one class row under a required template key: key, type and description text, a nullable
 * numeric range, colors, two text fields and a button caption.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRCLASS
    {
        public System.Guid CLASS_PK { get; set; }
        public System.Guid CLASS_Template_FK { get; set; }
        public string CLASS_Key { get; set; }
        public string CLASS_Type { get; set; }
        /// <summary>
        /// Both range bounds are nullable decimals and independent; either may be missing, and no
        /// order between them is kept here.
        /// </summary>
        public Nullable<decimal> CLASS_NumberFrom { get; set; }
        public Nullable<decimal> CLASS_NumberTo { get; set; }
        public string CLASS_Description { get; set; }
        public Nullable<int> CLASS_Color { get; set; }
        public string CLASS_TextA { get; set; }
        public string CLASS_TextB { get; set; }
        public Nullable<int> CLASS_ButtonColor { get; set; }
        public string CLASS_ButtonCaption { get; set; }
        public Nullable<int> CLASS_SortOrder { get; set; }
        public Nullable<decimal> CLASS_SysData { get; set; }
        public Nullable<DateTime> CLASS_Deleted { get; set; }
        public Nullable<DateTime> CLASS_TimeStamp { get; set; }
    }
}
