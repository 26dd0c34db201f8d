/*
 * Holds one class entry tied to a template by the required CLASS_Template_FK Guid, with optional
 * description, text, colours and a button caption. There is no navigation property for the
 * template.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METACLASS
    {
        public Guid CLASS_PK { get; set; }
        public Guid CLASS_Template_FK { get; set; }
        public string CLASS_Key { get; set; }
        public string CLASS_Type { get; set; }
        /// <summary>
        /// CLASS_NumberFrom and CLASS_NumberTo are independent nullable decimals, and nothing here
        /// keeps them in order.
        /// </summary>
        public decimal? CLASS_NumberFrom { get; set; }
        public decimal? CLASS_NumberTo { get; set; }
        public string CLASS_Description { get; set; }
        public int? CLASS_Color { get; set; }
        public string CLASS_TextA { get; set; }
        public string CLASS_TextB { get; set; }
        public int? CLASS_ButtonColor { get; set; }
        public string CLASS_ButtonCaption { get; set; }
        public int? CLASS_SortOrder { get; set; }
        public decimal? CLASS_SysData { get; set; }
        public DateTime? CLASS_Deleted { get; set; }
        public DateTime? CLASS_TimeStamp { get; set; }
    }
}
