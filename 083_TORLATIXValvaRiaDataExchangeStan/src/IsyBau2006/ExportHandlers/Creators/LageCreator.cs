/*
 * Builds IsyBau 2006 location elements from SECTION and NODE records by copying their street and
 * district keys and names, plus surface location and flood area for the StammLageType variant.
 * Each method returns null instead of the element when its IsEmpty property is true, so a caller
 * receives either a filled element or nothing.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators {

    internal class LageCreator
    {
        /// <summary>
        /// Copies the four street and district values of a section into a new OrtLageType.
        /// </summary>
        internal OrtLageType GetOrtLage(SECTION section) {
            OrtLageType type = new OrtLageType();
            type.Strassenschluessel = section.OBJ_StreetKey;
            type.Strassenname = section.OBJ_Street;
            type.Ortsteilschluessel = section.OBJ_CityKey;
            type.Ortsteilname = section.OBJ_City;
            // Null is returned rather than an empty instance, so the caller gets no element when
            // IsEmpty holds.
            if (type.IsEmpty) {
                return null;
            }

            return type;
        }

        /// <summary>
        /// Same mapping as the SECTION overload, read from a node.
        /// </summary>
        internal OrtLageType GetOrtLage(NODE node) {
            OrtLageType type = new OrtLageType();
            type.Strassenschluessel = node.OBJ_StreetKey;
            type.Strassenname = node.OBJ_Street;
            type.Ortsteilschluessel = node.OBJ_CityKey;
            type.Ortsteilname = node.OBJ_City;
            if (type.IsEmpty) {
                return null;
            }

            return type;
        }

        /// <summary>
        /// Extends the OrtLage mapping with surface location and, when present, flood area.
        /// </summary>
        internal StammLageType GetLage(NODE node) {
            StammLageType type = new StammLageType();
            type.Strassenschluessel = node.OBJ_StreetKey;
            type.Strassenname = node.OBJ_Street;
            type.Ortsteilschluessel = node.OBJ_CityKey;
            type.Ortsteilname = node.OBJ_City;
            type.LageOberflaeche = node.OBJ_Locality;
            // Flood area and its Specified flag are set only for a non-empty value; otherwise the
            // flag stays at its default.
            if (!string.IsNullOrEmpty(node.OBJ_FloodArea)) {
                type.Ueberschwemmungsgebiet = node.OBJ_FloodArea;
                type.UeberschwemmungsgebietSpecified = true;
            }

            if (type.IsEmpty) {
                return null;
            }

            return type;
        }

        /// <summary>
        /// Mirrors the NODE overload field for field, reading from a section instead.
        /// </summary>
        internal StammLageType GetLage(SECTION section) {
            StammLageType type = new StammLageType();
            type.Strassenschluessel = section.OBJ_StreetKey;
            type.Strassenname = section.OBJ_Street;
            type.Ortsteilschluessel = section.OBJ_CityKey;
            type.Ortsteilname = section.OBJ_City;
            type.LageOberflaeche = section.OBJ_Locality;
            if (!string.IsNullOrEmpty(section.OBJ_FloodArea)) {
                type.Ueberschwemmungsgebiet = section.OBJ_FloodArea;
                type.UeberschwemmungsgebietSpecified = true;
            }

            if (type.IsEmpty) {
                return null;
            }

            return type;
        }
    }
}
