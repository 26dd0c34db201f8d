/*
 * Export configuration for ISYBAU 2006 that carries two flags derived from the export model. Both
 * flags stay false until PrepareConfig is called with the model, so that call must come before
 * either flag is read.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.Infrastructure
{
    public class DataExchangeExportConfigIsyBau2006 : DataExchangeExportConfig
    {
        public bool IsAustrianProject { get; set; }

        public bool IsIsybau2006Catalog { get; set; }

        public DataExchangeExportConfigIsyBau2006()
        {
        }

        /// <summary>
        /// Forwards its arguments to the base constructor and passes null for the base's sixth
        /// parameter.
        /// </summary>
        public DataExchangeExportConfigIsyBau2006(FileName fileName,
                                                  ConfigInfo configInfo,
                                                  DbConnectionProperties dbConnectionProperties,
                                                  bool excludeMediaFiles,
                                                  bool skipMediaFiles)
            : base(fileName,
                   configInfo,
                   dbConnectionProperties,
                   excludeMediaFiles,
                   skipMediaFiles,
                   null)
        {
        }

        public void PrepareConfig(ValvariaModelExport model)
        {
            // True when some job has type TVI, a key not starting with "New " and a section
            // template reference equal to the fixed GUID. A null reference counts as no match
            // because of the ?. and the == true.
            IsAustrianProject = model.Jobs.Any(f => f.JOB_Type == "TVI"
                                                    && !f.JOB_Key.StartsWith("New ")
                                                    && f.JOB_DefSectionTpl_REF?.Equals(new Guid("9FBF4172-CED9-468B-8CB6-3938EE7A22BA")) == true);

            var isyBau2006Catalogs = model.CatalogDirs
                .Where(x => x.CDIR_CustomType == "ISYBAU-2006" || x.CDIR_CustomType == "JALBELOR")
                .Select(x => x.CDIR_PK);
            // True if any job's section catalogue is an ISYBAU-2006 or JALBELOR catalogue
            // directory.
            IsIsybau2006Catalog = model.Jobs.Where(x => x.JOB_DefSectionCat_REF.HasValue).Any(x => isyBau2006Catalogs.Contains(x.JOB_DefSectionCat_REF.Value));
        }
    }
}
