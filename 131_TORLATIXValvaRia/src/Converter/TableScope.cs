/*
 * Tags a converter table as section (1), node (2) or unknown (0).
 */
namespace TORLATIX.ValvaRia.Converter
{
  internal enum TableScope : int
  {
    Unknown = 0,
    Section = 1,
    Node = 2
  }
}
