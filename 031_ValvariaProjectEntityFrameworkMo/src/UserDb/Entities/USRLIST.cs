/*
 * Maps one list entry: name, item, caption and description text, optional variant and base
 * references, a color, and an icon given both by ID and by image bytes.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRLIST
    {
        public System.Guid LIST_PK { get; set; }
        public string LIST_Name { get; set; }
        public Nullable<System.Guid> LIST_Variant_REF { get; set; }
        public Nullable<System.Guid> LIST_BasedOn_REF { get; set; }
        public string LIST_Item { get; set; }
        public string LIST_Caption { get; set; }
        public string LIST_Description { get; set; }
        /// <summary>
        /// LIST_Comment is a nullable bool flag, not comment text.
        /// </summary>
        public Nullable<bool> LIST_Comment { get; set; }
        public string LIST_Internal { get; set; }
        public Nullable<int> LIST_Color { get; set; }
        public string LIST_Icon_ID { get; set; }
        /// <summary>
        /// Image bytes are stored in the row itself; null means no image is stored.
        /// </summary>
        public byte[] LIST_Icon_Image { get; set; }
        public Nullable<int> LIST_SortOrder { get; set; }
        public Nullable<decimal> LIST_SysData { get; set; }
        public Nullable<DateTime> LIST_Deleted { get; set; }
        public Nullable<DateTime> LIST_TimeStamp { get; set; }
    }
}
