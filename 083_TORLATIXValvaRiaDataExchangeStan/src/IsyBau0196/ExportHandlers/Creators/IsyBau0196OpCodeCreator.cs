/*
 * Supplies a fixed table that turns observation op codes into class values and hands it to the
 * IsyBauOpCodeCreator base class. Each key is a regular expression tested against an op code. Each
 * value is a list of bands: a band with Min or Max gives its ClassValue to a measured quantity in
 * that range, and a band with neither gives a fixed class. The table is static, so every instance
 * passes the same dictionary to the base constructor. The matching itself is done by the base
 * class.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
    {
    /// <summary>
    /// Adds no behaviour of its own and differs from the base only in the band table, so changing
    /// how this format classifies codes means editing the dictionary below.
    /// </summary>
    public class IsyBau0196OpCodeCreator : IsyBauOpCodeCreator
        {
        /// <summary>
        /// More than one key can fit a single code. "^H" also covers codes caught by "^(H[FIP])",
        /// and "^[VC]" overlaps the three-letter patterns that start with V or C, so which band
        /// list applies depends on how the base class walks this dictionary. The first six entries
        /// hold a single band with no bounds; for example, a code such as "BAF" fits the first key
        /// and gets class 3. In the ranged lists the first band sets only Max and the last sets
        /// only Min. Neighbouring bands share a boundary, so whether exactly 5 falls in class 1 or
        /// class 2 depends on the base class comparison.
        /// </summary>
        private static readonly Dictionary<string, List<ObservationRangeClass>> m_observationRangeClass =
            new Dictionary<string, List<ObservationRangeClass>>()
                {
                    {
                        @"^[UVCRBWAS][A-Z\-]F",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 3}}
                    },
                    {
                        @"^[UVCRBWAS][A-Z\-][ABE]",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 4}}
                    },
                    {
                        @"^[UVCRBW][A-Z\-]M",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 5}}
                    },
                    {
                        @"^[AS][A-Z\-][DM]",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 5}}
                    },
                    {
                        @"^F",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 4}}
                    },
                    {
                        @"^(HZ)|(BT)",
                        new List<ObservationRangeClass>
                            {new ObservationRangeClass {ClassValue = 5}}
                    },
                    {
                        @"^(H[FIP])|(AP)",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 5, ClassValue = 1},
                                new ObservationRangeClass {Min = 5, Max = 10, ClassValue = 2},
                                new ObservationRangeClass {Min = 10, Max = 20, ClassValue = 3},
                                new ObservationRangeClass {Min = 20, Max = 30, ClassValue = 4},
                                new ObservationRangeClass {Min = 30, ClassValue = 5}
                            }
                    },
                    {
                        @"^(H)|(S[EP])",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 5, ClassValue = 1},
                                new ObservationRangeClass {Min = 5, Max = 20, ClassValue = 2},
                                new ObservationRangeClass {Min = 20, Max = 35, ClassValue = 3},
                                new ObservationRangeClass {Min = 35, Max = 50, ClassValue = 4},
                                new ObservationRangeClass {Min = 50, ClassValue = 5}
                            }
                    },
                    {
                        @"^(R)|(SR)|(AR)",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 0.5M, ClassValue = 1},
                                new ObservationRangeClass {Min = 0.5M, Max = 2, ClassValue = 2},
                                new ObservationRangeClass {Min = 2, Max = 5, ClassValue = 3},
                                new ObservationRangeClass {Min = 5, Max = 10, ClassValue = 4},
                                new ObservationRangeClass {Min = 10, ClassValue = 5}
                            }
                    },
                    {
                        @"^L[VHB]",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 25, ClassValue = 1},
                                new ObservationRangeClass {Min = 25, Max = 75, ClassValue = 2},
                                new ObservationRangeClass {Min = 75, Max = 100, ClassValue = 3},
                                new ObservationRangeClass {Min = 100, ClassValue = 4}
                            }
                    },
                    {
                        @"^LL",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 100, ClassValue = 1}, new ObservationRangeClass {Min = 100, ClassValue = 2}
                            }
                    },
                    {
                        @"^[VC]",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 25, ClassValue = 1},
                                new ObservationRangeClass {Min = 25, Max = 50, ClassValue = 2},
                                new ObservationRangeClass {Min = 50, Max = 75, ClassValue = 3},
                                new ObservationRangeClass {Min = 75, Max = 100, ClassValue = 4},
                                new ObservationRangeClass {Min = 100, ClassValue = 5}
                            }
                    },
                    {
                        @"^D",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 5, ClassValue = 1},
                                new ObservationRangeClass {Min = 5, Max = 15, ClassValue = 2},
                                new ObservationRangeClass {Min = 15, Max = 25, ClassValue = 3},
                                new ObservationRangeClass {Min = 25, Max = 40, ClassValue = 4},
                                new ObservationRangeClass {Min = 40, ClassValue = 5}
                            }
                    },
                    {
                        @"^B",
                        new List<ObservationRangeClass>
                            {
                                new ObservationRangeClass {Max = 25, ClassValue = 4}, new ObservationRangeClass {Min = 25, ClassValue = 5}
                            }
                    }
                };

        /// <summary>
        /// Passes the static table to the base class and initialises nothing else. As a worked
        /// example, a quantity of 12 for a code starting "HP" falls in the Min 10, Max 20 band of
        /// the "^(H[FIP])|(AP)" entry, giving class 3. Not every list spans classes 1 to 5: "^B"
        /// yields only 4 or 5, split at 25; "^LL" yields only 1 or 2, split at 100; and "^L[VHB]"
        /// stops at 4.
        /// </summary>
        public IsyBau0196OpCodeCreator() : base(m_observationRangeClass) {}
        }
    }
