/*
 * Holds one POINT row: X, Y and Z as nullable decimals, each with its own reference string, plus
 * grid and height system names and accuracy strings. The optional POINT_GeoObject_FK ties the
 * point to a GEOOBJ through POINT_GeoObject_FKNavigation.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class POINT
    {
        public Guid POINT_PK { get; set; }
        public Guid? POINT_GeoObject_FK { get; set; }
        public string POINT_Type { get; set; }
        public string POINT_GridSystem { get; set; }
        public string POINT_HeightSystem { get; set; }
        /// <summary>
        /// Decimal rather than double, so stored coordinates keep their exact decimal digits; each
        /// axis may be null independently of the others.
        /// </summary>
        public decimal? POINT_X { get; set; }
        public string POINT_X_Reference { get; set; }
        public decimal? POINT_Y { get; set; }
        public string POINT_Y_Reference { get; set; }
        public decimal? POINT_Z { get; set; }
        public string POINT_Z_Reference { get; set; }
        public string POINT_XY_Acc { get; set; }
        public string POINT_Z_Acc { get; set; }
        public string POINT_VerticalDatum { get; set; }
        public string POINT_Attribute { get; set; }
        public decimal? POINT_Difference { get; set; }
        public string POINT_ArcType { get; set; }
        public string POINT_ArcReference { get; set; }
        public string POINT_Memo { get; set; }
        public string POINT_Foreign_REF { get; set; }
        public int? POINT_SortOrder { get; set; }
        public decimal? POINT_SysData { get; set; }
        public DateTime? POINT_Deleted { get; set; }
        public DateTime? POINT_TimeStamp { get; set; }

        /// <summary>
        /// Optional parent: because POINT_GeoObject_FK is Guid?, a POINT can exist without any
        /// GEOOBJ, and this property is then null.
        /// </summary>
        public virtual GEOOBJ POINT_GeoObject_FKNavigation { get; set; }
    }
}
