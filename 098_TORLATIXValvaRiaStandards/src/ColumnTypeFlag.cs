/*
 * A long-backed flag type whose only defined value is Undefined (zero).
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum ColumnTypeFlag : long
    {
        Undefined = 0x00000000,
    }
}
