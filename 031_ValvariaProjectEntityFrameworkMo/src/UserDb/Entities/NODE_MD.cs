/*
 * Defines NODE_MD, a data class holding an integer index, an integer type and a string payload for
 * one NODE through MD_Object_FK.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class NODE_MD
    {
        public Guid MD_PK { get; set; }
        public Guid MD_Object_FK { get; set; }
        public int MD_Index { get; set; }
        public int MD_Type { get; set; }
        public string MD_MetaData { get; set; }

        public virtual NODE MD_Object_FKNavigation { get; set; }
    }
}
