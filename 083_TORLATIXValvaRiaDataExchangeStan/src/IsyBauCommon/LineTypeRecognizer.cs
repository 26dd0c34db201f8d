using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    /// <summary>
    /// Classifies one fixed-width line as a header of the given type or as a numbered record line.
    /// </summary>
    public class LineTypeRecognizer
    {
        public string Category { get; set; }

        public int RecordNumber { get; set; }

        public int LineNumber { get; set; }

        public string Line { get; set; }

        public bool IsHeader { get; set; }

        public LineTypeRecognizer(string type, string line, int lineNumber)
        {
            LineNumber = lineNumber;
            // Recognize can be called again to reuse an instance for another line; LineNumber
            // stays as set by the constructor.
            Recognize(type, line);
        }

        public void Recognize(string type, string line)
        {
            Line = line;

            // Samples:
            // K01 0196V1.0A 060310 OI9901       0030303160320      03030303                                    HBNK                                      1719198 0621001052020021046000004250042600000000 DVI 4.70 Apr 17 2002 - 16:10:40                                                                                            
            // K02     0424  640250000001     1000 010500101079         61305206000000 1000DN0150000000000000000000200000000002000000080002001YQ        03           01243740458802400000000000                                                          
            // K03     0009  640253668885101106000018400                                                          100010000000 011214           000000             1010 0024006600134FW             0 000013514                                       
            // K09 00  2                                    1000N1119898H133379N265155                                                                                                                                                                                 
            // N83000000000000017                                                                                                                                                                                                                                               

            // Field 1 is ALWAYS the data type. We strip off any surrounding spaces.
            Category = line.SubstringSafe(0, 2).Trim();

            // A line whose first two characters equal the requested type is treated as a header A
            // or B.
            if (Category == type)
            {
                // In this case, the data type is always 2 characters + the record ID.

                // If we head record A or B we need to now the distinction of the two.
                IsHeader = true;
                var recordId = line.SubstringSafe(2, 4).TrimSafe();
                // Record IDs "0196" and "0601" mark header A (1); any other ID is treated as
                // header B (2).
                RecordNumber = recordId == "0196" || recordId == "0601" ? 1 : 2;
            }
            else
            {
                // The structure is the data type a 2-digit line number with a following blank.
                // {type}{line}

                // We strip off the line number.
                IsHeader = false;
                RecordNumber = line.SubstringSafe(2, 2).TrimSafe().ToInteger() ?? 0;
            }
        }

        /// <summary>
        /// IsHeader and Line are left unchanged.
        /// </summary>
        public void Clear()
        {
            Category = string.Empty;
            RecordNumber = 0;
        }

        /// <summary>
        /// Lazy: each recognizer is built only when enumerated, and line numbers are zero-based.
        /// </summary>
        public static IEnumerable<LineTypeRecognizer> Create(string type, string[] lines)
        {
            for (var i = 0; i < lines.Length; ++i)
            {
                yield return new LineTypeRecognizer(type, lines[i], i);
            }
        }
    }
}
