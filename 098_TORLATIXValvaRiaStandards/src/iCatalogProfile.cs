using System;
using System.Runtime.InteropServices;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// This GUID fixes the COM identity. Changing it or the member order breaks compiled clients.
    /// </summary>
    [ComVisibleAttribute(true), Guid("3538C541-EDE3-408e-A8F9-B6E785F6E4DF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICatalogProfile
    {
        /// <summary>Format API string used to format the profile depending on existing parameters</summary>
        [DispId(0)]
        string Format
        {
            get;
        }
    }
}
