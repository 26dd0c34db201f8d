/*
 * Exposes SECATTR section-attribute records through the BaseObjects base class, offering only
 * constructors that pass on to the base and a paged query that forwards to GetObjects.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [DefaultPropertyAttribute("Name")]
    [DataContract]
    [Serializable()]
    public sealed class SectionAttribute : BaseObjects<SectionAttribute, SECATTR>
    {
        #region Property

        /// <summary>
        /// These string constants hold the property names of the SECATTR entity, for example
        /// ATTR_SECTION_FK for the ATTR_Section_FK property.
        /// </summary>
        public const string ATTR_PK = "ATTR_PK";
        public const string ATTR_SECTION_FK = "ATTR_Section_FK";
        public const string ATTR_ATTRIBUTEID = "ATTR_AttributeID";
        public const string ATTR_SHAPE_WKT = "ATTR_Shape_WKT";
        public const string ATTR_DESCRIPTION = "ATTR_Description";


        public const string ATTR_SORTORDER = "ATTR_SortOrder";
        public const string ATTR_SYSDATA = "ATTR_SysData";
        public const string ATTR_DELETED = "ATTR_Deleted";
        public const string ATTR_TIMESTAMP = "ATTR_TimeStamp";

        #endregion

        #region Constructors
        /// <summary>
        ///     Parameterlesser Konstruktor zur Erfüllung der Vorraussetzungen für
        ///     XML Serialisierung und Deserialisierung
        /// </summary>
        public SectionAttribute() : base() { }
        /// <summary>
        /// wird in den Unterklassen benötigt
        /// </summary>
        /// <param name="obj"></param>
        public SectionAttribute(SECATTR obj) : base(obj) { }
        /// <summary>
        /// Unlike GeoObject and SecMesPoint, no constructor here creates a new SECATTR, so
        /// instances come only from existing entities, an exception or the parameterless
        /// constructor.
        /// </summary>
        public SectionAttribute(SECATTR[] obj) : base(obj) { }
        public SectionAttribute(Exception err) : base(err) { }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Passes criteria, orderBy, skip and take unchanged to the base GetObjects and returns the
        /// array it gives back.
        /// </summary>
        public static SECATTR[] SECATTRS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Public Methods


        #endregion
    }
}
