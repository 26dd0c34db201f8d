using System;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    /// <summary>
    /// Type of database for filter tables
    /// </summary>
    public enum VXFilterDatabaseType
    {
        /// <summary>
        /// User database
        /// </summary>
        User,
        /// <summary>
        /// Meta database
        /// </summary>
        Meta,
        /// <summary>
        /// WCSys database
        /// </summary>
        Wcsys
    }    
}
