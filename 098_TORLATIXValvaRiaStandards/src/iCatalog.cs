/*
 * Declares the COM-facing catalog interfaces and marks the assembly CLS-compliant. ICatalog
 * exposes a catalog's description. ICatalogBase is the entry point: it loads catalogs from a file,
 * a server or by priority, and reports counts and paths. It also resolves a standard key either
 * from five components or from a name, and returns catalogs, versions and profiles by order, key
 * or index. ICatalogDirectory fills a directory entry from thirteen values.
 */
using System;
using System.Runtime.InteropServices;

[assembly: CLSCompliantAttribute(true)]
namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Because the interface derives from IUnknown, COM clients bind through its fixed GUID.
    /// Changing that GUID breaks any client already built against it.
    /// </summary>
    [ComVisibleAttribute(true), Guid("6A65397A-2A75-4afb-A4A2-5A3B33165EE8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICatalog
    {
        /// <summary>Catalog description string that corresponds to the current country setting</summary>
        [DispId(0)]
        string Description
        {
            get;
        }
    }

    /// <summary>
    /// Unlike its neighbors, this interface carries no COM attributes. Its control parameter is a
    /// long, while every other parameter is a string.
    /// </summary>
    public interface ICatalogDirectory
    {
        void Initialize(String key, String ordinal, String country, String language, String objType,
                        String baseType, String custType, String version, String created, String description,
                        String publisher, long control, String url);
    }

    /// <summary>
    /// Each member has its own DispId from 0 to 17, including the two StandardKey overloads (5 and
    /// 6).
    /// </summary>
    [ComVisibleAttribute(true), Guid("66A30E3B-66A3-4b6e-9FD0-96F4C67BD99F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICatalogBase
    {
        [DispId(0)]
        bool LoadFromFile(string catalogName, bool isEncrypted);

        [DispId(1)]
        bool LoadFromServer(string catalogName);

        [DispId(2)]
        bool LoadFromPriority(string catalogName);

        [DispId(3)]
        int CatalogCount { get; }
        
        [DispId(4)]
        int ProfileCount { get; }

        [DispId(5)]
        Guid StandardKey(string country, string language, string baseType, string custType, string objType);

        [DispId(6)]
        Guid StandardKey(string name);

        [DispId(7)]
        Catalog[] Catalogs(CatalogSortOrder order);

        [DispId(8)]
        Catalog CatalogByKey(Guid key);

        [DispId(9)]
        CatalogVersion[] Version();

        [DispId(10)]
        CatalogProfile[] Profiles(CatalogSortOrder order);

        [DispId(11)]
        string SchemaPath { get; set; }

        [DispId(12)]
        string CatalogPath { get; set; }

        [DispId(13)]
        string CatalogServer { get; set; }

        [DispId(14)]
        string MemoPath { get; set; }

        [DispId(15)]
        string FilePath { get; }
        
        [DispId(16)]
        Catalog CatalogByIndex(int index);

        [DispId(17)]
        CatalogProfile ProfileByIndex(int index);
    }
}
