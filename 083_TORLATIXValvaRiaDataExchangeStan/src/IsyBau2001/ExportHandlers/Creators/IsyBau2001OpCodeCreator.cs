/*
 * Builds the IsyBau 2001 table that maps observation codes to classes and hands it to the shared
 * IsyBauOpCodeCreator base through the constructor. Each key is a regular expression over the
 * code, and each value is a list of bands. A band with no Min or Max gives one class for any
 * value. A banded list steps measured values up through classes, mostly from 1 to 5. How a code is
 * matched and a value placed is left to the base class.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    /// <summary>
    /// Adds no members beyond the table and its constructor, so it differs from the base only
    /// through the data it passes in.
    /// </summary>
    internal class IsyBau2001OpCodeCreator : IsyBauOpCodeCreator
    {
        /// <summary>
        /// A pattern such as ^[UVCRBWAS][A-Z\-]F needs a first letter from that set, any letter or
        /// hyphen second, and F third. Neighbouring bands share their limits: 5 is the Max of one
        /// band and the Min of the next, so whether exactly 5 falls in class 1 or 2 depends on how
        /// the base compares. Example: for a code matching ^L[VHB], a value of 60 lies in the 25 to
        /// 75 band, giving class 2, and 120 lies in the open band from 100, giving class 4.
        /// </summary>
        private static readonly Dictionary<string, List<ObservationRangeClass>> m_observationRangeClass = new Dictionary
            <string, List<ObservationRangeClass>>()
        {
            {
                @"^[UVCRBWAS][A-Z\-]F", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() {ClassValue = 3}
                }
            },
            {
                @"^[UVCRBWAS][A-Z\-][ABE]", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { ClassValue = 4 }
                }
            },
            {
                @"^[UVCRBW][A-Z\-]M", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { ClassValue = 5 }
                }
            },
            {
                @"^[AS][A-Z\-][DM]", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { ClassValue = 5 }
                }
            },
            {
                @"^F", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { ClassValue = 4 }
                }
            },
            {
                @"^(HZ)|(BT)", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { ClassValue = 5 }
                }
            },
            {
                @"^(H[FIP])|(AP)", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 5, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 5, Max = 10, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 10, Max = 20, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 20, Max = 30, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 30, ClassValue = 5 }

                }
            },
            {
                @"^(H)|(S[EP])", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 5, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 5, Max = 20, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 20, Max = 35, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 35, Max = 50, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 50, ClassValue = 5 }

                }
            },
            {
                @"^(R)|(SR)|(AR)", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = (decimal)0.5, ClassValue = 1 },
                    new ObservationRangeClass() { Min = (decimal)0.5, Max = 2, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 2, Max = 5, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 5, Max = 10, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 10, ClassValue = 5 }
                }
            },
            {
                @"^L[VHB]", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 25, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 25, Max = 75, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 75, Max = 100, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 100, ClassValue = 4 }
                }
            },
            {
                @"^LL", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 100, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 100, ClassValue = 2 }
                }
            },
            {
                @"^[VC]", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 25, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 25, Max = 50, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 50, Max = 75, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 75, Max = 100, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 100, ClassValue = 5 }
                }
            },
            {
                @"^D", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 5, ClassValue = 1 },
                    new ObservationRangeClass() { Min = 5, Max = 15, ClassValue = 2 },
                    new ObservationRangeClass() { Min = 15, Max = 25, ClassValue = 3 },
                    new ObservationRangeClass() { Min = 25, Max = 40, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 40, ClassValue = 5 }
                }
            },
            {
                @"^B", new List<ObservationRangeClass>()
                {
                    new ObservationRangeClass() { Max = 25, ClassValue = 4 },
                    new ObservationRangeClass() { Min = 25, ClassValue = 5 }
                }
            }
        };

        /// <summary>
        /// The table is a static field, so it is built once per type and every instance passes the
        /// same dictionary to the base. Several patterns can fit one code: a code starting with B
        /// with F as its third letter fits both the first pattern and ^B, and which entry applies
        /// is up to the base class.
        /// </summary>
        public IsyBau2001OpCodeCreator() : base(m_observationRangeClass)
        {
        }

    }
}
