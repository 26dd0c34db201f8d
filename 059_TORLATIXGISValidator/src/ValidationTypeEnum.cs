/*
 * Gives each kind of validation check a fixed numeric code.
 */
namespace TORLATIX.GISValidator
{
    public enum ValidationTypeEnum
    {
        /// <summary>
        /// The explicit values run consecutively from 1000 to 1022, so each stored code maps to
        /// exactly one member. Casting a number outside that range still succeeds but yields an
        /// unnamed value.
        /// </summary>
        NotEmpty = 1000,
        Empty = 1001,
        SingleValueForAllRows = 1002,
        FieldValueMatchRelatedShapeFieldValue = 1003,
        FieldValueRelatedShapeExists = 1004,
        FieldValueRelatedShapeNotExists = 1005,
        UniqueValueInAllRows = 1006,
        UniqueValueInAllLayers = 1007,
        ValueIn = 1008,
        MinValue = 1009,
        MaxValue = 1010,
        DDMSEmptyForNewAsset = 1011,
        DDMSGrade = 1012,
        LineEndsMatchPointShape = 1013,
        NearestDistanceBetweenShapes = 1014,
        CoordinateX = 1015,
        CoordinateY = 1016,
        CoordinateZ = 1017,
        MaxLengthValue = 1018,
        AllFilesHaveCorrectExtension = 1019,
        FieldExists = 1020,
        FieldNotExists = 1021,
        FieldCompareToOtherField = 1022
    }
}
