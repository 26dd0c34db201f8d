/*
 * Defines a lookup table from a rule-set key to a ranked list of candidate entries, where each
 * entry carries display text, an opaque value and a rank. The entries are built once by the static
 * initializer of ScoringMatrix and are never changed by code in this class. A caller looks up a
 * key with a suffix such as _SEC, _NOD or _LAT, gets a List of ScoringStandard, and can order it
 * by Order to find the preferred entry first. Text is derived from TextList on each read, so the
 * two always agree. LINQ is imported only for FirstOrDefault in Text.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring
{
    /// <summary>
    /// One candidate in a ranked list: a set of strings, an untyped payload and a rank. The class
    /// has no equality override, so two instances with the same contents are still different
    /// objects for Contains, Distinct or dictionary keys. Every property has a public setter.
    /// Anything read from ScoringMatrix is the same shared instance each time, and a change made
    /// through it is seen by every later reader in the process.
    /// </summary>
    public class ScoringStandard
    {
        #region Initialization
        /// <summary>
        /// Stores the three arguments as given, with no checks and no defaults. A null or empty
        /// textList is accepted; Text then yields null instead of throwing. The array is stored by
        /// reference, so later writes into the caller's array show up in TextList and Text. Order
        /// can be any int, including zero or a negative number. The table below only passes
        /// positive ranks starting at 1, always uses a one-element array, and always passes a
        /// string for value.
        /// </summary>
        public ScoringStandard(string[] textList, object value, int order)
        {
            // The array itself is kept, not a copy. Text reads element 0 of this same array on
            // each access.
            TextList = textList;
            // Kept as object. Every entry in ScoringMatrix passes a braced, GUID-formatted string
            // literal, not a System.Guid. A caller that casts to Guid would fail; a caller that
            // needs a Guid must parse the string. Comparing with a Guid through object.Equals
            // returns false, because the runtime types differ.
            Value = value;
            // Stored as given. Only the table's own convention, with rank 1 first in each list,
            // gives the number its meaning.
            Order = order;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Untyped payload of the entry. In ScoringMatrix the same text can carry different values
        /// under different key suffixes. For example, the entry whose text is WRC_MSCC-4 has one
        /// value in the WRC_MSCC-4_SEC and WRC_MSCC-4_LAT lists and a different one in
        /// WRC_MSCC-4_NOD. A consumer must therefore take Value from the list it looked up. Keying
        /// by Text alone can return the wrong value.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Public and settable, so replacing the array after construction changes Text on the next
        /// read. Every entry in ScoringMatrix has exactly one element, so Text always equals that
        /// element there.
        /// </summary>
        public string[] TextList { get; set; }

        /// <summary>
        /// Recomputed on every read, with no caching. The null-conditional ?. gives null when
        /// TextList is null, and FirstOrDefault gives null when the array is empty. A caller that
        /// compares Text must be ready for null unless it only reads entries from ScoringMatrix.
        /// For an array such as { "A", "B" } the result is "A", and the other strings are ignored
        /// here.
        /// </summary>
        public string Text => TextList?.FirstOrDefault();

        /// <summary>
        /// Rank within one list, where 1 is the preferred rule set. Values are not contiguous and
        /// may tie. For example, EN13508_ISYBAU-2017_SEC uses 1, 2, 2 and BRAREZA_PACP-4_SEC uses 1,
        /// 3, 3. A tie means equal preference. If a list is sorted with LINQ OrderBy, which is a
        /// stable sort, tied entries keep their written order.
        /// </summary>
        public int Order { get; set; }

        #endregion

        /// <summary>
        /// Built once by the class's static initializer, before first use. The initializer uses
        /// Dictionary.Add semantics, so adding a key that is already present throws
        /// ArgumentException at that point; it surfaces as TypeInitializationException and makes
        /// the class unusable. Keys use the default ordinal, case-sensitive comparer:
        /// "din31051_atv-m143_sec" does not match. The indexer throws KeyNotFoundException for an
        /// unknown key, while TryGetValue returns false. Each list has one rank-1 entry written
        /// first, and later ranks never decrease. For example, DIN31051_ATV-M143_SEC has ranks 1, 4
        /// and 4, so OrderBy(Order).First().Text gives "DIN31051_ATV-M143". The readonly modifier
        /// only stops the field from being reassigned; it does not freeze the lists or the entries
        /// in them.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, List<ScoringStandard>> ScoringMatrix = new Dictionary<string, List<ScoringStandard>>{


            {"EN13508_ISYBAU-2006_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 1),
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 2)
            }},

            {"EN13508_DWA-M149_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 3)
            }},

            {"EN13508_VSA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA" }, "{FF4D6316-264D-4817-8A5A-FF9AFDAFEAF0}", 1)
            }},

            {"EN13508_AUSTRIA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 3)
            }},

            {"EN13508_ISYBAU-2006_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{648A09BF-7E22-4C38-8CD6-D616A60BA8AF}", 1),
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{F337916A-9777-4C41-B15D-76CE1CB8EFAF}", 3)
            }},

            {"EN13508_DWA-M149_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{F337916A-9777-4C41-B15D-76CE1CB8EFAF}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{648A09BF-7E22-4C38-8CD6-D616A60BA8AF}", 3)
            }},

            {"EN13508_VSA_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA" }, "{3D030F70-C4DD-498D-B7AB-10ECDDC734E7}", 1)
            }},

            {"EN13508_AUSTRIA_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{F337916A-9777-4C41-B15D-76CE1CB8EFAF}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{648A09BF-7E22-4C38-8CD6-D616A60BA8AF}", 3)
            }},

            {"EN13508_ISYBAU-2006_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 1),
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 3)
            }},

            {"EN13508_DWA-M149_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 3)
            }},

            {"EN13508_VSA_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA" }, "{FF4D6316-264D-4817-8A5A-FF9AFDAFEAF0}", 1)
            }},

            {"EN13508_AUSTRIA_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149" }, "{AC2C67F0-629A-41F9-B170-023A08A17B68}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 3)
            }},

            {"EN13508_ISYBAU-2013_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 2)
            }},

            {"EN13508_ISYBAU-2013_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{00B2142D-3A96-4A1D-957F-9E04820B1E42}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{648A09BF-7E22-4C38-8CD6-D616A60BA8AF}", 2)
            }},

            {"EN13508_ISYBAU-2013_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 2)
            }},

            {"EN13508_ISYBAU-2017_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2017" }, "{87C011C1-D1AA-4B77-9A15-E831D55BC28A}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5}", 2),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 2)
            }},

            {"EN13508_ISYBAU-2017_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2017" }, "{A5577B1C-2298-41DF-97E7-01F5AD3C8EAC}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{00B2142D-3A96-4A1D-957F-9E04820B1E42}", 2),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{648A09BF-7E22-4C38-8CD6-D616A60BA8AF}", 2)
            }},

            {"EN13508_ISYBAU-2017_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2017" }, "{87C011C1-D1AA-4B77-9A15-E831D55BC28A}", 1),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2013" }, "{51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5}", 2),
                new ScoringStandard(new string[] { "EN13508_ISYBAU-2006" }, "{C0386B9E-B768-4686-A9E5-ADFAFA77AA40}", 2)
            }},

            {"EN13508_CROATIA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_CROATIA" }, "{2164DAC7-F2C7-48CF-BABE-BCBA4B558179}", 1)
            }},

            {"EN13508_CROATIA_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_CROATIA" }, "{230DE17D-B197-42AF-A77A-9E07959CE597}", 1)
            }},

            {"EN13508_HRN-CROATIA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_HRN-CROATIA" }, "{2DCC2563-8BB9-4A5D-B414-8183FC10291C}", 1)
            }},

            {"EN13508_HRN-CROATIA_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_HRN-CROATIA" }, "{7333B01C-AD82-4FF9-BB07-05290621C2F2}", 1)
            }},

            {"EN13508_SLOVENIA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_SLOVENIA" }, "{2850F115-C6D0-4F8B-BE67-7FB3CF85FB6E}", 1)
            }},

            {"EN13508_QUICKVIEW_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_QUICKVIEW" }, "{F1B96CC6-790E-42A4-9FDA-5C51FBA4B6E1}", 1)
            }},

            {"EN13508_HUNGARY_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_HUNGARY" }, "{4B1BA85C-4785-4DC3-83B0-4CE455B98EA6}", 1)
            }},

            {"EN13508_HUNGARY_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_HUNGARY" }, "{4B5D4EBE-E7CB-478D-8E24-2ACDB1ECE7D3}", 1)
            }},

            {"EN13508_DWA-M149-2013_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-2013" }, "{D6852184-E331-4B5E-B43F-52C75FA4F482}", 1)
            }},

            {"EN13508_DWA-M149-2013_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-2013" }, "{2DB02FD2-726B-47D1-9254-A84B30F36BC8}", 1)
            }},

            {"EN13508_DWA-M149-2013_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-2013" }, "{D6852184-E331-4B5E-B43F-52C75FA4F482}", 1)
            }},

            {"EN13508_DWA-M149-NRW_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-NRW" }, "{F79801E1-88EB-4774-ABF8-08E65A54C667}", 1)
            }},

            {"EN13508_DWA-M149-NRW_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-NRW" }, "{0CEEC82A-AA13-4294-83B1-3DFF06A05D67}", 1)
            }},

            {"EN13508_DWA-M149-NRW_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_DWA-M149-NRW" }, "{F79801E1-88EB-4774-ABF8-08E65A54C667}", 1)
            }},

            {"EN13508_NEN3399_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN3399" }, "{813D02A4-1C7E-4844-8F12-AABA536AE10F}", 1)
            }},

            {"EN13508_NEN3399-2015_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN3399-2015" }, "{510D0278-EAB6-4F1F-AEAE-D374AF420463}", 1)
            }},

            {"EN13508_NEN13508-2-2020_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN13508-2-2020" }, "{D9F900AF-CBC9-4D1F-9FA2-4F5B73CC0113}", 1)
            }},

            {"EN13508_NEN3399_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN3399" }, "{9E06F49F-EE89-4E55-B423-2D17B79CBFD2}", 1)
            }},

            {"EN13508_NEN3399-2015_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN3399-2015" }, "{C3BFF35D-2403-46DE-B94D-92D265A30BB6}", 1)
            }},

            {"EN13508_NEN13508-2-2020_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_NEN13508-2-2020" }, "{56F28652-B5B3-4176-A795-15B2AE5DC03E}", 1)
            }},

            {"EN13508_UKRAINE_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_UKRAINE" }, "{F1157195-FC01-4EE5-AEEB-1D459D209B1A}", 1)
            }},

            {"EN13508_UKRAINE_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_UKRAINE" }, "{60AF2840-C45D-48AB-9B59-C81EA6D67D45}", 1)
            }},

            {"EN13508_VSA-2019_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA-2019" }, "{4C99B534-0BF9-429F-B3A0-87075949168C}", 1)
            }},

            {"EN13508_VSA-2019_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA-2019" }, "{B0EEBADC-9C7E-46BD-889B-75C227450890}", 1)
            }},

            {"EN13508_VSA-2019_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_VSA-2019" }, "{4C99B534-0BF9-429F-B3A0-87075949168C}", 1)
            }},

            {"DIN31051_ISYBAU-96_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 4)
            }},

            {"DIN31051_ISYBAU-2001_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 4)
            }},

            {"DIN31051_ATV-M143_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 4),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 4)
            }},

            {"DIN31051_ISYBAU-96_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{9FF0E936-66F1-4F81-8CF2-CD5FD450161B}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2B2229A7-8159-4D19-A634-CFFAADF43740}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{739B63DB-DAA4-47BA-B35E-BFC3744F5BA7}", 4)
            }},

            {"DIN31051_ISYBAU-2001_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2B2229A7-8159-4D19-A634-CFFAADF43740}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{9FF0E936-66F1-4F81-8CF2-CD5FD450161B}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{739B63DB-DAA4-47BA-B35E-BFC3744F5BA7}", 4)
            }},

            {"DIN31051_ATV-M143_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{739B63DB-DAA4-47BA-B35E-BFC3744F5BA7}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{9FF0E936-66F1-4F81-8CF2-CD5FD450161B}", 4),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2B2229A7-8159-4D19-A634-CFFAADF43740}", 4)
            }},

            {"DIN31051_ISYBAU-96_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 4)
            }},

            {"DIN31051_ISYBAU-2001_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 3),
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 4)
            }},

            {"DIN31051_ATV-M143_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DIN31051_ATV-M143" }, "{DE011F8B-2197-4342-A39F-24D86AB48B3D}", 1),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-96" }, "{FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8}", 4),
                new ScoringStandard(new string[] { "DIN31051_ISYBAU-2001" }, "{2CA57D14-A579-4FB1-A3B3-C5799350144B}", 4)
            }},

            {"CUSTOM_WELLATOR_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_WELLATOR" }, "{3F271DA8-6548-4174-9DF5-6C2FC41B97DC}", 1)
            }},

            {"CUSTOM_WELLATOR_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_WELLATOR" }, "{3E022966-E1C9-437B-B793-EE8B024B2FF7}", 1)
            }},

            {"BRAREZA_PACP-4_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_PACP-4" }, "{DA438857-C910-4C53-9C4F-DB953036C204}", 1),
                new ScoringStandard(new string[] { "BRAREZA_PACP-6" }, "{EFF8006B-5422-44AB-A8F9-362FF3B2DFCA}", 3),
                new ScoringStandard(new string[] { "BRAREZA_PACP-6m" }, "{A19DCEFA-8415-48FA-8EF2-2DA423A3C027}", 3)
            }},

            {"BRAREZA_PACP-6_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_PACP-6" }, "{EFF8006B-5422-44AB-A8F9-362FF3B2DFCA}", 1),
                new ScoringStandard(new string[] { "BRAREZA_PACP-6m" }, "{A19DCEFA-8415-48FA-8EF2-2DA423A3C027}", 3),
                new ScoringStandard(new string[] { "BRAREZA_PACP-4" }, "{DA438857-C910-4C53-9C4F-DB953036C204}", 4)
            }},

            {"BRAREZA_PACP-6M_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_PACP-6m" }, "{A19DCEFA-8415-48FA-8EF2-2DA423A3C027}", 1),
                new ScoringStandard(new string[] { "BRAREZA_PACP-6" }, "{EFF8006B-5422-44AB-A8F9-362FF3B2DFCA}", 3),
                new ScoringStandard(new string[] { "BRAREZA_PACP-4" }, "{DA438857-C910-4C53-9C4F-DB953036C204}", 4)
            }},

            {"BRAREZA_PACP-7_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_PACP-7" }, "{3F418A8C-05C5-46A2-A844-AC3754757F43}", 1),
                new ScoringStandard(new string[] { "BRAREZA_PACP-7m" }, "{091E6689-E9A4-4BB9-962C-DC716582D0B1}", 3)
            }},

            {"BRAREZA_PACP-7M_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_PACP-7m" }, "{091E6689-E9A4-4BB9-962C-DC716582D0B1}", 1),
                new ScoringStandard(new string[] { "BRAREZA_PACP-7" }, "{3F418A8C-05C5-46A2-A844-AC3754757F43}", 3)
            }},

            {"BRAREZA_MACP-6_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_MACP-6" }, "{DC04FFBB-87A0-4035-A5C0-329DF774B5EE}", 1),
                new ScoringStandard(new string[] { "BRAREZA_MACP-6m" }, "{CA5AD7BF-FF1D-4923-ABB7-098EE6FB9806}", 3)
            }},

            {"BRAREZA_MACP-6M_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_MACP-6m" }, "{CA5AD7BF-FF1D-4923-ABB7-098EE6FB9806}", 1),
                new ScoringStandard(new string[] { "BRAREZA_MACP-6" }, "{DC04FFBB-87A0-4035-A5C0-329DF774B5EE}", 3)
            }},

            {"BRAREZA_MACP-7_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_MACP-7" }, "{A703B57E-D33A-413D-9FAD-120DADCE9182}", 1),
                new ScoringStandard(new string[] { "BRAREZA_MACP-7m" }, "{C5325732-1DE4-4789-85F7-8E1E287140A9}", 3)
            }},

            {"BRAREZA_MACP-7M_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_MACP-7m" }, "{C5325732-1DE4-4789-85F7-8E1E287140A9}", 1),
                new ScoringStandard(new string[] { "BRAREZA_MACP-7" }, "{A703B57E-D33A-413D-9FAD-120DADCE9182}", 3)
            }},

            {"BRAREZA_LACP-6_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_LACP-6" }, "{DA7B0755-9603-4F03-AD88-F883A9825DDB}", 1),
                new ScoringStandard(new string[] { "BRAREZA_LACP-6m" }, "{3BB8008F-1E22-485D-8C5F-AE57F8C66BCF}", 3)
            }},

            {"BRAREZA_LACP-6M_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_LACP-6m" }, "{3BB8008F-1E22-485D-8C5F-AE57F8C66BCF}", 1),
                new ScoringStandard(new string[] { "BRAREZA_LACP-6" }, "{DA7B0755-9603-4F03-AD88-F883A9825DDB}", 3)
            }},

            {"BRAREZA_LACP-7_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_LACP-7" }, "{B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B}", 1),
                new ScoringStandard(new string[] { "BRAREZA_LACP-7m" }, "{3A41E936-4D60-4A75-830C-8FCF8634E346}", 3)
            }},

            {"BRAREZA_LACP-7M_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "BRAREZA_LACP-7m" }, "{3A41E936-4D60-4A75-830C-8FCF8634E346}", 1),
                new ScoringStandard(new string[] { "BRAREZA_LACP-7" }, "{B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B}", 3)
            }},

            {"WRC_MSCC-3_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 3)
            }},

            {"WRC_MSCC-4_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 4)
            }},

            {"WRC_MSCC-5_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 4)
            }},

            {"EN13508_ENGLISH-2021_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ENGLISH-2021" }, "{D7F3F2BE-90BA-4D04-ABCC-87C816268643}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 3)
            }},

            {"WRC_MSCC-5-INDIA_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-INDIA" }, "{B8E85827-406F-484A-B71D-4BFBBEEF49D0}", 1)
            }},

            {"WRC_MSCC-3_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 3)
            }},

            {"WRC_MSCC-4_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 4)
            }},

            {"WRC_MSCC-5_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{1A4B0F4F-72BD-43D7-BC0F-8B68048D9023}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{92490ECF-4DD5-457E-8410-5DD6E87308B7}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3" }, "{62C11AB2-D217-4EC4-AF90-8164A8A5F894}", 4)
            }},

            {"WRC_MSCC-5-INDIA_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-INDIA" }, "{B8E85827-406F-484A-B71D-4BFBBEEF49D0}", 1)
            }},

            {"WRC_MSCC-4_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{D36BF689-E7FD-4D48-A1C7-29E1E4716314}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{A5E3BDD1-B761-4BCC-B0C7-34CEDB4A503E}", 3)
            }},

            {"WRC_MSCC-5_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{A5E3BDD1-B761-4BCC-B0C7-34CEDB4A503E}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{D36BF689-E7FD-4D48-A1C7-29E1E4716314}", 3)
            }},

            {"EN13508_ENGLISH-2021_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "EN13508_ENGLISH-2021" }, "{5052B06B-52CD-497F-AC02-0F2F727C35B0}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5" }, "{A5E3BDD1-B761-4BCC-B0C7-34CEDB4A503E}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-4" }, "{D36BF689-E7FD-4D48-A1C7-29E1E4716314}", 3)
            }},

            {"WRC_MSCC-5-INDIA_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-INDIA" }, "{C9F87F57-E361-4752-A01E-E13F055E3568}", 1)
            }},

            {"WRC_MSCC-4-DOMESTIC-DRAIN-CODES_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-DOMESTIC-DRAIN-CODES" }, "{80B80B49-7980-4EE8-80D1-CB003AD2AE7A}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{CC4C3FBE-C19C-4A35-848C-26D7A388EF2F}", 3)
            }},

            {"WRC_MSCC-5-DOMESTIC-DRAIN-CODES_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{CC4C3FBE-C19C-4A35-848C-26D7A388EF2F}", 1)
            }},

            {"WRC_MSCC-4-DOMESTIC-DRAIN-CODES_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-DOMESTIC-DRAIN-CODES" }, "{80B80B49-7980-4EE8-80D1-CB003AD2AE7A}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{CC4C3FBE-C19C-4A35-848C-26D7A388EF2F}", 3)
            }},

            {"WRC_MSCC-5-DOMESTIC-DRAIN-CODES_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{CC4C3FBE-C19C-4A35-848C-26D7A388EF2F}", 1)
            }},

            {"WRC_MSCC-4-DOMESTIC-DRAIN-CODES_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-DOMESTIC-DRAIN-CODES" }, "{E563A500-F520-4F74-BD20-110C43A18855}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{B92D61D5-2997-421D-9F38-9AF2D7BF872C}", 3)
            }},

            {"WRC_MSCC-5-DOMESTIC-DRAIN-CODES_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-DOMESTIC-DRAIN-CODES" }, "{B92D61D5-2997-421D-9F38-9AF2D7BF872C}", 1)
            }},

            {"DDMS_CD535_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DDMS_CD535" }, "{5887F426-18F6-43D2-931F-468B732CAF4D}", 1)
            }},

            {"DDMS_CD535_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DDMS_CD535" }, "{1DA6698D-F54A-45E5-80B6-8226208CDE29}", 1)
            }},

            {"DDMS_CD535_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DDMS_CD535" }, "{5887F426-18F6-43D2-931F-468B732CAF4D}", 1)
            }},

            {"WRC_MSCC-3-PUB_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 3)
            }},

            {"WRC_MSCC-3-PUB_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 3)
            }},

            {"WRC_MSCC-4-PUB_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 4)
            }},

            {"WRC_MSCC-4-PUB_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 4)
            }},

            {"WRC_MSCC-5-PUB_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 4)
            }},

            {"WRC_MSCC-5-PUB_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{0223757B-FA0F-4529-9C4F-7C8AD0AD3112}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{31731CE1-EF50-4018-868E-21846C3BF5F6}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-PUB" }, "{AF5DD6C8-752E-4AC8-B227-1F374C82E462}", 4)
            }},

            {"WRC_MSCC-4-PUB_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-PUB" }, "{0AF032BF-25AA-4F3C-8CA8-8A89493F10D9}", 1)
            }},

            {"WRC_MSCC-5-PUB_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-PUB" }, "{02247CC8-BB0A-4C54-AFC0-7B6E20290240}", 1)
            }},

            {"WRC_MSCC-3-HK_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 3)
            }},

            {"WRC_MSCC-3-HK_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 3)
            }},

            {"WRC_MSCC-4-HK_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 4)
            }},

            {"WRC_MSCC-4-HK_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 4)
            }},

            {"WRC_MSCC-4-HK_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{99AB602A-9A85-4AF3-B082-77907B94AAF8}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{B18E7D0C-D374-408D-8A0C-9B898B7A53CC}", 3)
            }},

            {"WRC_MSCC-5-HK_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 4)
            }},

            {"WRC_MSCC-5-HK_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{525AFB24-34A9-4423-9BFA-52F5A264EF88}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{8D632F57-B48E-40B2-B180-049569AF4EFC}", 3),
                new ScoringStandard(new string[] { "WRC_MSCC-3-HK" }, "{3A9DAEBC-554A-43BD-999B-3185BFA43159}", 4)
            }},

            {"WRC_MSCC-5-HK_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-5-HK" }, "{B18E7D0C-D374-408D-8A0C-9B898B7A53CC}", 1),
                new ScoringStandard(new string[] { "WRC_MSCC-4-HK" }, "{99AB602A-9A85-4AF3-B082-77907B94AAF8}", 3)
            }},

            {"DAS_DANDAS_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS" }, "{418C8DCD-0B1C-4E70-A159-E36676B32840}", 1),
                new ScoringStandard(new string[] { "DAS_DAS-4" }, "{690D008A-7DF3-477F-AA7F-04115E062E40}", 3)
            }},

            {"DAS_DANDAS_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS" }, "{418C8DCD-0B1C-4E70-A159-E36676B32840}", 1),
                new ScoringStandard(new string[] { "DAS_DAS-4" }, "{690D008A-7DF3-477F-AA7F-04115E062E40}", 3)
            }},

            {"DAS_DAS-4_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DAS-4" }, "{690D008A-7DF3-477F-AA7F-04115E062E40}", 1),
                new ScoringStandard(new string[] { "DAS_DANDAS" }, "{418C8DCD-0B1C-4E70-A159-E36676B32840}", 3)
            }},

            {"DAS_DANDAS-2-6_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS-2-6" }, "{2E6D7A99-43D4-417D-BA92-0959F00DADD4}", 1)
            }},

            {"DAS_DANDAS-2-6_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS-2-6" }, "{2E6D7A99-43D4-417D-BA92-0959F00DADD4}", 1)
            }},

            {"DAS_DANDAS-LITE_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS-LITE" }, "{DA48E772-191C-4F00-BC0E-D7DD84252323}", 1)
            }},

            {"DAS_DANDAS-LITE_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS-LITE" }, "{DA48E772-191C-4F00-BC0E-D7DD84252323}", 1)
            }},

            {"DAS_DANDAS_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS" }, "{0B42A6EB-6945-452B-8FB6-D6C3924D9D39}", 1)
            }},

            {"DAS_DANDAS-2-6_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DANDAS-2-6" }, "{346AE9D8-8072-40CB-A8BE-FF6CB7067CCE}", 1)
            }},

            {"DAS_DAS-5_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DAS-5" }, "{59EDD06D-09E6-413F-85F4-D635FC78ED7A}", 1),
                new ScoringStandard(new string[] { "DAS_DAS-5-REHAB" }, "{263D3E56-8105-40FF-ABF2-B3FAB2AECD53}", 3)
            }},

            {"DAS_DAS-5-REHAB_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "DAS_DAS-5-REHAB" }, "{263D3E56-8105-40FF-ABF2-B3FAB2AECD53}", 1),
                new ScoringStandard(new string[] { "DAS_DAS-5" }, "{59EDD06D-09E6-413F-85F4-D635FC78ED7A}", 3)
            }},

            {"NORVAR_RAPPORT-145_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-145" }, "{5D4FA1C4-B64E-4277-8412-F9260E93CD11}", 1)
            }},

            {"NORVAR_RAPPORT-234_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-234" }, "{4EF32653-0413-4EF4-92ED-317637011F90}", 1)
            }},

            {"NORVAR_RAPPORT-145_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-145" }, "{F1D226BF-0E50-4B28-8A8C-7D82CEF9D730}", 1),
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-252" }, "{5CB27B76-B30E-4496-8DCE-40BED15C32B2}", 2)
            }},

            {"NORVAR_RAPPORT-252_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-252" }, "{5CB27B76-B30E-4496-8DCE-40BED15C32B2}", 1),
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-145" }, "{F1D226BF-0E50-4B28-8A8C-7D82CEF9D730}", 2)
            }},

            {"NORVAR_RAPPORT-234_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NORVAR_RAPPORT-234" }, "{4EF32653-0413-4EF4-92ED-317637011F90}", 1)
            }},

            {"JSWA_CUSTOM_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "JSWA_CUSTOM" }, "{37AE8087-134D-4337-97C7-8886AAFA9974}", 1)
            }},

            {"CUSTOM_MEDELIN_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_MEDELIN" }, "{2DB1EB41-375E-4EB4-90D2-E5764151B1DB}", 1)
            }},

            {"WRC_MSCC-4-ISRAEL_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-ISRAEL" }, "{B9476021-E52B-4AE4-B1FC-2648E535255E}", 1)
            }},

            {"WRC_MSCC-4-ISRAEL_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-ISRAEL" }, "{E72B529C-6293-48C5-BC87-D7A7580E28AF}", 1)
            }},

            {"WRC_MSCC-4-ISRAEL_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WRC_MSCC-4-ISRAEL" }, "{B9476021-E52B-4AE4-B1FC-2648E535255E}", 1)
            }},

            {"CUSTOM_JALBELOR_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_JALBELOR" }, "{4DBA1CA9-D0D1-45A4-8F79-7FE0922A7C3E}", 1)
            }},

            {"WSA_05-2006_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 1),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 3)
            }},

            {"WSA_05-2008_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 1),
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_2013_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 1),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_2013_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 1),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_2013_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2013" }, "{EC1C888B-ABC0-4050-A4AE-81D9B4535FA2}", 1)
            }},

            {"WSA_2020_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2020" }, "{F9763FEA-D864-48C0-B30A-3451CBF48482}", 1),
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 3),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_2020_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2020" }, "{F9763FEA-D864-48C0-B30A-3451CBF48482}", 1),
                new ScoringStandard(new string[] { "WSA_2013" }, "{E69F44AC-F1E8-449A-AB01-9B474C926A46}", 3),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_2020_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_2020" }, "{0EC966E2-1E30-4B11-A4DE-EBD1612AD956}", 1)
            }},

            {"WSA_05-2008-QUU_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_05-2008-QUU" }, "{7BAA91E3-16D2-4450-B135-DCD0A9D0BE09}", 1),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{E46DF16D-46DB-4DE8-AB2D-629190322081}", 3),
                new ScoringStandard(new string[] { "WSA_05-2006" }, "{0BCC8284-FC65-4EAA-9CCB-B88BEB5234E6}", 4)
            }},

            {"WSA_05-2008-QUU_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "WSA_05-2008-QUU" }, "{8AE3E16B-40C1-4F0D-9ED6-7A0FAA73F013}", 1),
                new ScoringStandard(new string[] { "WSA_05-2008" }, "{F292F71A-75C4-41C0-AE9A-02DD78D557CF}", 3)
            }},

            {"CUSTOM_BCC_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_BCC" }, "{34792D8B-54D3-4E3A-9FBE-3E9617CFF220}", 1)
            }},

            {"CUSTOM_BCC_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "CUSTOM_BCC" }, "{34792D8B-54D3-4E3A-9FBE-3E9617CFF220}", 1)
            }},

            {"NZPIM_NZPIM-2006-3_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2006-3" }, "{CFE558B2-352C-456C-838B-4BF4DBB87656}", 1)
            }},

            {"NZPIM_NZPIM-2006-3_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2006-3" }, "{CD494C16-CE4E-4238-8CFE-2FE87C67378A}", 1)
            }},

            {"NZPIM_NZPIM-2006-3_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2006-3" }, "{CFE558B2-352C-456C-838B-4BF4DBB87656}", 1)
            }},

            {"NZPIM_NZPIM-2019-4_SEC", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2019-4" }, "{6BBC13F5-C576-415E-BC2D-559BD956F450}", 1)
            }},

            {"NZPIM_NZPIM-2019-4_NOD", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2019-4" }, "{485DC85D-9ADB-42FD-A23E-9BC06FDEFC40}", 1)
            }},

            {"NZPIM_NZPIM-2019-4_LAT", new List<ScoringStandard>{
                new ScoringStandard(new string[] { "NZPIM_NZPIM-2019-4" }, "{6BBC13F5-C576-415E-BC2D-559BD956F450}", 1)
            }}

        };
    }
}
