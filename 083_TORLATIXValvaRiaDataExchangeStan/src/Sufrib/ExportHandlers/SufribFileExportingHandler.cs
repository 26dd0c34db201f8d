/*
 * Writes the SUFRIB standard model held in the exchange context to two kinds of fixed-width,
 * '|'-separated text files per group, RIB and RMB. HandleRequestInternal stores the context in a
 * field, and ExportDataToFile walks each group's sections and then its nodes. For each record kind
 * (header, section, node, observation, inclination) one Get...Line method builds a line. Section
 * and node lines go to both outputs, observation lines only to RIB, and inclination lines only to
 * RMB. Files are opened in append mode through the injected stream provider, and a group's RMB
 * file is written only when at least one inclination line was produced.
 */
#region

using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System;
using System.IO;
using System.Text;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers
{
    /// <summary>
    /// Runs as one handler in the DataExchangeHandler chain; the successor given to the constructor
    /// goes straight to the base class.
    /// </summary>
    public class SufribFileExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Every output file is opened through this provider with append mode, write access, read
        /// sharing and an ASCIIEncoding.
        /// </summary>
        private readonly IFileStreamProvider m_fileStreamProvider;
        /// <summary>
        /// Context of the request being handled; HandleRequestInternal replaces it on every call,
        /// and ExportDataToFile reads it instead of taking a parameter.
        /// </summary>
        private DataExchangeContext m_context;
       

        public SufribFileExportingHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        /// <summary>
        /// The context has to be stored before the export runs, because ExportDataToFile gets the
        /// model only from m_context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            ExportDataToFile();
        }

        private void ExportDataToFile()
        {

            // The context must hold a SUFRIB standard model; its groups are exported one at a
            // time, and each group's header names that group's own pair of files.
            var sufribModel = m_context.GetStandardModel<SufribStandardModel>();
            foreach (var sufribGroup in sufribModel.Groups)
            {
                // Collects every RIB line of the group in output order.
                var ribBuilder = new StringBuilder();
                // Holds RMB lines not yet committed: header, section and node lines wait here
                // until an inclination line follows them.
                var rmbBuilder = new StringBuilder();
                // Committed RMB text; only this buffer reaches the RMB file, so lines still left
                // in rmbBuilder after the group's last inclination are not written.
                var rmb = new StringBuilder();

                // Both headers share the same leading fields and differ only in the last one,
                // where each names the other file: the RIB header carries the RMB file name and
                // the RMB header carries the RIB file name.
                var rbiHeaderLine = GetRibAgleHeaderLine(sufribGroup.HeaderInformation);
                var rmbHeaderLine = GetRmbAgleHeaderLine(sufribGroup.HeaderInformation);

                // The header opens both outputs; the RMB copy is committed only together with the
                // first inclination line.
                ribBuilder.AppendLine(rbiHeaderLine);
                rmbBuilder.AppendLine(rmbHeaderLine);


                // A null Sections list, or a null child list further down, is skipped, and only
                // the lines that exist are written.
                if (sufribGroup.Sections != null)
                {


                    foreach (var section in sufribGroup.Sections)
                    {
                        // The same section line goes to both outputs, so in each file the records
                        // that follow sit under their section.
                        var riooSectionLine = GetRiooSectionLine(section);
                        ribBuilder.AppendLine(riooSectionLine);
                        rmbBuilder.AppendLine(riooSectionLine);

                        if (section.SectionObservations != null)
                        {

                            // Section observations follow their section line in the RIB output
                            // only.
                            foreach (var sectionObservation in section.SectionObservations)
                            {
                                var waarObservationLine = GetWaarObservationLine(sectionObservation);
                                ribBuilder.AppendLine(waarObservationLine);
                            }
                        }

                        if (section.Measurements != null)
                        {

                            // Each inclination line goes after any pending lines, then the whole
                            // pending buffer moves to rmb and is cleared. Example: header, section
                            // A with no measurements, section B with two measurements gives rmb =
                            // header, A, B, meet1 after the first pass and then adds meet2.
                            foreach (var mesaurementOfInclination in section.Measurements)
                            {
                                var meetInclinationLine = GetMeetInclinationLine(mesaurementOfInclination);
                                rmbBuilder.AppendLine(meetInclinationLine);
                                // Moves the pending lines into the committed buffer; the Clear
                                // that follows stops them from being committed a second time.
                                rmb.Append(rmbBuilder);
                                rmbBuilder.Clear();
                            }
                        }
                    }
                }

                // Nodes are handled after all sections, so in both outputs every node line comes
                // after the lines of the last section.
                if (sufribGroup.Nodes != null)
                {

                    foreach (var node in sufribGroup.Nodes)
                    {
                        // The node line goes to both outputs, like a section line.
                        var putNodeLine = GetPutNodeLine(node);
                        ribBuilder.AppendLine(putNodeLine);
                        rmbBuilder.AppendLine(putNodeLine);

                        if (node.Manholes != null)
                        {
                            // Each manhole adds two lines in fixed order, DcaNodeEntry then
                            // DcgNodeEntry, both built with the observation layout and sent to RIB
                            // only.
                            foreach (var manhole in node.Manholes)
                            {
                                var dcaNodeEntry = GetWaarObservationLine(manhole.DcaNodeEntry);
                                var dcgNodeEntry = GetWaarObservationLine(manhole.DcgNodeEntry);
                                ribBuilder.AppendLine(dcaNodeEntry);
                                ribBuilder.AppendLine(dcgNodeEntry);

                            }
                        }

                        if (node.NodeObservations != null)
                        {


                            // Node observations follow the manhole lines of the same node in the
                            // RIB output.
                            foreach (var observation in node.NodeObservations)
                            {
                                var manholeObservationLine = GetWaarObservationLine(observation);
                                ribBuilder.AppendLine(manholeObservationLine);
                            }
                        }

                        if (node.Inclinations != null)
                        {

                            // Same commit step as for section measurements; a pending node or
                            // section line reaches rmb only when this or a later inclination in
                            // the group commits it.
                            foreach (var mesaurementOfInclination in node.Inclinations)
                            {
                                var meetInclinationLine = GetMeetInclinationLine(mesaurementOfInclination);
                                rmbBuilder.AppendLine(meetInclinationLine);
                                // Passing the ToString result here or the builder itself, as in
                                // the section loop, both append the pending text to rmb.
                                rmb.Append(rmbBuilder.ToString());
                                rmbBuilder.Clear();
                            }
                        }

                    }
                }

                //Создаем определенный файл для выгрузки
                using (var fileStream = m_fileStreamProvider.Open(sufribGroup.HeaderInformation.RibFilePath, FileMode.Append, FileAccess.Write, FileShare.Read, new ASCIIEncoding()))
                {
                    //Записываем заполненные данные в файл
                    fileStream.Write(ribBuilder.ToString());
                }
                // The RIB file above is written for every group, with at least the header line.
                // The RMB file is written only when some inclination committed text, so a group
                // without inclinations leaves no RMB output even though its header was built. Both
                // opens use FileMode.Append, so existing content is kept and groups naming the
                // same path add to one file.
                if (rmb.Length != 0)
                {
                    using (var fileStream = m_fileStreamProvider.Open(sufribGroup.HeaderInformation.RmbFilePath, FileMode.Append, FileAccess.Write, FileShare.Read, new ASCIIEncoding()))
                    {
                        //Записываем заполненные данные в файл
                        fileStream.Write(rmb.ToString());
                    }
                }

            }
        }

        /// <summary>
        /// Ends the common header with the name of the RMB file. FileInfo.Name drops the directory,
        /// so a path ending in a.rmb writes just a.rmb into a field of width 64; a null or empty
        /// RmbFilePath gives an empty field of the same width.
        /// </summary>
        private string GetRibAgleHeaderLine(AlgeSufrib headerInformation)
        {
            var headerLineBuilder = GetAgleHeaderLine(headerInformation);

            if (!string.IsNullOrEmpty(headerInformation.RmbFilePath))
            {
                FileInfo fileInfo = new FileInfo(headerInformation.RmbFilePath);
                headerLineBuilder.AppendWithSymbol(

                fileInfo.Name.ToStringWithSpecificSize(64), "|");
            }
            else
            {
                headerLineBuilder.AppendWithSymbol(
                    string.Empty.ToStringWithSpecificSize(64), "|");
            }

            return headerLineBuilder.ToString();
        }
        /// <summary>
        /// Mirror of GetRibAgleHeaderLine: the common fields, then the bare name of the RIB file
        /// from RibFilePath, or an empty field of width 64 when no path is set.
        /// </summary>
        private string GetRmbAgleHeaderLine(AlgeSufrib headerInformation)
        {
            var headerLineBuilder = GetAgleHeaderLine(headerInformation);

            if (!string.IsNullOrEmpty(headerInformation.RibFilePath))
            {
                FileInfo fileInfo = new FileInfo(headerInformation.RibFilePath);
                headerLineBuilder.AppendWithSymbol(
                    fileInfo.Name.ToStringWithSpecificSize(64), "|");
            }
            else
            {
                headerLineBuilder.AppendWithSymbol(
                    string.Empty.ToStringWithSpecificSize(64), "|");
            }

            return headerLineBuilder.ToString();
        }
        /// <summary>
        /// Builds the fields both headers share and returns the builder rather than a string, so
        /// each caller can append its own last field. Widths in order: 5, 15, 30, 30, 15, 1, 60,
        /// 15, 15, 1, 60.
        /// </summary>
        private StringBuilder GetAgleHeaderLine(AlgeSufrib headerInformation)
        {
            var headerLineBuilder = new StringBuilder();

            // The record type starts the line with no separator; every later field goes through
            // AppendWithSymbol with '|', in every Get...Line method.
            headerLineBuilder.Append(headerInformation.RecordType.ToStringWithSpecificSize(5));

            headerLineBuilder.AppendWithSymbol(
                headerInformation.Norm.ToStringWithSpecificSize(15), "|");

            headerLineBuilder.AppendWithSymbol(
              headerInformation.ClientName.ToStringWithSpecificSize(30), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.City.ToStringWithSpecificSize(30), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.OriginalCodingSystem.ToStringWithSpecificSize(15), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.InspectionMethod.ToStringWithSpecificSize(1), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.ContractorName.ToStringWithSpecificSize(60), "|");

            // ProjectRef2 comes before ProjectRef1; the order of these calls is the column order
            // in the file.
            headerLineBuilder.AppendWithSymbol(
                headerInformation.ProjectRef2.ToStringWithSpecificSize(15), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.ProjectRef1.ToStringWithSpecificSize(15), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.ReasonOfInspection.ToStringWithSpecificSize(1), "|");

            headerLineBuilder.AppendWithSymbol(
                headerInformation.Comment.ToStringWithSpecificSize(60), "|");


            return headerLineBuilder;
        }

        /// <summary>
        /// Builds one section record. Its call order and widths set the column layout, so
        /// inserting, removing or resizing a field shifts every later column for any reader of the
        /// file. Fields with a numeric format string are also given Align.Right.
        /// </summary>
        private string GetRiooSectionLine(RiooSufrib section)
        {
            var riooHeaderBuilder = new StringBuilder();

            riooHeaderBuilder.Append(section.RecordType.ToStringWithSpecificSize(5));

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionName.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartNodeRef.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartNodeCoordinate.ToStringWithSpecificSize(19), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartNode.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartNodeCoordinateXy.ToStringWithSpecificSize(19), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.EndNode.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.EndNodeCoordinateXy.ToStringWithSpecificSize(19), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.AxialStartLateral.ToStringWithSpecificSize(6), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.CircumferenceOfLateral.ToStringWithSpecificSize(2), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartStreet.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.InspectionDir.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Situation.ToStringWithSpecificSize(2), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Location.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Zone.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.LocationDetails.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.DrawingNumber.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.AxialRef.ToStringWithSpecificSize(1), "|");

            // yyyy-MM-dd gives ten characters and HH:mm five, matching widths 10 and 5.
            riooHeaderBuilder.AppendWithSymbol(
                section.InspectionDate.ToStringWithSpecificSize(10, "yyyy-MM-dd"), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.InspectionStartTime.ToStringWithSpecificSize(5, "HH:mm"), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.TapeLocation.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.MediaLocation.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.VideoLocation.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.MediaRef.ToStringWithSpecificSize(15), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.TapeRef.ToStringWithSpecificSize(15), "|");

            // The format always keeps two decimals, so a numeric 12.5 becomes 12.50, which is then
            // placed right-aligned in width 7.
            riooHeaderBuilder.AppendWithSymbol(
                section.SectionLength.ToStringWithSpecificSize(7, "###0.00", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionShape.ToStringWithSpecificSize(2), "|");

            // A format of only '#' has no zero placeholder, so under .NET custom formatting 0
            // yields an empty string and 850.6 rounds to 851, right-aligned in width 4.
            riooHeaderBuilder.AppendWithSymbol(
                section.SectionSize1.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionSize2.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionMaterial.ToStringWithSpecificSize(2), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Lining.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.LiningMaterial.ToStringWithSpecificSize(2), "|");

            // With #0.00, 99.99 already takes the full width of 5; the invert altitudes that
            // follow get width 6.
            riooHeaderBuilder.AppendWithSymbol(
                section.PipeLength.ToStringWithSpecificSize(5, "#0.00", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.StartInvertAlt.ToStringWithSpecificSize(6, "#0.00", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.EndInvertAlt.ToStringWithSpecificSize(6, "#0.00", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionType.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionUse.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Type.ToStringWithSpecificSize(30), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Cleaned.ToStringWithSpecificSize(1), "|");

            // Only the year is formatted, four characters in a field of width 9.
            riooHeaderBuilder.AppendWithSymbol(
                section.ConstructionDate.ToStringWithSpecificSize(9, "yyyy"), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.ConnectionType.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Thickness.ToStringWithSpecificSize(2), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.SectionSurface.ToStringWithSpecificSize(2), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Weather.ToStringWithSpecificSize(1), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Temperature.ToStringWithSpecificSize(4), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.Waterdrainage.ToStringWithSpecificSize(1), "|");

            // Comment is the widest section field, 120.
            riooHeaderBuilder.AppendWithSymbol(
                section.Comment.ToStringWithSpecificSize(120), "|");

            // The Z values use ##0.00 in width 6, so 1.5 is written as 1.50.
            riooHeaderBuilder.AppendWithSymbol(
             section.PipeStartZ.ToStringWithSpecificSize(6, "##0.00", align: CommonExtensions.Align.Right), "|");

            riooHeaderBuilder.AppendWithSymbol(
                section.PipeEndZ.ToStringWithSpecificSize(6, "##0.00", align: CommonExtensions.Align.Right), "|");

            return riooHeaderBuilder.ToString();
        }

        /// <summary>
        /// Builds one node record with its own layout; its record type is sized to 4, where every
        /// other record kind uses 5.
        /// </summary>
        private string GetPutNodeLine(PutSufrib node)
        {
            var nodeLineBuilder = new StringBuilder();

            nodeLineBuilder.Append(
                node.RecordType.ToStringWithSpecificSize(4));

            nodeLineBuilder.AppendWithSymbol(
                node.NodeName.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.NodeCoordinateXy.ToStringWithSpecificSize(19), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.StreetName.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Situation.ToStringWithSpecificSize(2), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Location.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Zone.ToStringWithSpecificSize(30), "|");

            // LocationDetails is 30 wide here but only 1 wide in the section record.
            nodeLineBuilder.AppendWithSymbol(
                node.LocationDetails.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.NodeType.ToStringWithSpecificSize(2), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.DrawingNumber.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.VerticalRef.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.AxialRef.ToStringWithSpecificSize(1), "|");

            // Same date and time formats and widths as in the section record.
            nodeLineBuilder.AppendWithSymbol(
                node.InspectionDate.ToStringWithSpecificSize(10, "yyyy-MM-dd"), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.InspectionStartTime.ToStringWithSpecificSize(5, "HH:mm"), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.TapeLocation.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.MediaLocation.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.VideoLocation.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.MediaNumber.ToStringWithSpecificSize(15), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.VideoNumber.ToStringWithSpecificSize(15), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.ShaftShape.ToStringWithSpecificSize(1), "|");

            // ShaftDia, ShaftWidth, ShaftHeigth, CoverLength and CoverWidth use the '#'-only
            // format, so a value of 0 gives an empty field.
            nodeLineBuilder.AppendWithSymbol(
                node.ShaftDia.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.ShaftWidth.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.ChamberMaterial.ToStringWithSpecificSize(2), "|");

            // ShaftHeigth comes after ChamberMaterial, not next to the other shaft sizes; the call
            // order is the column order.
            nodeLineBuilder.AppendWithSymbol(
                node.ShaftHeigth.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Use.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Strategic.ToStringWithSpecificSize(30), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Cleaned.ToStringWithSpecificSize(1), "|");

            // Only the year, four characters in width 9, as in the section record.
            nodeLineBuilder.AppendWithSymbol(
                node.ConstructionDate.ToStringWithSpecificSize(9, "yyyy"), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.CoverShape.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.CoverMaterial.ToStringWithSpecificSize(2), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.CoverLength.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            nodeLineBuilder.AppendWithSymbol(
              node.CoverWidth.ToStringWithSpecificSize(4, "####", align: CommonExtensions.Align.Right), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.AccessAid.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Access.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Weather.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Temperature.ToStringWithSpecificSize(4), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.WaterDrainage.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Atmosphere.ToStringWithSpecificSize(1), "|");

            nodeLineBuilder.AppendWithSymbol(
                node.Comment.ToStringWithSpecificSize(120), "|");

            // The Z coordinate is the last column, formatted like the section's PipeStartZ and
            // PipeEndZ.
            nodeLineBuilder.AppendWithSymbol(
                node.NodeCoordinateZ.ToStringWithSpecificSize(6, "##0.00", align: CommonExtensions.Align.Right), "|");

            return nodeLineBuilder.ToString();
        }

        /// <summary>
        /// Builds one observation record. It serves section observations, node observations and
        /// both manhole entries, so a change here alters all four kinds of line in the RIB output.
        /// </summary>
        private string GetWaarObservationLine(WaarSufrib observation)
        {
            var observationLine = new StringBuilder();

            observationLine.Append(
                observation.RecordType.ToStringWithSpecificSize(5));
            // Position uses ##0.00 right-aligned in width 6, so 3 is written as 3.00.
            observationLine.AppendWithSymbol(
                    observation.Position.ToStringWithSpecificSize(6, "##0.00", align: CommonExtensions.Align.Right), "|");
            observationLine.AppendWithSymbol(
                    observation.InspectionDir.ToStringWithSpecificSize(1), "|");
            observationLine.AppendWithSymbol(
                    observation.ContinousDefect.ToStringWithSpecificSize(1), "|");
            observationLine.AppendWithSymbol(
                    observation.ContinousDefectNumber.ToStringWithSpecificSize(2), "|");
            observationLine.AppendWithSymbol(
                    observation.SectionName.ToStringWithSpecificSize(30), "|");
            // OpCode, Char1 and Char2 get widths 3, 5 and 2.
            observationLine.AppendWithSymbol(
                    observation.OpCode.ToStringWithSpecificSize(3), "|");
            observationLine.AppendWithSymbol(
                    observation.Char1.ToStringWithSpecificSize(5), "|");
            observationLine.AppendWithSymbol(
                    observation.Char2.ToStringWithSpecificSize(2), "|");
            observationLine.AppendWithSymbol(
                    observation.Quantification.ToStringWithSpecificSize(15), "|");
            observationLine.AppendWithSymbol(
                    observation.Quantification2.ToStringWithSpecificSize(15), "|");
            // Clock positions are right-aligned in width 2 without a format string.
            observationLine.AppendWithSymbol(
                    observation.ClockPosition1.ToStringWithSpecificSize(2, align: CommonExtensions.Align.Right), "|");
            observationLine.AppendWithSymbol(
                    observation.ClockPosition2.ToStringWithSpecificSize(2, align: CommonExtensions.Align.Right), "|");
            observationLine.AppendWithSymbol(
                    observation.Joint.ToStringWithSpecificSize(1), "|");
            observationLine.AppendWithSymbol(
                    observation.VideoPosition.ToStringWithSpecificSize(11), "|");
            observationLine.AppendWithSymbol(
                    observation.PhotoFileName.ToStringWithSpecificSize(20), "|");
            // Comments gets 120 characters, while Comments2 to Comments5 further on get 30 each.
            observationLine.AppendWithSymbol(
                    observation.Comments.ToStringWithSpecificSize(120), "|");
            observationLine.AppendWithSymbol(
                    observation.MediaNumber.ToStringWithSpecificSize(15), "|");
            observationLine.AppendWithSymbol(
                    observation.Char3.ToStringWithSpecificSize(1), "|");
            observationLine.AppendWithSymbol(
                    observation.Comments2.ToStringWithSpecificSize(30), "|");
            observationLine.AppendWithSymbol(
                    observation.Comments3.ToStringWithSpecificSize(30), "|");
            observationLine.AppendWithSymbol(
                    observation.Comments4.ToStringWithSpecificSize(30), "|");
            observationLine.AppendWithSymbol(
                    observation.Comments5.ToStringWithSpecificSize(30), "|");

            return observationLine.ToString();
        }
        /// <summary>
        /// Builds one inclination record, the only line that commits pending RMB text in
        /// ExportDataToFile.
        /// </summary>
        private string GetMeetInclinationLine(MeetSufrib inclination)
        {
            var inclinationLine = new StringBuilder();

            inclinationLine.Append(
               inclination.RecordType.ToStringWithSpecificSize(5));
            // Position uses ####0.00 in width 8, two characters wider than the observation
            // position.
            inclinationLine.AppendWithSymbol(
                    inclination.Position.ToStringWithSpecificSize(8, "####0.00", align: CommonExtensions.Align.Right), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Reference.ToStringWithSpecificSize(1), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.SectionName.ToStringWithSpecificSize(30), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Circumference1.ToStringWithSpecificSize(2), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Circumference2.ToStringWithSpecificSize(2), "|");
            // Altitude, Width and RadialDistance get widths 6, 6 and 5 with no format string and
            // no alignment, unlike Position and Measurement.
            inclinationLine.AppendWithSymbol(
                    inclination.Altitude.ToStringWithSpecificSize(6), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Width.ToStringWithSpecificSize(6), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.RadialDistance.ToStringWithSpecificSize(5), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.InspectionDate.ToStringWithSpecificSize(10, "yyyy-MM-dd"), "|");
            // HH:mm:ss:ff gives hours, minutes, seconds and hundredths of a second, eleven
            // characters for width 11, with a colon rather than a dot before the hundredths.
            inclinationLine.AppendWithSymbol(
                    inclination.InspectionStartTime.ToStringWithSpecificSize(11, "HH:mm:ss:ff"), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.MeasurementType.ToStringWithSpecificSize(1), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.MeasurementUnit.ToStringWithSpecificSize(1), "|");
            // The format keeps three decimals, so 3.14159 becomes 3.142, right-aligned in width
            // 10.
            inclinationLine.AppendWithSymbol(
                    inclination.Measurement.ToStringWithSpecificSize(10, "#####0.000", align: CommonExtensions.Align.Right), "|");
            // PowerMultiplier is written in width 3 next to Measurement, with no format string.
            inclinationLine.AppendWithSymbol(
                    inclination.PowerMultiplier.ToStringWithSpecificSize(3), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Comments1.ToStringWithSpecificSize(30), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Comments2.ToStringWithSpecificSize(30), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Comments3.ToStringWithSpecificSize(30), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Comments4.ToStringWithSpecificSize(30), "|");
            inclinationLine.AppendWithSymbol(
                    inclination.Comments5.ToStringWithSpecificSize(30), "|");

            return inclinationLine.ToString();
        }
    }
}
