/*
 * Declares a COM-visible interface, fixed by GUID and IUnknown-only, exposing three helpers that
 * split text into string arrays of lines.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Permissions;


namespace TORLATIX.MiraRio
{
    // This interface is the COM Interface exported to VB6 (it was called ValvaRiaCOM.ValvaRiaCOMVB6Utils)
    [ComVisible(true)]
    [Guid("936B59E5-C09C-4D90-993C-D82D8434DC0C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IValvaRiaCOMVB6Utils
    {
        /// <summary>
        /// IUnknown-based COM clients call by vtable slot, so these members must keep order and
        /// signatures.
        /// </summary>
        string[] SplitProjectBarToLines(string PBFields, int CharsPerLine, int FieldsPerLine);
        string[] Split2ColumnDataToLines(string PBFields, int CharsPerLine, bool DispDesc);
        string[] SplitStringToLines (string Text, int CharsPerLine, bool FillStrings);
    }
}
