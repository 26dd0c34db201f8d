#nullable enable

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.Data
{
    public static partial class ValvaRiaData
    {

        /// <summary>
        /// Globale Variable für ValvaRiaData
        /// </summary>
        internal static ValvaRiaDataLib ValvaRiaDataLib = new ValvaRiaDataLib();


        /// <summary>
        /// Resolved once, when the class is first initialized. The third argument is the fallback
        /// text, used if the translation lookup does not supply one for this key.
        /// </summary>
        private static string txtErrGeneralException = Translation.Msg("TORLATIX.ValvaRia.Data.ValvaRiaData", "ErrGeneralException", "General exception in assembly:method!");

        public static partial class TYPES
            {
            /// <summary>
            /// The types the application defines beside the TYPE rows of the system database (none: every type is a row).
            /// </summary>
            public static TORLATIX.ValvaRia.Data.EF.TYPE[] TYPEList = new TORLATIX.ValvaRia.Data.EF.TYPE[0];
        }
    }
}
