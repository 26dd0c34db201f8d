/*
 * Lists the four kinds of file the BEFDSS code tells apart.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure
{
    public enum BefdssFileType
    {
        Dp,
        Ip,
        M,
        S,
    }
}
