/*
 * Turns the lines of an S file into a FileS model of inspections, each holding nodes that in turn
 * hold observations. Parse sends the S header to BuildHeader and routes SI lines by record number:
 * record 1 starts an inspection, record 2 adds a node to the latest inspection, and record 3 adds
 * an observation to that inspection's latest node. The nesting relies entirely on line order.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    /// <summary>
    /// https://www.isybau.de/service-files/Dokumente/Download/ISYBAU-AUS-Austauschformate_2007-04_V4.2.pdf
    /// S-Datei
    /// </summary>
    public class IsyBauImportFileSBuilder : IsyBauImportFileBuilder<FileS>
    {
        private readonly string[] m_lines;

        public IsyBauImportFileSBuilder(string[] lines)
        {
            m_lines = lines;
        }

        public override FileS Parse()
        {
            var model = new FileS
            {
                Inspections = new List<FileSRecord1>()
            };
            var recognizers = LineTypeRecognizer.Create("S", m_lines).ToArray();

            foreach (var recognizer in recognizers)
            {
                // Lines of any other category are skipped without error.
                switch (recognizer.Category)
                {
                    case "S":
                        BuildHeader(recognizer, model);
                        break;
                    case "SI":
                        BuildInspection(recognizer, model);
                        break;

                }
            }

            return model;
        }

        private void BuildInspection(LineTypeRecognizer recognizer, FileS model)
        {
            // Record numbers outside 1 to 3 are ignored.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    BuildInspectionRecord(recognizer, model);
                    break;
                case 2:
                    BuildNodeRecord(recognizer, model);
                    break;
                case 3:
                    // Record 3 attaches to the last node of the last inspection, so an SI record 1
                    // and a record 2 must precede it; otherwise Last() throws on an empty list.
                    BuildNodeRecord<FileSRecord3>((block, record3) => block.Observations.Add(record3), 
                        model.Inspections.Last().Nodes.Last(), recognizer);
                    break;
            }
        }

        private FileSRecord1 BuildInspectionRecord(LineTypeRecognizer recognizer, FileS model)
        {
            // The Nodes list is created here because later record 2 lines append to it; DoRead
            // then populates the record from the current line.
            var record = new FileSRecord1
            {
                Nodes = new List<FileSRecord2>()
            };
            record.DoRead(recognizer);
            model.Inspections.Add(record);
            return record;
        }

        private FileSRecord2 BuildNodeRecord(LineTypeRecognizer recognizer, FileS model)
        {
            // Observations is initialized up front since record 3 lines add to it; the node joins
            // the latest inspection, which requires an earlier record 1.
            var record = new FileSRecord2
            {
                Observations = new List<FileSRecord3>()
            };
            record.DoRead(recognizer);
            model.Inspections.Last().Nodes.Add(record);
            return record;
        }

        /// <summary>
        /// Unlike the record 1 and 2 builders, this generic overload gets its record from the base
        /// class's BuildRecord and lets the lambda add it to the node.
        /// </summary>
        private void BuildNodeRecord<T>(System.Action<FileSRecord2, T> setBlock1, FileSRecord2 lastBlock1,
            LineTypeRecognizer recognizer) where T : BaseRecord, new()
        {
            var record = BuildRecord<T>(recognizer);
            setBlock1.Invoke(lastBlock1, record);
        }
    }
}
