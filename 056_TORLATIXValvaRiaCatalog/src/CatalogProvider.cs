/*
 * Loads the catalog table of contents once and hands out catalogs by id, caching each catalog
 * after its first read. CatalogDirectory must be set before CatalogHeaders or GetWCCatalog is
 * used, because both build file paths from it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Catalog
{
    public class CatalogProvider
    {
        private const String TOC_FILE = "WCCatalog.toc";

        private static WCCatalogToc _catalogToc;
        public static String CatalogDirectory;
        private static ConcurrentDictionary<Guid, WCCatalog> _cachedCatalogs = new ConcurrentDictionary<Guid, WCCatalog>();
        public static List<CatalogHeader> CatalogHeaders
        {
            get
            {
                // The table of contents is read only on first access; changing CatalogDirectory
                // afterwards does not reload it.
                if (_catalogToc == null)
                {
                    if (!Directory.Exists(CatalogDirectory))
                    {
                        // Fails with a plain Exception when the directory is missing or the TOC
                        // file is absent.
                        throw new Exception("Invalid template path");
                    }
                    var tocFile = Path.Combine(CatalogDirectory, TOC_FILE);
                    if (!File.Exists(tocFile))
                    {
                        throw new Exception(tocFile + " not found");
                    }
                    _catalogToc = WCCatalogToc.ReadFromXml(tocFile);
                }
                return _catalogToc.CatalogHeaders;
            }
        }

        public static WCCatalog GetWCCatalog(Guid catalogId)
        {
            WCCatalog catalog;
            if (_cachedCatalogs.TryGetValue(catalogId, out catalog))
            {
                return catalog;
            }

            // An id with no entry in the table of contents gives null, and nothing is cached, so
            // later calls search again.
            var tocEntry = CatalogHeaders.FirstOrDefault(t => t.Id == catalogId);
            if (tocEntry == null)
            {
                return null;
            }

            catalog = WCCatalog.ReadFromXml(Path.Combine(CatalogDirectory, tocEntry.XmlFile));
            // If the same id was cached in the meantime, TryAdd keeps that entry, and this call
            // returns the instance it just read.
            _cachedCatalogs.TryAdd(catalogId, catalog);
            return catalog;
        }
    }
}
