/*
 * String codes for the ISYBAU file kinds K, LK, S, H, LH and Zf and for the block record types
 * listed under each. All are compile-time constants, so assemblies that use them embed the values
 * when compiled.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    public class IsyBauRecordTypes
    {
        //K
        public const string FileK = "K";
        public const string FileKBlock1 = "KS";
        public const string FileKBlock2 = "KH";
        public const string FileKBlock3 = "KT";

        //LK
        public const string FileLk = "LK";
        public const string FileLkBlock1 = "AP";
        public const string FileLkBlock2 = "AL";

        //S
        public const string FileS = "S";
        public const string FileSBlock = "SI";

        //H
        public const string FileH = "H";
        public const string FileHBlock = "HI";

        //LH
        public const string FileLh = "LH";
        public const string FileLhBlock = "LI";

        //Zf
        public const string FileZf = "<?";
    }
}
