/*
 * Holds nine catalog value-list selections describing a rating's basic conditions, each a public
 * field with no validation or behaviour, so any consumer must allow for entries that were never
 * assigned and remain null.
 */
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    internal class BasicCondition
    {
        public CatalogValueListItem m_DrainSystemValue;
        public CatalogValueListItem m_WaterTypeValue;
        public CatalogValueListItem m_ProtAreaValue;
        public CatalogValueListItem m_SoilTypeValue;
        public CatalogValueListItem m_GroundWaterValue;
        public CatalogValueListItem m_RadialExtent03To09;
        public CatalogValueListItem m_RadialExtent09To03;
        public CatalogValueListItem m_RadialExtent12To12;


        public CatalogValueListItem m_AtJointValue;

        /// <summary>
        /// Nulling every field matches the reference-type default; a fresh instance therefore
        /// carries no selection until a caller sets one.
        /// </summary>
        public BasicCondition()
        {
            m_DrainSystemValue = null;
            m_WaterTypeValue = null;
            m_ProtAreaValue = null;
            m_SoilTypeValue = null;
            m_GroundWaterValue = null;
            m_RadialExtent03To09 = null;
            m_RadialExtent09To03 = null;
            m_RadialExtent12To12 = null;
            m_AtJointValue = null;
        }
    }
}
