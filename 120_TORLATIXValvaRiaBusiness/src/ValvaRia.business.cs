/*
 * Static class that reports the name, location and version of the assembly it lives in. It also
 * holds one shared CryptoCoder and one shared business library instance, plus an empty public
 * library class.
 */
#region
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using System;
using System.ComponentModel;
using System.Reflection;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    public static partial class ValvaRiaBusiness
    {
        /// <summary>
        /// ReadOnly(true) from System.ComponentModel marks the property as read-only to designers
        /// and property grids.
        /// </summary>
        [ReadOnly(true)]

        public static string[] AssemblyInfo
        {
            get
            {
                // Builds a new three-item array on every read: the assembly name, its file
                // location and its version string. All three are taken from the assembly that
                // declares this class.
                string[] info = { MethodBase.GetCurrentMethod().DeclaringType.Assembly.GetName().Name,
                                  MethodBase.GetCurrentMethod().DeclaringType.Assembly.Location,
                                  MethodBase.GetCurrentMethod().DeclaringType.Assembly.GetName().Version.ToString()};
                return info;
            }
        }

        internal static CryptoCoder CryptoLib = new CryptoCoder();

        internal static ValvaRiaBusinessLib BusinessLib = new ValvaRiaBusinessLib();


        /// <summary>
        /// Returns typeof(ValvaRiaBusiness). A static class has no instance to call GetType on.
        /// </summary>
        public static Type GetType()
        {
            return typeof(ValvaRiaBusiness);
        }
    }

    public class ValvaRiaBusinessLib
    {
        #region Constructors and Destructors

        public ValvaRiaBusinessLib()
        {
        }

        #endregion
    }
}
