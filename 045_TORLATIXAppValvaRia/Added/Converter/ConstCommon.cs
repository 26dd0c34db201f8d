namespace TORLATIX.App.ValvaRia.Converter
{
    /// <summary>File name extensions the converter's dialogs filter by.</summary>
    internal static class ConstCommon
    {
        /// <summary>The V8 project databases (Access).</summary>
        public const string FILE_EXTENSION_MDB = ".mdb";
    }
}
