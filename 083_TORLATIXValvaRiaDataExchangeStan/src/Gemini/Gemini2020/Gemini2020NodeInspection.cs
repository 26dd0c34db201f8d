/*
 * Describes one node inspection row in the Gemini 2020 format and converts it to the exchange
 * entities by reflection. Every property carries a Gemini2020ExportOptions attribute, which the
 * format and validation helpers read. ToInspectionData formats the value of each public property
 * and stores it under a key. GetFields builds the column list from the same properties with the
 * same naming rule, so the export header and the stored keys use the same names. Both methods pick
 * the key from the attribute's Name when one is set, else from the property name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    internal class Gemini2020NodeInspection
    {

        /// <summary>
        /// The attributes on these properties are the only per-field metadata. The conversion and
        /// validation code reads them at run time, so an edit to an attribute here changes the
        /// formatting, the key or the validation result for that field without any other code
        /// change.
        /// </summary>
        [Gemini2020ExportOptions(Gemini2020Type.String, 80, false)]
        public string PointID { get; set; }


        [Gemini2020ExportOptions(Gemini2020Type.String, 80, true)]
        public string Employer { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 4000, true)]
        public string EmployerComment { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 80, true)]
        public string ArchiveRef { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 80, true)]
        public string Town { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 80, true)]
        public string Address { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, false)]
        public string LocationSurfaceRelatedConditions { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 8, true, "X-Coord", 2)]
        public double? X_Coord { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 8, true, "Y-Coord", 2)]
        public double? Y_Coord { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string FeatureTypeSpecific1 { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string FeatureTypeSpecific2 { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_TopCover { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_BottomManhole { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_BottomChannel { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_BottomChannelSideStream { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_TopOutsideWaterPipe { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? Height_TopOutsideWaterPipeSideStream { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? MeasuredDepth_TopCoverBottomManhole { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? MeasuredDepth_TopCoverBottomChannel { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? MeasuredDepth_TopCoverBottomChannelSideStream { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? MeasuredDepth_TopCoverTopOutsideWaterPipe { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, true, numberOfDecimals: 2)]
        public double? MeasuredDepth_TopCoverTopOutsideWaterPipeSideStream { get; set; }


        [Gemini2020ExportOptions(Gemini2020Type.String, 30, true)]
        public string ReportingStandard { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 4)]
        public string CodeSystem { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 20)]
        public string VerticalReferencePoint { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6)]
        public string CrossSectionClockPosReferencePoint { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12)]
        public string InspectionMethod { get; set; }

        /// <summary>
        /// Date and time are kept as two separate nullable DateTime properties with different
        /// export types. The validation helper accepts Date and Time values without any checks, so
        /// a missing or out-of-range value here never fails validation.
        /// </summary>
        [Gemini2020ExportOptions(Gemini2020Type.Date, 10)]
        public DateTime? InspectedDate { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Time, 8)]
        public DateTime? InspectedTime { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 80)]
        public string OperatorName { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 80, true)]
        public string InspectionCompany { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 50, true)]
        public string OperatorWorkorder { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 50, true)]
        public string Workorder { get; set; }

        /// <summary>
        /// This property is the only one whose export type combines two flags. The validation
        /// helper compares options.Type with single cases, so how this value is validated depends
        /// on the enum values behind the flags.
        /// </summary>
        [Gemini2020ExportOptions(Gemini2020Type.Integer | Gemini2020Type.Guid, 50)]
        public string OrderID { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 100, true)]
        public string Street { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string StorageMediumForVideo { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string StorageMediumForPhotos { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 50, true)]
        public string StorageMediumReference { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string StorageMediumCountingMechanism { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string Purpose { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeShape { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeMaterial { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string RenovateMethod { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string LiningMaterial { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 4, true)]
        public string ManholeFunction { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeBuildStyle { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 4, true)]
        public int? YearBuilt { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeDrainage { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 6, true)]
        public int? ManholeWidth { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 6, true)]
        public int? ManholeLength { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeCoverShape { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeCoverMaterial { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string ManholeCoverType { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string ManholeCoverLockable { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 6, true)]
        public int? ManholeCoverWidth { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 6, true)]
        public int? ManholeCoverLength { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string AccessWayType { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string AccessWayMaterial { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string PreWashed { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6)]
        public string Precipitation { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 3, true)]
        public int? Temperature { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 6, true)]
        public string FlowControlAction { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string OperationalStatus { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 12, true)]
        public string MaintenanceAtmosphere { get; set; }


        [Gemini2020ExportOptions(Gemini2020Type.String, 4000, true)]
        public string Comment { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 4, true)]
        public int? DamageScore { get; set; }

        /// <summary>
        /// Builds the inspection entity by walking every public property of the runtime type.
        /// Because it uses this.GetType() rather than the declared class, a derived type would add
        /// its own properties. GetFields does not do this, so in that case the keys written here
        /// and the column names from GetFields would no longer match.
        /// </summary>
        public Exchange.Gemini.Entities.InspectionData ToInspectionData()
        {
            Exchange.Gemini.Entities.InspectionData data = new Exchange.Gemini.Entities.InspectionData();
            // Type.GetProperties does not promise any particular order. Values are stored by key,
            // not by position, so this loop does not rely on the order.
            foreach (var value in this.GetType().GetProperties())
            {
                Gemini2020ExportOptions options = null;
                // The attribute lookup includes inherited attributes. Any attribute that is not a
                // Gemini2020ExportOptions leaves options unchanged, so if a property carries more
                // than one export attribute, the last one enumerated wins.
                foreach (var attr in value.GetCustomAttributes(true))
                {
                    options = (attr as Gemini2020ExportOptions) ?? options;
                }
                // If a property has no export attribute, options stays null. The key then falls
                // back to the property name, and the formatter receives null options. Each
                // property writes to its own key, so the value of one property does not depend on
                // any other.
                data.Data[options?.Name ?? value.Name] = Gemini2020FormatHelper.Format(value.GetValue(this), options);
            }
            return data;
        }
        /// <summary>
        /// Returns the column names in the order reflection yields them, using the same attribute
        /// lookup and naming rule as ToInspectionData. The export handler converts this list to an
        /// array and passes it to the INI helper as the field list.
        /// </summary>
        public static List<string> GetFields()
        {
            var list = new List<string>();
            foreach (var value in typeof(Gemini2020NodeInspection).GetProperties())
            {
                Gemini2020ExportOptions options = null;
                foreach (var attr in value.GetCustomAttributes(true))
                {
                    options = (attr as Gemini2020ExportOptions) ?? options;
                }
                // If two properties resolve to the same name, that name appears twice in the list.
                // No uniqueness check is made.
                list.Add(options?.Name ?? value.Name);
            }
            return list;
        }
    }
}
