/*
 * Plain string constants with no behaviour; the ValvaRia media codes are the values the media
 * import handler switches on to choose a target folder.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    /// <summary>
    /// Interlis namespace, media type names of the transfer and of ValvaRia, and the two direction
    /// names.
    /// </summary>
    public class InterlisConst
    {
        public const string Namespace = "http://www.interlis.ch/INTERLIS2.3";

        public const string DigitalesVideoType = "digitalesVideo";

        public const string FotoType = "Foto";

        public const string PanoramofilmType = "Panoramofilm";

        public const string AndereType = "Andere";

        /// <summary>
        /// These codes must match the media type stored on imported items exactly, because the
        /// handler compares them in a case-sensitive switch.
        /// </summary>
        public const string ValvariaMediaVideoType = "CLI";
        public const string ValvariaMediaPictureType1 = "PI1";
        public const string ValvariaMediaPictureType2 = "PI2";
        public const string ValvariaMediaPanoramoType = "SCA";
        public const string ValvariaMediaCleverscanType = "CSC";

        /// <summary>
        /// Declared static readonly rather than const, so its value is read at run time instead of
        /// being copied into calling assemblies.
        /// </summary>
        public static readonly string ValvaRiaIliExtensionFile = "VSA_KEK_VALVARIA_Extension.ili";

        public const string Direction1 = "In";
        public const string Direction2 = "Gegen";
    }
}
