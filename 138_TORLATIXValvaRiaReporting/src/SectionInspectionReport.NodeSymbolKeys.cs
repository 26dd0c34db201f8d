/*
 * Maps node and observation symbol keys to numeric symbol codes, and tests an observation code
 * against comma-separated symbol patterns that may contain '*' wildcards. Both key converters
 * upper-case the key first, so the lookup ignores case, and they return the caller's default for
 * any key not listed. SymbolMatch tries each pattern in turn. It consumes the observation code
 * from left to right as literal pieces and wildcards are met, and stops at the first pattern that
 * matches. No state is kept between calls.
 */
using TORLATIX.Data;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        /// <summary>
        /// Converts a node symbol key to a symbol number.
        /// </summary>
        /// <param name="symbolKey">A node symbol key</param>
        /// <param name="defaultSymbolNumber">The default number to use if a match for the symbolKey is not found.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int ConvertNodeSymbolKeyToNumber(string symbolKey, int defaultSymbolNumber)
        {
            int symbolNumber = 0;
            // ToUpper makes the lookup ignore case, so "bk" and "Bk" both give 3; a null key
            // throws before any case is tried.
            switch (symbolKey.ToUpper())
            {
                case "AY": { symbolNumber = 1; break; }
                case "BGL": { symbolNumber = 2; break; }
                case "BK": { symbolNumber = 3; break; }
                case "BOS": { symbolNumber = 4; break; }
                case "DG": { symbolNumber = 5; break; }
                case "DN": { symbolNumber = 6; break; }
                case "DZ": { symbolNumber = 7; break; }
                case "EW": { symbolNumber = 11; break; }
                case "FGL": { symbolNumber = 12; break; }
                case "FK": { symbolNumber = 13; break; }
                case "GNL": { symbolNumber = 14; break; }
                case "GR": { symbolNumber = 15; break; }
                case "HG": { symbolNumber = 16; break; }
                case "HNI": { symbolNumber = 17; break; }
                case "KA": { symbolNumber = 18; break; }
                case "KG": { symbolNumber = 19; break; }
                case "KN": { symbolNumber = 20; break; }
                case "KO": { symbolNumber = 21; break; }
                case "KP": { symbolNumber = 22; break; }
                case "KR": { symbolNumber = 23; break; }
                case "KS": { symbolNumber = 24; break; }
                // Any key not listed, including an empty string, yields defaultSymbolNumber rather
                // than 0.
                default: { symbolNumber = defaultSymbolNumber; break; }
            }
            return symbolNumber;
        }

        /// <summary>
        /// Converts an observation symbol key to a symbol number.
        /// </summary>
        /// <param name="symbolKey">An observation symbol key</param>
        /// <param name="defaultSymbolNumber">The default number to use if a match for the symbolKey is not found.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int ConvertObsSymbolKeyToNumber(string symbolKey, int defaultSymbolNumber)
        {
            int symbolNumber = 0;
            // Same case-insensitive lookup as the node table but with its own keys and numbers;
            // for example "pk" gives 104.
            switch (symbolKey.ToUpper()) 
            {
                case "ABZW": { symbolNumber = 10; break; }
                case "USCB": { symbolNumber = 13; break; }
                case "DS": { symbolNumber = 100; break; }
                case "MAS": { symbolNumber = 101; break; }
                case "NS": { symbolNumber = 102; break; }
                case "OV": { symbolNumber = 103; break; }
                case "PK": { symbolNumber = 104; break; }
                case "PP": { symbolNumber = 105; break; }
                case "RR": { symbolNumber = 106; break; }
                case "SV1": { symbolNumber = 107; break; }
                case "SV2": { symbolNumber = 108; break; }
                case "UM": { symbolNumber = 109; break; }
                case "ZKS": { symbolNumber = 110; break; }
                default: { symbolNumber = defaultSymbolNumber; break; }
            }
            return symbolNumber;
        }

        /// <summary>
        /// Determines if the input observation code matches one of the symbols in the list.
        /// </summary>
        /// <param name="codeList">Comma separated list of symbols</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool SymbolMatch(string codeList, string oCode)
        {
            string symbol = "";
            int symbolLength = 0;
            bool hasWildCard = false;
            bool _match = false;
            // target holds the part of the observation code still to be matched; it is reset for
            // each pattern and emptied to end the inner loop.
            string target = oCode.ToUpper();
            char[] delims = { ',' };
            // Each comma-separated entry is a separate pattern, trimmed, so "BA*, *CB" gives the
            // patterns "BA*" and "*CB".
            string[] segments = codeList.Split(delims);
            foreach (string s in segments)
            {
                string tempCode = s.ToUpper().Trim();
                target = oCode.ToUpper();
                hasWildCard = false;
                // Each pass handles the pattern up to its next '*', or its final literal tail. An
                // empty observation code skips this loop, so it never matches.
                while (target.Length > 0)
                {
                    int wild = tempCode.IndexOf("*");
                    if (wild >= 0)
                    {
                        symbol = tempCode.Substring(0, wild);
                        if (wild != 0)
                        {
                            symbolLength = symbol.Length;
                            // After a wildcard, the piece may occur anywhere in target, and
                            // everything through it is consumed. For "A*B*C" against "AXBYC", "A"
                            // is consumed and leaves "XBYC". Then "B" is found at 1, leaving "YC"
                            // and the pattern "C", which the tail check below accepts.
                            if (hasWildCard)
                            {
                                int idx = target.IndexOf(symbol);
                                if (idx >= 0)
                                {
                                    target = target.Substring(idx + symbolLength);
                                    tempCode = tempCode.Substring(wild + 1);
                                    // A pattern ending in '*' accepts whatever remains of the
                                    // code.
                                    if (tempCode.Length == 0)
                                    {
                                        target = "";
                                        _match = true;
                                    }
                                }
                                else
                                {
                                    target = "";
                                    _match = false;
                                }
                            }
                            else if (!target.StartsWith(symbol))
                            {
                                // With no wildcard passed yet, the code must begin with the
                                // prefix, or this pattern fails.
                                target = "";
                                _match = false;
                            }
                        }
                        else
                        {
                            // A leading '*' consumes nothing from target; only the '*' is dropped,
                            // so "*CB" becomes "CB", to be matched as a tail.
                            symbolLength = 0;
                            target = target.Substring(wild + symbolLength);
                            tempCode = tempCode.Substring(wild + 1);
                        }
                        // When the code merely starts with the prefix, nothing was consumed, but
                        // setting this makes the next pass consume the prefix through the IndexOf
                        // branch. For "BA*" and "BAB1", that leaves "B1" and an empty pattern,
                        // which is a match.
                        hasWildCard = true;
                    }
                    else
                    {
                        if (hasWildCard)
                        {
                            // After a wildcard, the remaining literal must equal the end of
                            // target: "CB" against "USCB" compares the last two characters. If the
                            // literal is longer than target, the whole target is compared. The
                            // break leaves only the while loop.
                            if (tempCode.Trim() == target.Substring((tempCode.Length > target.Length ? 0 : target.Length-tempCode.Length)).Trim())
                            {
                                target = "";
                                _match = true;
                                break;
                            }
                            else
                            {
                                target = "";
                                _match = false;
                            }
                        }
                        else
                        {
                            // With no wildcard in the pattern, the trimmed code must equal it
                            // exactly.
                            if (tempCode.Trim() == target.Trim())
                            {
                                target = "";
                                _match = true;
                            }
                            else
                            {
                                target = "";
                                _match = false;
                            }
                        }
                    }
                }
                if (_match)    // if its a match then lets move out of here.
                {
                    break;
                }
            }
            // Holds the result of the last pattern tried, which is the matching one if the loop
            // broke early.
            return _match;
        }
    }
}
