/*
 * Registry of MetaCatalog instances by name that routes code conversions, continuous-parameter
 * lookups and class lookups to the named catalog. Every lookup returns null when the catalog name
 * is unknown. Callers therefore cannot tell a missing catalog from a missing code without calling
 * Exists.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AI.SDK.MetaCatalog
{
    public class MetaCatalogController
    {
        private Dictionary<string, MetaCatalog> metaCatalogs;

        public MetaCatalogController()
        {
            metaCatalogs = new Dictionary<string, MetaCatalog>();
        }

        public string ConvertStandardCodeToMetaCode(string catalogName, string standardCode)
        {
            if (metaCatalogs.ContainsKey(catalogName))
            {
                return metaCatalogs[catalogName].GetMetaCode(standardCode);
            }
            return null;
        }

        public ConvertedCode ConvertToStandardCode(string catalogName, string obsCode)
        {
            if (metaCatalogs.ContainsKey(catalogName))
            {
                return metaCatalogs[catalogName].GetStandardCode(obsCode);
            }
            return null;
        }

        public ContinuousParam GetContinuousParam(string catalogName, ContinuousParam.ContinuousType type)
        {
            if (metaCatalogs.ContainsKey(catalogName))
            {
                return metaCatalogs[catalogName].GetContinuousParam(type);
            }
            return null;
        }

        public bool Exists(string metaCatalog)
        {
            return metaCatalogs.ContainsKey(metaCatalog);
        }

        public bool AddCatalog(MetaCatalog metaCatalog)
        {
            // Catalog names are unique; adding a catalog under a name already in use leaves the
            // first one in place and returns false.
            if (!metaCatalogs.ContainsKey(metaCatalog.Name))
            {
                metaCatalogs.Add(metaCatalog.Name, metaCatalog);
                return true;
            }
            return false;
        }

        public string GetMetaClass(string catalogName, string metaCode)
        {
            if (metaCatalogs.ContainsKey(catalogName))
            {
                // The class table is the fixed one every catalog carries, so the result does not
                // depend on which codes were loaded into that catalog.
                if (metaCatalogs[catalogName].CodeToMetaClass.ContainsKey(metaCode))
                {
                    return metaCatalogs[catalogName].CodeToMetaClass[metaCode];
                }
            }
            return null;
        }
    }
}
