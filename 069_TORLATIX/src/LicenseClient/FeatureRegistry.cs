/*
 * Builds a fixed, read-only catalogue of Feature records once per process and exposes it through a
 * single static property. The static constructor creates an array in which every entry pairs a
 * numeric id with a text taken from StringTable, the same two flags (false, true) and its own copy
 * of a six-slot label array made by DefaultLabels. Callers only read List; nothing outside this
 * class can replace it, and the array is built in full before the first read completes. Entries
 * appear in ascending id order with no repeated id, so anything that walks the sequence sees them
 * in that order.
 */
using System.Collections.Generic;
using App.Resources;
using static TORLATIX.Net.Net;

namespace LicenseClient
{
  /// <summary>
  /// Being static with a static constructor, the class holds one shared registry for the whole
  /// process, and C# runs that constructor once, before the first access to any static member. If
  /// any StringTable call inside it throws, the runtime wraps the failure in a
  /// TypeInitializationException. Every later access to FeatureRegistry then fails the same way, so
  /// a bad string lookup breaks the whole registry rather than one entry.
  /// </summary>
  internal static class FeatureRegistry
  {
    /// <summary>
    /// Backing store for List, typed as IEnumerable&lt;Feature&gt; but assigned a Feature[] array
    /// by the static constructor. It is null only until that constructor finishes. Because the
    /// constructor runs before any member access from outside, callers reading List never observe
    /// the null state. Code inside the class that reads the field directly during construction
    /// would see it, though.
    /// </summary>
    private static IEnumerable<Feature> list;

    /// <summary>
    /// Public read access to the registry; its items come out in the same order as the array
    /// literal below, lowest id first. The declared type is IEnumerable, so callers can enumerate
    /// it repeatedly but have no Count or indexer without LINQ or a cast. Each enumeration walks
    /// the same underlying array, with no copy taken.
    /// </summary>
    public static IEnumerable<Feature> List
    {
      // Returns the stored reference as it is, with no copy, filtering or lazy construction. Two
      // reads of List yield the same object, and any code that casts it back to an array and
      // writes to it changes what every other caller sees.
      get
      {
        return list;
      }
      // Private, so only this class can replace the collection, and the only assignment is in the
      // static constructor. Keeping the setter private preserves the rule that the registry is
      // fixed once the type is initialised. Widening its access would let other code swap the
      // catalogue while callers are still enumerating the old one.
      private set
      {
        list = value;
      }
    }

    /// <summary>
    /// Produces the label set given to every feature: slot 0 holds StringTable.GetString194() and
    /// slots 1 through 5 all hold StringTable.GetString195(). For example, a caller reading
    /// labels[3] of any entry gets the same text as labels[1]; only index 0 differs. The method
    /// builds a new array on every call, so each Feature constructor receives a separate array
    /// instance, never one shared with another entry. A change to one entry's array therefore
    /// cannot reach another entry through that reference.
    /// </summary>
    private static string[] DefaultLabels()
    {
      // The length is fixed at 6 by the array creation itself, and the initializer must supply
      // exactly six elements or the code will not compile. Adding or removing a slot means
      // changing both the size and the element list. Anything that reads these labels by position
      // depends on this exact layout.
      return new string[6]
      {
        StringTable.GetString194(),
        StringTable.GetString195(),
        StringTable.GetString195(),
        StringTable.GetString195(),
        StringTable.GetString195(),
        StringTable.GetString195()
      };
    }

    /// <summary>
    /// Runs once, before the first access to List, and is the only place the registry is filled. It
    /// makes one StringTable call for each entry's text and another six through DefaultLabels, all
    /// in array order. A slow or failing lookup therefore surfaces on the first use of
    /// FeatureRegistry, not when the type is loaded. The runtime makes other threads that touch the
    /// class wait until this constructor finishes, so no caller sees a half-built list.
    /// </summary>
    static FeatureRegistry()
    {
      // Each entry is new Feature(id, text, false, true, labels). Every entry passes the same two
      // flags and the same label layout, so entries differ only in their id and their text. Ids
      // rise strictly through the array (1001, 1004, 1005, up to 3536), with gaps such as 1006 to
      // 1102 and 3030 to 3034, and none repeats. Text indices rise by one per entry, starting at
      // 193 and skipping 194 and 195, which DefaultLabels uses. From id 3018 onward the text comes
      // from the GetCachedString methods instead of GetString. New entries should keep the
      // ascending order and use an unused id, so that code walking this sequence in order is
      // unaffected.
      List = new Feature[]
      {
        new Feature(1001, StringTable.GetString193(), false, true, DefaultLabels()),
        new Feature(1004, StringTable.GetString196(), false, true, DefaultLabels()),
        new Feature(1005, StringTable.GetString197(), false, true, DefaultLabels()),
        new Feature(1006, StringTable.GetString198(), false, true, DefaultLabels()),
        new Feature(1102, StringTable.GetString199(), false, true, DefaultLabels()),
        new Feature(1104, StringTable.GetString200(), false, true, DefaultLabels()),
        new Feature(1106, StringTable.GetString201(), false, true, DefaultLabels()),
        new Feature(1107, StringTable.GetString202(), false, true, DefaultLabels()),
        new Feature(1110, StringTable.GetString203(), false, true, DefaultLabels()),
        new Feature(1305, StringTable.GetString204(), false, true, DefaultLabels()),
        new Feature(1520, StringTable.GetString205(), false, true, DefaultLabels()),
        new Feature(1601, StringTable.GetString206(), false, true, DefaultLabels()),
        new Feature(1701, StringTable.GetString207(), false, true, DefaultLabels()),
        new Feature(1800, StringTable.GetString208(), false, true, DefaultLabels()),
        new Feature(1801, StringTable.GetString209(), false, true, DefaultLabels()),
        new Feature(1802, StringTable.GetString210(), false, true, DefaultLabels()),
        new Feature(1803, StringTable.GetString211(), false, true, DefaultLabels()),
        new Feature(1804, StringTable.GetString212(), false, true, DefaultLabels()),
        new Feature(1805, StringTable.GetString213(), false, true, DefaultLabels()),
        new Feature(1806, StringTable.GetString214(), false, true, DefaultLabels()),
        new Feature(1807, StringTable.GetString215(), false, true, DefaultLabels()),
        new Feature(1808, StringTable.GetString216(), false, true, DefaultLabels()),
        new Feature(1809, StringTable.GetString217(), false, true, DefaultLabels()),
        new Feature(1810, StringTable.GetString218(), false, true, DefaultLabels()),
        new Feature(1811, StringTable.GetString219(), false, true, DefaultLabels()),
        new Feature(1812, StringTable.GetString220(), false, true, DefaultLabels()),
        new Feature(1814, StringTable.GetString221(), false, true, DefaultLabels()),
        new Feature(1815, StringTable.GetString222(), false, true, DefaultLabels()),
        new Feature(1816, StringTable.GetString223(), false, true, DefaultLabels()),
        new Feature(1817, StringTable.GetString224(), false, true, DefaultLabels()),
        new Feature(1818, StringTable.GetString225(), false, true, DefaultLabels()),
        new Feature(1819, StringTable.GetString226(), false, true, DefaultLabels()),
        new Feature(1820, StringTable.GetString227(), false, true, DefaultLabels()),
        new Feature(1821, StringTable.GetString228(), false, true, DefaultLabels()),
        new Feature(1822, StringTable.GetString229(), false, true, DefaultLabels()),
        new Feature(1823, StringTable.GetString230(), false, true, DefaultLabels()),
        new Feature(1824, StringTable.GetString231(), false, true, DefaultLabels()),
        new Feature(1825, StringTable.GetString232(), false, true, DefaultLabels()),
        new Feature(1826, StringTable.GetString233(), false, true, DefaultLabels()),
        new Feature(1827, StringTable.GetString234(), false, true, DefaultLabels()),
        new Feature(1828, StringTable.GetString235(), false, true, DefaultLabels()),
        new Feature(1829, StringTable.GetString236(), false, true, DefaultLabels()),
        new Feature(1830, StringTable.GetString237(), false, true, DefaultLabels()),
        new Feature(1831, StringTable.GetString238(), false, true, DefaultLabels()),
        new Feature(1832, StringTable.GetString239(), false, true, DefaultLabels()),
        new Feature(1833, StringTable.GetString240(), false, true, DefaultLabels()),
        new Feature(1834, StringTable.GetString241(), false, true, DefaultLabels()),
        new Feature(1835, StringTable.GetString242(), false, true, DefaultLabels()),
        new Feature(1836, StringTable.GetString243(), false, true, DefaultLabels()),
        new Feature(1837, StringTable.GetString244(), false, true, DefaultLabels()),
        new Feature(1838, StringTable.GetString245(), false, true, DefaultLabels()),
        new Feature(1839, StringTable.GetString246(), false, true, DefaultLabels()),
        new Feature(1840, StringTable.GetString247(), false, true, DefaultLabels()),
        new Feature(1841, StringTable.GetString248(), false, true, DefaultLabels()),
        new Feature(1842, StringTable.GetString249(), false, true, DefaultLabels()),
        new Feature(1843, StringTable.GetString250(), false, true, DefaultLabels()),
        new Feature(1844, StringTable.GetString251(), false, true, DefaultLabels()),
        new Feature(1845, StringTable.GetString252(), false, true, DefaultLabels()),
        new Feature(1846, StringTable.GetString253(), false, true, DefaultLabels()),
        new Feature(1847, StringTable.GetString254(), false, true, DefaultLabels()),
        new Feature(1848, StringTable.GetString255(), false, true, DefaultLabels()),
        new Feature(1855, StringTable.GetString256(), false, true, DefaultLabels()),
        new Feature(1857, StringTable.GetString257(), false, true, DefaultLabels()),
        new Feature(1860, StringTable.GetString258(), false, true, DefaultLabels()),
        new Feature(1870, StringTable.GetString259(), false, true, DefaultLabels()),
        new Feature(1875, StringTable.GetString260(), false, true, DefaultLabels()),
        new Feature(1880, StringTable.GetString261(), false, true, DefaultLabels()),
        new Feature(1883, StringTable.GetString262(), false, true, DefaultLabels()),
        new Feature(1884, StringTable.GetString263(), false, true, DefaultLabels()),
        new Feature(1885, StringTable.GetString264(), false, true, DefaultLabels()),
        new Feature(1886, StringTable.GetString265(), false, true, DefaultLabels()),
        new Feature(1887, StringTable.GetString266(), false, true, DefaultLabels()),
        new Feature(1888, StringTable.GetString267(), false, true, DefaultLabels()),
        new Feature(1889, StringTable.GetString268(), false, true, DefaultLabels()),
        new Feature(1890, StringTable.GetString269(), false, true, DefaultLabels()),
        new Feature(1892, StringTable.GetString270(), false, true, DefaultLabels()),
        new Feature(1895, StringTable.GetString271(), false, true, DefaultLabels()),
        new Feature(1896, StringTable.GetString272(), false, true, DefaultLabels()),
        new Feature(1897, StringTable.GetString273(), false, true, DefaultLabels()),
        new Feature(1898, StringTable.GetString274(), false, true, DefaultLabels()),
        new Feature(1899, StringTable.GetString275(), false, true, DefaultLabels()),
        new Feature(1910, StringTable.GetString276(), false, true, DefaultLabels()),
        new Feature(1912, StringTable.GetString277(), false, true, DefaultLabels()),
        new Feature(1914, StringTable.GetString278(), false, true, DefaultLabels()),
        new Feature(1916, StringTable.GetString279(), false, true, DefaultLabels()),
        new Feature(1918, StringTable.GetString280(), false, true, DefaultLabels()),
        new Feature(1920, StringTable.GetString281(), false, true, DefaultLabels()),
        new Feature(1922, StringTable.GetString282(), false, true, DefaultLabels()),
        new Feature(1924, StringTable.GetString283(), false, true, DefaultLabels()),
        new Feature(1926, StringTable.GetString284(), false, true, DefaultLabels()),
        new Feature(1928, StringTable.GetString285(), false, true, DefaultLabels()),
        new Feature(2001, StringTable.GetString286(), false, true, DefaultLabels()),
        new Feature(2002, StringTable.GetString287(), false, true, DefaultLabels()),
        new Feature(2003, StringTable.GetString288(), false, true, DefaultLabels()),
        new Feature(2004, StringTable.GetString289(), false, true, DefaultLabels()),
        new Feature(2005, StringTable.GetString290(), false, true, DefaultLabels()),
        new Feature(2006, StringTable.GetString291(), false, true, DefaultLabels()),
        new Feature(2007, StringTable.GetString292(), false, true, DefaultLabels()),
        new Feature(2008, StringTable.GetString293(), false, true, DefaultLabels()),
        new Feature(2009, StringTable.GetString294(), false, true, DefaultLabels()),
        new Feature(2010, StringTable.GetString295(), false, true, DefaultLabels()),
        new Feature(2011, StringTable.GetString296(), false, true, DefaultLabels()),
        new Feature(2012, StringTable.GetString297(), false, true, DefaultLabels()),
        new Feature(2013, StringTable.GetString298(), false, true, DefaultLabels()),
        new Feature(2014, StringTable.GetString299(), false, true, DefaultLabels()),
        new Feature(2015, StringTable.GetString300(), false, true, DefaultLabels()),
        new Feature(2016, StringTable.GetString301(), false, true, DefaultLabels()),
        new Feature(2017, StringTable.GetString302(), false, true, DefaultLabels()),
        new Feature(2018, StringTable.GetString303(), false, true, DefaultLabels()),
        new Feature(2019, StringTable.GetString304(), false, true, DefaultLabels()),
        new Feature(2020, StringTable.GetString305(), false, true, DefaultLabels()),
        new Feature(2021, StringTable.GetString306(), false, true, DefaultLabels()),
        new Feature(2022, StringTable.GetString307(), false, true, DefaultLabels()),
        new Feature(2023, StringTable.GetString308(), false, true, DefaultLabels()),
        new Feature(2024, StringTable.GetString309(), false, true, DefaultLabels()),
        new Feature(2025, StringTable.GetString310(), false, true, DefaultLabels()),
        new Feature(2026, StringTable.GetString311(), false, true, DefaultLabels()),
        new Feature(2027, StringTable.GetString312(), false, true, DefaultLabels()),
        new Feature(2028, StringTable.GetString313(), false, true, DefaultLabels()),
        new Feature(2029, StringTable.GetString314(), false, true, DefaultLabels()),
        new Feature(2030, StringTable.GetString315(), false, true, DefaultLabels()),
        new Feature(2031, StringTable.GetString316(), false, true, DefaultLabels()),
        new Feature(2032, StringTable.GetString317(), false, true, DefaultLabels()),
        new Feature(2033, StringTable.GetString318(), false, true, DefaultLabels()),
        new Feature(2034, StringTable.GetString319(), false, true, DefaultLabels()),
        new Feature(2035, StringTable.GetString320(), false, true, DefaultLabels()),
        new Feature(2036, StringTable.GetString321(), false, true, DefaultLabels()),
        new Feature(2037, StringTable.GetString322(), false, true, DefaultLabels()),
        new Feature(2038, StringTable.GetString323(), false, true, DefaultLabels()),
        new Feature(2039, StringTable.GetString324(), false, true, DefaultLabels()),
        new Feature(2040, StringTable.GetString325(), false, true, DefaultLabels()),
        new Feature(2041, StringTable.GetString326(), false, true, DefaultLabels()),
        new Feature(2042, StringTable.GetString327(), false, true, DefaultLabels()),
        new Feature(2043, StringTable.GetString328(), false, true, DefaultLabels()),
        new Feature(2044, StringTable.GetString329(), false, true, DefaultLabels()),
        new Feature(2045, StringTable.GetString330(), false, true, DefaultLabels()),
        new Feature(2046, StringTable.GetString331(), false, true, DefaultLabels()),
        new Feature(2047, StringTable.GetString332(), false, true, DefaultLabels()),
        new Feature(2048, StringTable.GetString333(), false, true, DefaultLabels()),
        new Feature(2049, StringTable.GetString334(), false, true, DefaultLabels()),
        new Feature(2050, StringTable.GetString335(), false, true, DefaultLabels()),
        new Feature(2051, StringTable.GetString336(), false, true, DefaultLabels()),
        new Feature(3001, StringTable.GetString337(), false, true, DefaultLabels()),
        new Feature(3002, StringTable.GetString338(), false, true, DefaultLabels()),
        new Feature(3003, StringTable.GetString339(), false, true, DefaultLabels()),
        new Feature(3004, StringTable.GetString340(), false, true, DefaultLabels()),
        new Feature(3005, StringTable.GetString341(), false, true, DefaultLabels()),
        new Feature(3006, StringTable.GetString342(), false, true, DefaultLabels()),
        new Feature(3007, StringTable.GetString343(), false, true, DefaultLabels()),
        new Feature(3008, StringTable.GetString344(), false, true, DefaultLabels()),
        new Feature(3009, StringTable.GetString345(), false, true, DefaultLabels()),
        new Feature(3010, StringTable.GetString346(), false, true, DefaultLabels()),
        new Feature(3011, StringTable.GetString347(), false, true, DefaultLabels()),
        new Feature(3012, StringTable.GetString348(), false, true, DefaultLabels()),
        new Feature(3013, StringTable.GetString349(), false, true, DefaultLabels()),
        new Feature(3014, StringTable.GetString350(), false, true, DefaultLabels()),
        new Feature(3015, StringTable.GetString351(), false, true, DefaultLabels()),
        new Feature(3016, StringTable.GetString352(), false, true, DefaultLabels()),
        new Feature(3017, StringTable.GetString353(), false, true, DefaultLabels()),
        new Feature(3018, StringTable.GetCachedString354(), false, true, DefaultLabels()),
        new Feature(3019, StringTable.GetCachedString355(), false, true, DefaultLabels()),
        new Feature(3020, StringTable.GetCachedString356(), false, true, DefaultLabels()),
        new Feature(3021, StringTable.GetCachedString357(), false, true, DefaultLabels()),
        new Feature(3022, StringTable.GetCachedString358(), false, true, DefaultLabels()),
        new Feature(3023, StringTable.GetCachedString359(), false, true, DefaultLabels()),
        new Feature(3024, StringTable.GetCachedString360(), false, true, DefaultLabels()),
        new Feature(3025, StringTable.GetCachedString361(), false, true, DefaultLabels()),
        new Feature(3026, StringTable.GetCachedString362(), false, true, DefaultLabels()),
        new Feature(3027, StringTable.GetCachedString363(), false, true, DefaultLabels()),
        new Feature(3028, StringTable.GetCachedString364(), false, true, DefaultLabels()),
        new Feature(3029, StringTable.GetCachedString365(), false, true, DefaultLabels()),
        new Feature(3030, StringTable.GetCachedString366(), false, true, DefaultLabels()),
        new Feature(3034, StringTable.GetCachedString367(), false, true, DefaultLabels()),
        new Feature(3035, StringTable.GetCachedString368(), false, true, DefaultLabels()),
        new Feature(3045, StringTable.GetCachedString369(), false, true, DefaultLabels()),
        new Feature(3046, StringTable.GetCachedString370(), false, true, DefaultLabels()),
        new Feature(3047, StringTable.GetCachedString371(), false, true, DefaultLabels()),
        new Feature(3048, StringTable.GetCachedString372(), false, true, DefaultLabels()),
        new Feature(3501, StringTable.GetCachedString373(), false, true, DefaultLabels()),
        new Feature(3502, StringTable.GetCachedString374(), false, true, DefaultLabels()),
        new Feature(3503, StringTable.GetCachedString375(), false, true, DefaultLabels()),
        new Feature(3504, StringTable.GetCachedString376(), false, true, DefaultLabels()),
        new Feature(3505, StringTable.GetCachedString377(), false, true, DefaultLabels()),
        new Feature(3506, StringTable.GetCachedString378(), false, true, DefaultLabels()),
        new Feature(3507, StringTable.GetCachedString379(), false, true, DefaultLabels()),
        new Feature(3508, StringTable.GetCachedString380(), false, true, DefaultLabels()),
        new Feature(3509, StringTable.GetCachedString381(), false, true, DefaultLabels()),
        new Feature(3510, StringTable.GetCachedString382(), false, true, DefaultLabels()),
        new Feature(3511, StringTable.GetCachedString383(), false, true, DefaultLabels()),
        new Feature(3512, StringTable.GetCachedString384(), false, true, DefaultLabels()),
        new Feature(3513, StringTable.GetCachedString385(), false, true, DefaultLabels()),
        new Feature(3514, StringTable.GetCachedString386(), false, true, DefaultLabels()),
        new Feature(3515, StringTable.GetCachedString387(), false, true, DefaultLabels()),
        new Feature(3516, StringTable.GetCachedString388(), false, true, DefaultLabels()),
        new Feature(3517, StringTable.GetCachedString389(), false, true, DefaultLabels()),
        new Feature(3518, StringTable.GetCachedString390(), false, true, DefaultLabels()),
        new Feature(3519, StringTable.GetCachedString391(), false, true, DefaultLabels()),
        new Feature(3520, StringTable.GetCachedString392(), false, true, DefaultLabels()),
        new Feature(3521, StringTable.GetCachedString393(), false, true, DefaultLabels()),
        new Feature(3522, StringTable.GetCachedString394(), false, true, DefaultLabels()),
        new Feature(3523, StringTable.GetCachedString395(), false, true, DefaultLabels()),
        new Feature(3524, StringTable.GetCachedString396(), false, true, DefaultLabels()),
        new Feature(3528, StringTable.GetCachedString397(), false, true, DefaultLabels()),
        new Feature(3529, StringTable.GetCachedString398(), false, true, DefaultLabels()),
        new Feature(3533, StringTable.GetCachedString399(), false, true, DefaultLabels()),
        new Feature(3534, StringTable.GetCachedString400(), false, true, DefaultLabels()),
        new Feature(3535, StringTable.GetCachedString401(), false, true, DefaultLabels()),
        new Feature(3536, StringTable.GetCachedString402(), false, true, DefaultLabels())
      };
    }
  }
}
