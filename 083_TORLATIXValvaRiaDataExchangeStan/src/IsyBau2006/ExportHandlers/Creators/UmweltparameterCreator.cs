/*
 * Copies environment fields from a node or a section into an UmweltparameterType for export. Only
 * the section overload also maps OBJ_Criticality, into AbwasserartWGS. Both overloads return null
 * instead of an object whose IsEmpty is true, so callers must expect null.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class UmweltparameterCreator
    {
        internal UmweltparameterType GetUmweltparameter(NODE node)
        {
            var xmlModel = new UmweltparameterType();

            xmlModel.Abwasserart = node.OBJ_WasteWaterType;
            xmlModel.GWabstand = node.OBJ_GroundWater;
            xmlModel.Wasserschutzzone = node.OBJ_ProtectionArea;
            xmlModel.Bodenart = node.OBJ_SoilType;

            // What counts as empty is decided by UmweltparameterType.IsEmpty, which is evaluated
            // after every field has been assigned.
            if (xmlModel.IsEmpty)
                return null;

            return xmlModel;
        }

        internal UmweltparameterType GetUmweltparameter(SECTION section)
        {
            var xmlModel = new UmweltparameterType();

            xmlModel.Abwasserart = section.OBJ_WasteWaterType;
            xmlModel.AbwasserartWGS = section.OBJ_Criticality;
            xmlModel.GWabstand = section.OBJ_GroundWater;
            xmlModel.Wasserschutzzone = section.OBJ_ProtectionArea;
            xmlModel.Bodenart = section.OBJ_SoilType;

            if (xmlModel.IsEmpty)
                return null;

            return xmlModel;
        }
    }
}
