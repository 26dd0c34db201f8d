/*
 * Parses the lines of an H-file into a FileH. Each line is classified by LineTypeRecognizer under
 * prefix "H". Lines of category "H" fill the headers, and "HI" lines build a tree. Record 1 opens
 * an inspection, record 2 opens a section under the latest inspection, record 3 sets that
 * section's details, and record 4 appends an observation to it. Lines of other categories are
 * ignored. Because each record attaches to the most recently opened parent, the order of the lines
 * decides where they end up.
 */
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauImportFileHBuilder : IsyBauImportFileBuilder<FileH>
    {
        private readonly string[] m_lines;

        #region c-tor

        public IsyBauImportFileHBuilder(string[] lines)
        {
            m_lines = lines;
        }

        #endregion

        public override FileH Parse()
        {
            FileH model = new FileH()
            {
                Inspections = new System.Collections.Generic.List<FileHRecord1>()
            };
            // ToArray classifies all lines once before the loop.
            var recognizers = LineTypeRecognizer.Create("H", m_lines).ToArray();
            foreach (LineTypeRecognizer recognizer in recognizers)
            {
                switch (recognizer.Category)
                {
                    case "H":
                        BuildHeader(recognizer, model);
                        break;
                    case "HI":
                        BuildInspection(recognizer, model);
                        break;
                }
            }

            return model;
        }

        private void BuildInspection(LineTypeRecognizer recognizer, FileH model)
        {
            // Records 2 to 4 reach their parent through Last(), which throws
            // InvalidOperationException when no record 1 (or, for 3 and 4, no record 2) came
            // earlier. Other record numbers are ignored.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    BuildInspectionRecord(recognizer, model);
                    break;
                case 2:
                    BuildSectionRecord(recognizer, model);
                    break;
                case 3:
                    // A second record 3 for the same section replaces the first one, while record
                    // 4 lines accumulate.
                    BuildSectionRecord<FileHRecord3>(
                        (block, record3) => { block.SectionDetails = record3; },
                        model.Inspections.Last().Sections.Last(),
                        recognizer);
                    break;
                case 4:
                    BuildSectionRecord<FileHRecord4>(
                        (block, record4) => { block.Observations.Add(record4); },
                        model.Inspections.Last().Sections.Last(),
                        recognizer);
                    break;
            }
        }

        private FileHRecord1 BuildInspectionRecord(LineTypeRecognizer recognizer, FileH model)
        {
            FileHRecord1 block = new FileHRecord1();
            // The Sections list is created here so that later record 2 lines can add to it.
            block.Sections = new System.Collections.Generic.List<FileHRecord2>();

            block.DoRead(recognizer);
            model.Inspections.Add(block);
            return block;
        }

        private FileHRecord2 BuildSectionRecord(LineTypeRecognizer recognizer, FileH model)
        {
            FileHRecord2 block = new FileHRecord2();
            // The Observations list is created here so that record 4 lines can append to it.
            block.Observations = new System.Collections.Generic.List<FileHRecord4>();
            block.DoRead(recognizer);

            var lastBlock = model.Inspections.Last();
            lastBlock.Sections.Add(block);
            return block;
        }

        /// <summary>
        /// Reads a record of type T from the line and hands it with the target section to the
        /// setter, so one helper serves both record 3 and record 4.
        /// </summary>
        private void BuildSectionRecord<T>(System.Action<FileHRecord2, T> setBlock1, FileHRecord2 lastBlock1, LineTypeRecognizer recognizer)
            where T : BaseRecord, new()
        {
            var block2 = BuildRecord<T>(recognizer);
            setBlock1(lastBlock1, block2);
        }
    }
}
