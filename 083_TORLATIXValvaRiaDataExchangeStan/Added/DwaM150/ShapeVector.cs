// SHAPE_VECTOR, declared by no folder: the shape flag DWAM150UpdateComplexGeometryShapesHandler tests on a
// parsed shape's Measurement to turn a reversed base shape around. This version's MeasurementType (014) keeps
// no "stored reversed" kind, so OP_REVERSE is a bit of its own that no shape here carries.
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    public static class SHAPE_VECTOR
    {
        public const MeasurementType OP_REVERSE = (MeasurementType)(1 << 11);
    }
}
