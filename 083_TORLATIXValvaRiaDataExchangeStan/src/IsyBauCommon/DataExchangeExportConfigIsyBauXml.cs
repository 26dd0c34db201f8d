/*
 * Export settings for ISYBAU XML that add project and catalogue flags to the shared export
 * configuration. PrepareConfig fills the flags from a model; until it runs they are false.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    public class DataExchangeExportConfigIsyBauXml : DataExchangeExportConfig
    {
        public bool IsAustrianProject { get; set; }

        public bool IsIsybau2006Catalog { get; set; }

        public bool IsIsybau2013Catalog { get; set; }

        public bool IsIsybau2017Catalog { get; set; }

        public bool ReverseNodeDistances { get; set; }

        public bool ExportPdfFiles { get; set; }

        /// <summary>The assets the export leaves unchanged, marked by IsyBauMarkUnchangedAssetsHandler.</summary>
        public IsyBauUnchangedElements UnchangedAssets { get; set; }



        public DataExchangeExportConfigIsyBauXml()
        {
        }

        public DataExchangeExportConfigIsyBauXml(DataExchangeExportConfig baseConfig) : base(baseConfig)
        { }

        /// <summary>
        /// A catalogue flag is true when at least one job with a default section catalogue
        /// reference points at a catalogue directory of that custom type. More than one flag can be
        /// true at once, and jobs without a reference are ignored. The key sequences are lazy
        /// queries that run again for every job tested.
        /// </summary>
        public void PrepareConfig(Base.Infrastructure.ValvariaModelExport model)
        {
            IsAustrianProject = model.IsAustriaProject;

            // Catalogues of type JALBELOR count as the 2006 catalogue.
            var isYisYau2006Cat = model.CatalogDirs.Where(x => x.CDIR_CustomType == "ISYBAU-2006" || x.CDIR_CustomType == "JALBELOR").Select(x => x.CDIR_PK);
            var isYisYau2013Cat = model.CatalogDirs.Where(x => x.CDIR_CustomType == "ISYBAU-2013").Select(x => x.CDIR_PK);
            var isYisYau2017Cat = model.CatalogDirs.Where(x => x.CDIR_CustomType == "ISYBAU-2017").Select(x => x.CDIR_PK);

            IsIsybau2006Catalog = model.Jobs.Where(x => x.JOB_DefSectionCat_REF.HasValue).Any(x => isYisYau2006Cat.Contains(x.JOB_DefSectionCat_REF.Value));
            IsIsybau2013Catalog = model.Jobs.Where(x => x.JOB_DefSectionCat_REF.HasValue).Any(x => isYisYau2013Cat.Contains(x.JOB_DefSectionCat_REF.Value));
            IsIsybau2017Catalog = model.Jobs.Where(x => x.JOB_DefSectionCat_REF.HasValue).Any(x => isYisYau2017Cat.Contains(x.JOB_DefSectionCat_REF.Value));
        }
    }
}
