/*
 * Shared enums and delegates for catalog error handling and construction types. The ErrorBehavior
 * and ErrorLevel enums each give two names to the value 0.
 */
using System;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Business;


namespace TORLATIX.ValvaRia.Standards
{
    public enum ErrorBehavior
    {
        Undefined = 0,
        /// <summary>
        /// Ignore shares 0 with Undefined, so a behavior that is never set reads as Ignore.
        /// </summary>
        Ignore = 0,
        Repeat = 1,
        Terminate = 2
    }

    public enum ErrorLevel
    {
        Undefined = 0,
        Ignorable = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }

    public enum ConstructionType
    {
        Unknown = 0,
        WRCConcretePipe = 1,
        WRCBrickwork = 2,
        WRCWSAOther = 9,
        WSAConcretePipe = 10,
        WSAAsbestosCement = 11,
        WSACastIron_VC = 12,
        WRCWSAPlastic = 13,
        ENFlexBendMaterial = 17,
        ENInflexBendMaterial = 33
    }

    /// <summary>
    /// The behavior argument is passed by ref, so the handler's choice returns to whoever raised
    /// the error.
    /// </summary>
    public delegate void Module_Error(object sender, CatalogError err, ref ErrorBehavior behavior);
    public delegate void Catalog_ColumnException(object sender, Guid key, ColumnException exception);
}
