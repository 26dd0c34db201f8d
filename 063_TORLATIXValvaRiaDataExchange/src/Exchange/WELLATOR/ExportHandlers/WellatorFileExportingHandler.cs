/*
 * Writes a WELLATOR standard model to a single fixed-width text file, as one link in a chain of
 * data exchange handlers. When the chain reaches this handler, it takes the export config and the
 * model from the shared context and passes both to ExportDataToFile, which opens the target
 * through an injected stream provider. The file starts with a version line. Then, for each section
 * in ContinuousNumber order, it writes a start line, the section's observation lines, an end line,
 * and each lateral line followed by that lateral's observation lines. Each line is built by its
 * own method, which appends fields of fixed requested width in a fixed order, so each column's
 * position depends on that order.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    /// <summary>
    /// Handler for the single-file case; the successor given to the constructor is passed on to the
    /// base class.
    /// </summary>
    class WellatorFileExportingHandler : DataExchangeHandler
    {
        #region Fields

        /// <summary>
        /// All output goes through this provider, including the open mode, sharing and encoding, so
        /// this class never opens files itself.
        /// </summary>
        private readonly IFileStreamProvider m_fileStreamProvider;
		/// <summary>
		/// Written alone on the first line of every file, before any section; it is protected so
		/// derived handlers can reuse it.
		/// </summary>
		protected const string VERSION_NUMBER = "V05";

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the stream provider without checking it; a null provider only shows up when
        /// ExportDataToFile reaches the Open call.
        /// </summary>
        public WellatorFileExportingHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        #endregion

        #region Overrides 

        /// <summary>
        /// Reads the WELLATOR export config and standard model from the context and writes them out as
        /// one fixed-width file.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both lookups ask for the WELLATOR-specific types, so the context must already hold a
            // config and a standard model of exactly these types.
            var config = context.GetConfig<DataExchangeExportConfigWellator>();
            var standardModel = context.GetStandardModel<WellatorStandardModel>();
            ExportDataToFile(config, standardModel);  
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Virtual so a derived handler can replace the writing logic; this version covers only
        /// single-file mode and writes nothing when multiple files are requested.
        /// </summary>
        protected virtual void ExportDataToFile(DataExchangeExportConfigWellator config, WellatorStandardModel standardModel)
        {
            // Returning here creates no file at all, so in multi-file mode this class produces no
            // output.
            if(config.ExportToMultipleFiles)
            {
                return;
            }           

            // "dat" is appended with no separator, so ExportFileName must already end with the dot
            // to get a .dat extension; for example, "Export." becomes "Export.dat".
            var filename = config.ExportFileName + "dat";
            // The file is opened in Create mode, so exporting again to the same name replaces the
            // existing file.
            using (
                var sw = m_fileStreamProvider.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read,
                    config.ExportFileEncoding))
            {

                //Write version number to file
                sw.WriteLine(VERSION_NUMBER);

				// Sections are written in ascending ContinuousNumber regardless of their order in
				// the model, while observations and laterals keep their collection order.
				foreach (var section in standardModel.Sections.OrderBy(x => x.ContinuousNumber))
				{
					// The start and end lines share one layout; the position argument decides
					// which symbol, distance and video counter go into the columns that differ.
					sw.WriteLine(GetSectionExportLine(section, SectionWellator.InspectionPosition.Start));

					foreach (var observation in section.Observations)
					{
                        // Only observations with object symbol "A" use the shorter lateral
                        // observation layout; every other symbol gets the full layout.
                        if (observation.ObjectSymbol == "A")
                            sw.WriteLine(GetLateralObservationExportLine(observation));
                        else
						    sw.WriteLine(GetObservationExportLine(observation));
					}

					// Written after all of the section's observations, so the end line closes the
					// section block and can take the last observation's video counter.
					sw.WriteLine(GetSectionExportLine(section, SectionWellator.InspectionPosition.End));

					// Laterals come after the section's end line, each one directly followed by
					// its own observations.
					foreach (var lateral in section.Laterals)
					{
						sw.WriteLine(GetLateralExportLine(lateral));

						// Observations under a lateral always use the full layout, with no check
						// on their object symbol.
						foreach (var observation in lateral.Observations)
						{
							sw.WriteLine(GetObservationExportLine(observation));
						}
					}
                }
                return;
            }
        }

        /// <summary>
        /// Builds one full observation line; the requested widths add up to 237 characters, and the
        /// order of the appends fixes where each column starts, e.g. the start distance begins at
        /// offset 17, after the 1-character symbol and the 16-character section name.
        /// </summary>
        protected string GetObservationExportLine(ObservationWellator observation)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(observation.ObjectSymbol.ToStringWithSpecificSize(1));
            sb.Append(observation.SectionName.ToStringWithSpecificSize(16));
            // Distances use "#0.00" right-aligned in 6 columns, so a value of 3.5 formats as
            // "3.50" and sits at the right edge of its field.
            sb.Append(observation.ObservationStartDistance.ToStringWithSpecificSize(6, "#0.00", CommonExtensions.Align.Right));
            sb.Append(observation.ObservationEndDistance.ToStringWithSpecificSize(6, "#0.00", CommonExtensions.Align.Right));
            sb.Append(observation.MainObsCode.ToStringWithSpecificSize(1));
            sb.Append(observation.MainObsCode2.ToStringWithSpecificSize(1));
            sb.Append(observation.MainObsCode3.ToStringWithSpecificSize(1));
            // Fields named Empty are still written so that every later column keeps its position.
            sb.Append(observation.Empty1.ToStringWithSpecificSize(1));
            sb.Append(observation.Quantification1.ToStringWithSpecificSize(8, "#0.00", CommonExtensions.Align.Right));
            sb.Append(observation.Quantification1Unit.ToStringWithSpecificSize(1));
            sb.Append(observation.Scoring.ToStringWithSpecificSize(1));
            sb.Append(observation.Empty2.ToStringWithSpecificSize(4));
            sb.Append(observation.CassetteId.ToStringWithSpecificSize(8));
            sb.Append(observation.VideoCounter.ToStringWithSpecificSize(8, align: CommonExtensions.Align.Right));
            sb.Append(observation.MeasurementDone.ToStringWithSpecificSize(1));
            sb.Append(observation.PictureAvailable.ToStringWithSpecificSize(1));
            sb.Append(observation.MeasurementSystem.ToStringWithSpecificSize(1));
            sb.Append(observation.Remark1.ToStringWithSpecificSize(28));
            sb.Append(observation.Empty3.ToStringWithSpecificSize(8));
            sb.Append(observation.Empty4.ToStringWithSpecificSize(2));
            sb.Append(observation.Empty5.ToStringWithSpecificSize(8));
            sb.Append(observation.Editor.ToStringWithSpecificSize(8));
            // Only the edit date gets the ddMMyyyy format here; the correction date is passed
            // without a format string and takes the extension's default text.
            sb.Append(observation.EditDate.ToStringWithSpecificSize(8, "ddMMyyyy"));
            sb.Append(observation.CorrectionName.ToStringWithSpecificSize(8));
            sb.Append(observation.CorrectionDate.ToStringWithSpecificSize(8));
            sb.Append(observation.VideoCounterType.ToStringWithSpecificSize(1));
            sb.Append(observation.VideoCounterId.ToStringWithSpecificSize(1));
            sb.Append(observation.DamageCatalogVersion.ToStringWithSpecificSize(3));
            sb.Append(observation.InspectionDirection.ToStringWithSpecificSize(1));
            sb.Append(observation.PanStation.ToStringWithSpecificSize(6, align: CommonExtensions.Align.Right));
            sb.Append(observation.PanPosition.ToStringWithSpecificSize(2));
            sb.Append(observation.PanRotationAngle.ToStringWithSpecificSize(3));
            sb.Append(observation.PanPerspective.ToStringWithSpecificSize(3));
            sb.Append(observation.PanOpeningAngle.ToStringWithSpecificSize(3));
            sb.Append(observation.Char1.ToStringWithSpecificSize(2));
            sb.Append(observation.Char2.ToStringWithSpecificSize(2));
            sb.Append(observation.Quantification2.ToStringWithSpecificSize(8, "G", CommonExtensions.Align.Right));
            sb.Append(observation.QuantificationUnit2.ToStringWithSpecificSize(1));
            sb.Append(observation.ClockPosition1.ToStringWithSpecificSize(2));
            sb.Append(observation.ClockPosition2.ToStringWithSpecificSize(2));
            sb.Append(observation.AtJoint.ToStringWithSpecificSize(1));
            sb.Append(observation.Remark2.ToStringWithSpecificSize(50));
            // A blank one-character column comes before ScoreB, which then fills the final column
            // at offset 236 of the 237-character line.
            sb.Append(string.Empty.ToStringWithSpecificSize(1));
            sb.Append(observation.ScoreB.ToStringWithSpecificSize(1));

            return sb.ToString();
        }

        /// <summary>
        /// Builds the shorter line used for "A" observations; its requested widths add up to 99
        /// characters, and it writes only the start distance, with no end distance or
        /// quantification columns.
        /// </summary>
        protected string GetLateralObservationExportLine(ObservationWellator observation)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(observation.ObjectSymbol.ToStringWithSpecificSize(1));
            sb.Append(observation.SectionName.ToStringWithSpecificSize(16));
            sb.Append(observation.ObservationStartDistance.ToStringWithSpecificSize(6, "#0.00", CommonExtensions.Align.Right));
            sb.Append(observation.MainObsCode.ToStringWithSpecificSize(1));
            sb.Append(observation.MainObsCode2.ToStringWithSpecificSize(1));
            sb.Append(observation.MainObsCode3.ToStringWithSpecificSize(1));
            sb.Append(observation.CassetteId.ToStringWithSpecificSize(8));
            sb.Append(observation.VideoCounter.ToStringWithSpecificSize(8, align: CommonExtensions.Align.Right));
            // The blank string.Empty columns here and below hold positions that this layout does
            // not fill from the observation, so the fields after them stay in place.
            sb.Append(string.Empty.ToStringWithSpecificSize(1));
            sb.Append(string.Empty.ToStringWithSpecificSize(1));
            sb.Append(observation.Editor.ToStringWithSpecificSize(8));
            sb.Append(observation.EditDate.ToStringWithSpecificSize(8, "ddMMyyyy"));
            sb.Append(string.Empty.ToStringWithSpecificSize(16));
            sb.Append(observation.VideoCounterType.ToStringWithSpecificSize(1));
            sb.Append(observation.VideoCounterId.ToStringWithSpecificSize(1));
            sb.Append(observation.DamageCatalogVersion.ToStringWithSpecificSize(3));
            sb.Append(observation.InspectionDirection.ToStringWithSpecificSize(1));
            sb.Append(string.Empty.ToStringWithSpecificSize(17));

            return sb.ToString();
        }        

        /// <summary>
        /// Builds a section line whose requested widths add up to 712 characters; one layout serves
        /// both start and end lines, which differ only in the position symbol, the distance column
        /// and the first video counter.
        /// </summary>
        protected string GetSectionExportLine(SectionWellator section, SectionWellator.InspectionPosition position)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(section.ObjectSymbol.ToStringWithSpecificSize(1));
            sb.Append(section.SectionName.ToStringWithSpecificSize(16));
            sb.Append(section.InspectionDirection.ToStringWithSpecificSize(1));
            sb.Append(section.SectionType.ToStringWithSpecificSize(3));
            // Start lines carry InspectionPositionSymbolStart and end lines carry
            // InspectionPositionSymbolEnd in this one-character column.
            sb.Append(position == SectionWellator.InspectionPosition.Start ? section.InspectionPositionSymbolStart.ToStringWithSpecificSize(1) : section.InspectionPositionSymbolEnd.ToStringWithSpecificSize(1));
            sb.Append(section.Material.ToStringWithSpecificSize(5));
            sb.Append(section.Shape.ToStringWithSpecificSize(3));
            sb.Append(section.Diameter.ToStringWithSpecificSize(4));
            sb.Append(section.Width.ToStringWithSpecificSize(4));
            // The start line writes the inspection start position and the end line the inspection
            // length, both as "000.00", so 3.5 becomes "003.50", padded with leading zeros.
            sb.Append(position == SectionWellator.InspectionPosition.Start ? section.InspectionStartPosition.ToStringWithSpecificSize(6, "000.00") : section.InspectionLength.ToStringWithSpecificSize(6, "000.00"));
            sb.Append(section.ObjectClass.ToStringWithSpecificSize(1));
            sb.Append(section.Empty1.ToStringWithSpecificSize(4, align: CommonExtensions.Align.Right));
            sb.Append(section.CompletedOrAbandoned.ToStringWithSpecificSize(1));
            sb.Append(section.PictureQuality.ToStringWithSpecificSize(1));
            sb.Append(section.InspectionMethod.ToStringWithSpecificSize(1));
            sb.Append(section.CassetteId1.ToStringWithSpecificSize(8));
            // The start line uses the section's own first video counter, while the end line takes
            // it from the observations.
            if (position == SectionWellator.InspectionPosition.Start)
            {
                sb.Append(section.VideoCounter1.ToStringWithSpecificSize(8, align: CommonExtensions.Align.Right));
            }
            else
            {
                // LastOrDefault follows the collection's order, not any sorting by distance or
                // counter, so the end line shows the counter of whichever observation comes last
                // in the list.
                var lastObservation = section.Observations.LastOrDefault();
                if (lastObservation != null)
                {
                    sb.Append(lastObservation.VideoCounter.ToStringWithSpecificSize(8, align: CommonExtensions.Align.Right));
                }
                else
                {
                    // With no observations, the column is filled with an empty 8-wide value so the
                    // following fields stay aligned.
                    sb.Append(string.Empty.ToStringWithSpecificSize(8));
                }
            }
            sb.Append(section.CassetteId2.ToStringWithSpecificSize(8));
            sb.Append(section.VideoCounter2.ToStringWithSpecificSize(8));
            sb.Append(section.Editor1.ToStringWithSpecificSize(8));
            sb.Append(section.EditDate1.ToStringWithSpecificSize(8, "ddMMyyyy"));
            sb.Append(section.CorrectionName.ToStringWithSpecificSize(8));
            sb.Append(section.CorrectionDate.ToStringWithSpecificSize(8));
            sb.Append(section.InventoryPlanLength.ToStringWithSpecificSize(6, align: CommonExtensions.Align.Right));
            sb.Append(section.CassetteId3.ToStringWithSpecificSize(8));
            sb.Append(section.VideoCounter3.ToStringWithSpecificSize(8));
            sb.Append(section.Editor2.ToStringWithSpecificSize(8));
            sb.Append(section.EditDate2.ToStringWithSpecificSize(8));
            sb.Append(section.VideoCounterType1.ToStringWithSpecificSize(1));
            sb.Append(section.VideoCounterIdentifier1.ToStringWithSpecificSize(1));
            sb.Append(section.VideoCounterType2.ToStringWithSpecificSize(1));
            sb.Append(section.VideoCounterIdentifier2.ToStringWithSpecificSize(1));
            sb.Append(section.VideoCounterType3.ToStringWithSpecificSize(1));
            sb.Append(section.VideoCounterIdentifier3.ToStringWithSpecificSize(1));
            // The investigated length is right-aligned in 6 columns, like the inventory plan
            // length earlier in the line.
            sb.Append(section.InvestigatedLengthInMeter.ToStringWithSpecificSize(6,align: CommonExtensions.Align.Right));
            sb.Append(section.InfoFieldEditor.ToStringWithSpecificSize(100));
            sb.Append(section.ProcessingKenner.ToStringWithSpecificSize(1));
            sb.Append(section.InfoFieldCorrection.ToStringWithSpecificSize(50));
            sb.Append(section.Action.ToStringWithSpecificSize(16));
            sb.Append(section.Empty2.ToStringWithSpecificSize(1));
            sb.Append(section.Empty3.ToStringWithSpecificSize(6,align: CommonExtensions.Align.Right));
            sb.Append(section.UpstreamPointX.ToStringWithSpecificSize(11));
            sb.Append(section.UpstreamPointY.ToStringWithSpecificSize(11));
            sb.Append(section.DownstreamPointX.ToStringWithSpecificSize(11));
            sb.Append(section.DownstreamPointY.ToStringWithSpecificSize(11));
            sb.Append(section.Street.ToStringWithSpecificSize(30));
            sb.Append(section.RecordingType1.ToStringWithSpecificSize(4));
            sb.Append(section.VideoFileName1.ToStringWithSpecificSize(50));
            sb.Append(section.RecordingType2.ToStringWithSpecificSize(4));
            sb.Append(section.VideoFileName2.ToStringWithSpecificSize(50));
            sb.Append(section.RecordingType3.ToStringWithSpecificSize(4));
            sb.Append(section.VideoFileName3.ToStringWithSpecificSize(50));
            sb.Append(section.GisId.ToStringWithSpecificSize(11));
            sb.Append(section.DocId1.ToStringWithSpecificSize(40));
            sb.Append(section.DocId2.ToStringWithSpecificSize(40));
            sb.Append(section.DocId3.ToStringWithSpecificSize(40));
            sb.Append(section.RehabilitationNeedsNumber.ToStringWithSpecificSize(5));

            return sb.ToString();           
        }       
       
        /// <summary>
        /// Builds one lateral line; its requested widths add up to 99 characters, the same total as
        /// the lateral observation line.
        /// </summary>
        protected string GetLateralExportLine(LateralWellator lateral)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(lateral.ObjectSymbol.ToStringWithSpecificSize(1));
            sb.Append(lateral.SectionName.ToStringWithSpecificSize(16));
            // The connection point to the main is zero-padded with "000.00", unlike observation
            // distances, which use "#0.00" right-aligned.
            sb.Append(lateral.ConnectionToMain.ToStringWithSpecificSize(6, "000.00"));
            sb.Append(lateral.Shape.ToStringWithSpecificSize(1));
            sb.Append(lateral.Occupancy.ToStringWithSpecificSize(1));
            sb.Append(lateral.ClockPosition.ToStringWithSpecificSize(1));
            sb.Append(lateral.CassetteId.ToStringWithSpecificSize(8));
            sb.Append(lateral.VideoCounter.ToStringWithSpecificSize(8));
            sb.Append(lateral.LateralNumber.ToStringWithSpecificSize(1));
            sb.Append(lateral.Editor.ToStringWithSpecificSize(9));
            sb.Append(lateral.EditorDate.ToStringWithSpecificSize(8));
            sb.Append(lateral.CorrectionName.ToStringWithSpecificSize(8));
            sb.Append(lateral.CorrectionDate.ToStringWithSpecificSize(8));
            sb.Append(lateral.VideoCounterType.ToStringWithSpecificSize(1));
            sb.Append(lateral.SystemCheck.ToStringWithSpecificSize(1));
            sb.Append(lateral.DamageCatalog.ToStringWithSpecificSize(3));
            sb.Append(lateral.InspectionDirection.ToStringWithSpecificSize(1));
            // PanStation is right-aligned in 6 columns, and the pan position and angle widths that
            // follow match the full observation layout.
            sb.Append(lateral.PanStation.ToStringWithSpecificSize(6,align: CommonExtensions.Align.Right));
            sb.Append(lateral.PanPosition.ToStringWithSpecificSize(2));
            sb.Append(lateral.PanAngleOfRotation.ToStringWithSpecificSize(3));
            sb.Append(lateral.PanPerspective.ToStringWithSpecificSize(3));
            sb.Append(lateral.PanOpeningAngle.ToStringWithSpecificSize(3));

            return sb.ToString();
        }

        #endregion
    }
}
