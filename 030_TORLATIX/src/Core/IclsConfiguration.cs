/*
 * Declares the COM-visible interface for opening or creating a configuration document and for
 * reading and writing values by section and key, with getters that take a default value argument.
 * Because it is IUnknown-based, clients bind by vtable slot, so member order and the fixed GUID
 * form the contract.
 */
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    [ComVisible(true)]
    [Guid("99159C89-C358-43c9-AE50-53A5D6C1DFE9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IclsConfiguration
    {
        /// <summary>
        /// COM has no overloading, so type library export gives these four OpenDocument methods
        /// decorated names by their order here.
        /// </summary>
        [DispId(1)] void OpenDocument(string document);
        [DispId(2)] void OpenDocument(string appName, string document);
        [DispId(3)] void OpenDocument(clsConfiguration.enmLocations location, string document);
        [DispId(4)] void OpenDocument(string appPath, string appSubPath, string document);
        [DispId(5)] bool CreateDocument();

        [DispId(6)] string GetString(string section, string key, string defValue);
        [DispId(7)] int GetInt(string section, string key, int defValue);
        [DispId(8)] float GetFloat(string section, string key, float defValue);
        [DispId(9)] double GetDouble(string section, string key, double defValue);
        [DispId(10)] bool GetBool(string section, string key, bool defValue);
        [DispId(11)] object Get(string section, string key, object defValue);

        [DispId(12)] bool Set(string section, string key, object value);
        [DispId(13)] void SetHexInt(string section, string key, int value);

        [DispId(14)] int LocalError { get; }
        [DispId(15)] bool IsDocumentPathValid { get; }
        [DispId(16)] bool DocumentExists { get; }
        [DispId(17)] string DocumentFullName { get; }
        [DispId(18)] string DocumentPath { get; }
        [DispId(19)] string AppNameGlobal { get; set; }
    }
}
