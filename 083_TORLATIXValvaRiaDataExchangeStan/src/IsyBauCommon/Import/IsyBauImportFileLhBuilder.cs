/*
 * Parses the lines of an LH-file into a FileLh, in the same way as the H builder. Under prefix
 * "LH", "LH" lines fill the headers and "LI" lines build a tree. Record 1 opens an inspection,
 * record 2 opens a lateral under the latest inspection, record 3 sets that lateral's details, and
 * record 4 appends an observation to it. Lines of other categories are ignored, and each record
 * attaches to the parent opened most recently before it.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauImportFileLhBuilder : IsyBauImportFileBuilder<FileLh>
    {
        private readonly string[] m_lines;

        #region c-tor

        public IsyBauImportFileLhBuilder(string[] lines)
        {
            m_lines = lines;
        }

        #endregion

        public override FileLh Parse()
        {
            FileLh model = new FileLh()
            {
                Inspections = new List<FileLhRecord1>()
            };
            // All lines are classified once under prefix "LH" before the loop.
            var recognizers = LineTypeRecognizer.Create("LH", m_lines).ToArray();
            foreach (LineTypeRecognizer recognizer in recognizers)
            {
                switch (recognizer.Category)
                {
                    case "LH":
                        BuildHeader(recognizer, model);
                        break;
                    case "LI":
                        BuildInspection(recognizer, model);
                        break;
                }
            }

            return model;
        }

        private void BuildInspection(LineTypeRecognizer recognizer, FileLh model)
        {
            // Records 2 to 4 rely on Last(), which throws InvalidOperationException when no
            // earlier record 1 (or, for 3 and 4, no record 2) exists. Other record numbers are
            // ignored.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    BuildInspectionRecord(recognizer, model);
                    break;
                case 2:
                    BuildLateralRecord(recognizer, model);
                    break;
                case 3:
                    // A repeated record 3 replaces the lateral's earlier details, whereas record 4
                    // lines accumulate.
                    BuildLateralRecord<FileLhRecord3>(
                        (block, record3) => { block.LateralDetails = record3; },
                        model.Inspections.Last().Laterals.Last(), recognizer);
                    break;
                case 4:
                    BuildLateralRecord<FileLhRecord4>(
                        (block, record4) => { block.Observations.Add(record4); },
                        model.Inspections.Last().Laterals.Last(),
                        recognizer);
                    break;
            }
        }

        private FileLhRecord1 BuildInspectionRecord(LineTypeRecognizer recognizer, FileLh model)
        {
            FileLhRecord1 block = new FileLhRecord1();
            // The Laterals list is created before reading so that record 2 lines can add to it.
            block.Laterals = new System.Collections.Generic.List<FileLhRecord2>();

            block.DoRead(recognizer);
            model.Inspections.Add(block);
            return block;
        }

        private FileLhRecord2 BuildLateralRecord(LineTypeRecognizer recognizer, FileLh model)
        {
            FileLhRecord2 block = new FileLhRecord2();
            // The Observations list is created here so that record 4 lines can append to it.
            block.Observations = new System.Collections.Generic.List<FileLhRecord4>();
            block.DoRead(recognizer);

            var lastBlock = model.Inspections.Last();
            lastBlock.Laterals.Add(block);
            return block;
        }

        /// <summary>
        /// Reads a record of type T from the line and hands it with the target lateral to the
        /// setter.
        /// </summary>
        private void BuildLateralRecord<T>(System.Action<FileLhRecord2, T> setBlock1, FileLhRecord2 lastBlock1, LineTypeRecognizer recognizer)
            where T : BaseRecord, new()
        {
            var block2 = BuildRecord<T>(recognizer);
            setBlock1(lastBlock1, block2);
        }
    }
}
