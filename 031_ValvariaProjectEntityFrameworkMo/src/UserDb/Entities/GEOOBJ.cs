/*
 * Holds one geometry object with its reference coordinates, accuracy texts and shape text. It owns
 * two child sets: GEOOBJX link rows, which point back through GOX_GeoObject_FK, and POINT rows.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class GEOOBJ
    {
        /// <summary>
        /// Both collections start empty, so children can be added without a null check. The
        /// HashSets compare entries by reference, since the entity overrides neither Equals nor
        /// GetHashCode.
        /// </summary>
        public GEOOBJ()
        {
            GEOOBJX = new HashSet<GEOOBJX>();
            POINT = new HashSet<POINT>();
        }

        public Guid GO_PK { get; set; }
        public Guid? GO_TechAsst_REF { get; set; }
        public Guid? GO_TableDir_REF { get; set; }
        public Guid? GO_Record_REF { get; set; }
        public string GO_Key { get; set; }
        public string GO_Type { get; set; }
        public string GO_ObjectType { get; set; }
        public string GO_GeometryType { get; set; }
        public string GO_AreaType { get; set; }
        public string GO_ProtectionArea { get; set; }
        public string GO_FloodArea { get; set; }
        public DateTime? GO_Date { get; set; }
        public string GO_Owner { get; set; }
        public string GO_RegisterNumber { get; set; }
        public string GO_GridSystem { get; set; }
        public string GO_GPSAccuracy { get; set; }
        /// <summary>
        /// The three reference coordinates are separate nullable decimals, so an object can carry X
        /// and Y with no Z, and null means unset rather than zero. Their accuracies are kept as
        /// text in GO_XY_Acc and GO_Z_Acc.
        /// </summary>
        public decimal? GO_X_Reference { get; set; }
        public decimal? GO_Y_Reference { get; set; }
        public decimal? GO_Z_Reference { get; set; }
        public string GO_XY_Acc { get; set; }
        public string GO_Z_Acc { get; set; }
        public string GO_GEOSoftware { get; set; }
        public string GO_Shape_WKT { get; set; }
        public string GO_Memo { get; set; }
        public long? GO_Control { get; set; }
        public string GO_Foreign_REF { get; set; }
        public int? GO_SortOrder { get; set; }
        public decimal? GO_SysData { get; set; }
        public DateTime? GO_Deleted { get; set; }
        public DateTime? GO_TimeStamp { get; set; }

        public virtual ICollection<GEOOBJX> GEOOBJX { get; set; }
        public virtual ICollection<POINT> POINT { get; set; }
    }
}
