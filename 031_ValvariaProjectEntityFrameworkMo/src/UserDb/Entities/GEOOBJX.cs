/*
 * Links one GEOOBJ, through the required GOX_GeoObject_FK and its navigation, to a record named by
 * GOX_TableDir_REF and GOX_Record_REF.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class GEOOBJX
    {
        public Guid GOX_PK { get; set; }
        public Guid GOX_GeoObject_FK { get; set; }
        public Guid? GOX_TableDir_REF { get; set; }
        public Guid GOX_Record_REF { get; set; }
        public DateTime? GOX_TimeStamp { get; set; }

        public virtual GEOOBJ GOX_GeoObject_FKNavigation { get; set; }
    }
}
