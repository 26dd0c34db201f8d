/*
 * Holds one indexed, typed metadata string for a SECOBSMM row, reached back through the required
 * MD_Object_FK and its navigation.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    
    public class SECOBSMM_MD
    {
        public System.Guid MD_PK { get; set; }
        public System.Guid MD_Object_FK { get; set; }
        public int MD_Index { get; set; }
        public int MD_Type { get; set; }
        public string MD_MetaData { get; set; }
    
        public virtual SECOBSMM MD_Object_FKNavigation { get; set; }
    }
}
