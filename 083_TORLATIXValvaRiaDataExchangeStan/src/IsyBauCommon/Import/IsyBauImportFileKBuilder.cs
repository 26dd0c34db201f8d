/*
 * Parses the lines of a K-file into a FileK that holds three independent lists. Under prefix "K",
 * "K" lines fill the headers, "KS" lines build nodes, "KH" lines build sections and every "KT"
 * line adds a standalone block. For nodes and sections, record 1 creates a new block and records 2
 * and 3 fill slots of the latest block of the same kind, so those lines must follow their record
 * 1. Unlike the H and LH builders, each block holds single records, not lists.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauImportFileKBuilder : IsyBauImportFileBuilder<FileK>
    {
        private readonly string[] m_lines;

        public IsyBauImportFileKBuilder(string[] lines)
        {
            m_lines = lines;
        }

        public override FileK Parse()
        {
            FileK model = new FileK()
            {
                Nodes = new List<FileKBlock1>(),
                Sections = new List<FileKBlock2>(),
                FileKBlock3 = new List<FileKBlock3>()
            };
            // All lines are classified once under prefix "K", and categories not listed below are
            // dropped.
            var recognizers = LineTypeRecognizer.Create("K", m_lines).ToArray();
            foreach (LineTypeRecognizer recognizer in recognizers)
            {
                switch (recognizer.Category)
                {
                    case "K":
                        BuildHeader(recognizer, model);
                        break;
                    case "KS":
                        BuildNode(recognizer, model);
                        break;
                    case "KH":
                        BuildSection(recognizer, model);
                        break;
                    case "KT":
                        BuildBlock3(recognizer, model);
                        break;
                }
            }

            return model;
        }

        private void BuildNode(LineTypeRecognizer recognizer, FileK model)
        {
            // Record 1 adds a new block before reading into it. Records 2 and 3 fill Nodes.Last(),
            // which throws InvalidOperationException if no record 1 came first, and a repeated
            // record 2 or 3 overwrites the earlier one. Other record numbers are ignored.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    FileKBlock1 block1 = new FileKBlock1();
                    model.Nodes.Add(block1);

                    BuildNodeRecord<FileKBlock1Record1>(
                        (block, record1) => { block.Record1 = record1; },
                        block1,
                        recognizer);
                    break;
                case 2:
                    BuildNodeRecord<FileKBlock1Record2>(
                        (block, record2) => { block.Record2 = record2; },
                        model.Nodes.Last(),
                        recognizer);
                    break;
                case 3:
                    BuildNodeRecord<FileKBlock1Record3>(
                        (block, record3) => { block.Record3 = record3; },
                        model.Nodes.Last(),
                        recognizer);
                    break;
            }
        }

        /// <summary>
        /// Reads a record of type T from the line and passes it with the target node block to the
        /// setter that stores it.
        /// </summary>
        private void BuildNodeRecord<T>(System.Action<FileKBlock1, T> setBlock1, FileKBlock1 lastBlock1, LineTypeRecognizer recognizer)
            where T : BaseRecord, new()
        {
            var block2 = BuildRecord<T>(recognizer);
            setBlock1(lastBlock1, block2);
        }

        private void BuildSection(LineTypeRecognizer recognizer, FileK model)
        {
            // This follows the same scheme as BuildNode but on the Sections list. Since nodes and
            // sections are tracked in separate lists, interleaved KS and KH lines still attach to
            // the right kind of block.
            switch (recognizer.RecordNumber)
            {
                case 1:
                    FileKBlock2 block1 = new FileKBlock2();
                    model.Sections.Add(block1);

                    BuildSectionRecord<FileKBlock2Record1>(
                        (block, record1) => { block.Record1 = record1; },
                        block1,
                        recognizer);
                    break;
                case 2:
                    BuildSectionRecord<FileKBlock2Record2>(
                        (block, record2) => { block.Record2 = record2; },
                        model.Sections.Last(),
                        recognizer);
                    break;
                case 3:
                    BuildSectionRecord<FileKBlock2Record3>(
                        (block, record3) => { block.Record3 = record3; },
                        model.Sections.Last(),
                        recognizer);
                    break;
            }
        }

        private void BuildSectionRecord<T>(System.Action<FileKBlock2, T> setBlock1, FileKBlock2 lastBlock1, LineTypeRecognizer recognizer)
            where T : BaseRecord, new()
        {
            var block2 = BuildRecord<T>(recognizer);
            setBlock1(lastBlock1, block2);
        }

        /// <summary>
        /// Each KT line, whatever its record number, becomes its own block with only Record1 read
        /// from it.
        /// </summary>
        private void BuildBlock3(LineTypeRecognizer recognizer, FileK model)
        {
            model.FileKBlock3.Add(new FileKBlock3()
            {
                Record1 = BuildRecord<FileKBlock3Record1>(recognizer),
            });
        }
    }
}
