/*
 * Turns the text lines of an LK file into a FileLk model of access points and laterals. Parse
 * classifies each line with LineTypeRecognizer and routes it by category: the LK header goes to
 * the base class's BuildHeader, AP lines build access points and AL lines build laterals. A record
 * 1 line opens a new block, and a later record 2 line attaches to the most recently opened block
 * of the same kind. Lines must therefore arrive in file order for the pairing to come out right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauImportFileLkBuilder : IsyBauImportFileBuilder<FileLk>
    {
        /// <summary>
        /// Raw file lines as given to the constructor; the array is kept by reference and read only
        /// when Parse runs.
        /// </summary>
        private readonly string[] m_lines;

        public IsyBauImportFileLkBuilder(string[] lines)
        {
            m_lines = lines;
        }

        public override FileLk Parse()
        {
            var model = new FileLk
            {
                AccessPoints = new List<FileLkBlock1>(),
                Laterals = new List<FileLkBlock2>()
            };
            // ToArray evaluates the recognizer sequence once, before any block is built.
            var recognizers = LineTypeRecognizer.Create("LK", m_lines).ToArray();

            foreach (var recognizer in recognizers)
            {
                // Lines whose category is not LK, AP or AL fall through the switch and are dropped
                // without error.
                switch (recognizer.Category)
                {
                    case "LK":
                        BuildHeader(recognizer, model);
                        break;
                    case "AP":
                        BuildAccessPoint(recognizer, model);
                        break;
                    case "AL":
                        BuildLateral(recognizer, model);
                        break;
                }
            }

            return model;
        }

        private void BuildAccessPoint(LineTypeRecognizer recognizer, FileLk model)
        {
            // Record 1 creates and appends a fresh block before filling it, so each AP record 1
            // line yields one access point; record numbers other than 1 and 2 are ignored.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    var block1 = new FileLkBlock1();
                    model.AccessPoints.Add(block1);
                    BuildAccessPointsRecord<FileLkBlock1Record1>(
                        (block, record1) =>
                            block.Record1 = record1, block1, recognizer);
                    break;
                // Record 2 goes to the last access point added; if no AP record 1 came earlier,
                // Last() throws InvalidOperationException on the empty list, and two record 2
                // lines in a row overwrite the same block's Record2.
                case 2:
                    BuildAccessPointsRecord<FileLkBlock1Record2>((block, record2) =>
                        block.Record2 = record2, model.AccessPoints.Last(), recognizer);
                    break;
            }
        }

        /// <summary>
        /// The base class's BuildRecord produces the typed record, and the setter lambda decides
        /// which property of the target block receives it.
        /// </summary>
        private void BuildAccessPointsRecord<T>(Action<FileLkBlock1, T> setBlock1, FileLkBlock1 lastBlock1,
            LineTypeRecognizer recognizer) where T : BaseRecord, new()
        {
            var record = BuildRecord<T>(recognizer);
            setBlock1.Invoke(lastBlock1, record);
        }

        private void BuildLateral(LineTypeRecognizer recognizer, FileLk model)
        {
            switch (recognizer.RecordNumber)
            {
                case 1:
                    var block2 = new FileLkBlock2();
                    model.Laterals.Add(block2);
                    BuildLateralRecord<FileLkBlock2Record1>(
                        (block, record1) =>
                            block.Record1 = record1, block2, recognizer);
                    break;
                // As with access points, a lateral record 2 attaches to the latest lateral and
                // needs an AL record 1 before it.
                case 2:
                    BuildLateralRecord<FileLkBlock2Record2>((block, record2) =>
                        block.Record2 = record2, model.Laterals.Last(), recognizer);
                    break;
            }
        }

        private void BuildLateralRecord<T>(Action<FileLkBlock2, T> setBlock1, FileLkBlock2 lastBlock1,
            LineTypeRecognizer recognizer) where T : BaseRecord, new()
        {
            var record = BuildRecord<T>(recognizer);
            setBlock1.Invoke(lastBlock1, record);
        }
    }
}
