using System;
using System.ComponentModel;
using System.Reflection;

namespace TORLATIX.Data.UI
{
    /// <summary>
    /// Get access to sub objects of the namespace.
    /// </summary>
    public static class DataUI
    {
        /// <summary>
        /// Get information of assembly
        /// </summary>
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            // Returns the name, file location and version of the assembly that holds this code, in
            // that order.
            get
            {
                return new string[] { Assembly.GetExecutingAssembly().GetName().Name,
                                      Assembly.GetExecutingAssembly().Location,
                                      Assembly.GetExecutingAssembly().GetName().Version.ToString()
                                  };
            }
        }

        /// <summary>
        /// Get the type of the <see cref=" DataUI"/> class.
        /// </summary>
        public static Type GetType()
        {
            // The new keyword is left out, so this static method hides object.GetType; on DataUI
            // it returns the static class type.
            return typeof(DataUI);
        }
    }

}
