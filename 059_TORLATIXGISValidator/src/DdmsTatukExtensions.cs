/*
 * Extension helpers for vector layers: one recognises DDMS layers by the attribute fields they
 * carry, and the other counts shapes by looping over the whole-world extent.
 */
using TatukGIS.NDK;

namespace TORLATIX.GISValidator
{
    public static class DdmsTatukExtensions
    {
        public static bool IsDdmsLayer(this TGIS_LayerVector layer)
        {
            if (layer.Fields.Find(x => x.Name == "SERV_GRADE") == null)
                return false;
            if (layer.Fields.Find(x => x.Name == "STRU_GRADE") == null)
                return false;
            // SERV_GRADE and STRU_GRADE are both required, but either PIPE_REFER or ASSET_REF is
            // enough.
            if (layer.Fields.Find(x => x.Name == "PIPE_REFER") == null && layer.Fields.Find(x => x.Name == "ASSET_REF") == null)
                return false;
            return true;
        }

        public static int GetShapesCount(this TGIS_LayerVector layer)
        {
            var i = 0;
            using (TGIS_LayerVectorEnumerator shpEnum = layer.Loop(TGIS_Utils.GisWholeWorld()).GetEnumerator())
            {
                while (shpEnum.MoveNext())
                {
                    i++;
                }
            }
            return i;
        }
    }
}
