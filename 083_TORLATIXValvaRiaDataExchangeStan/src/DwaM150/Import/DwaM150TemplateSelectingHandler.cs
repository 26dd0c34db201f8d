/*
 * Prepares a new ValvariaModelImport that holds only default catalog and template ids for sec, lat
 * and nod, and stores it in the context together with a new MediaImportModel. A norm name is read
 * from the first parsed input file and mapped to a key. That key and the config's StandardName
 * select one catalog row, whose sec, lat and nod GUIDs each lead to a template list.
 * GetStandardModel is called, so DwaM150StandardModelParsingHandler must run earlier. A missing
 * row or an empty template list throws InvalidOperationException, and bad GUID text makes the Guid
 * constructor throw.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    public class DwaM150TemplateSelectingHandler : DataExchangeHandler
    {
        public DwaM150TemplateSelectingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var vxModel = new ValvariaModelImport();
            FillDefaultCatalogsInfo(vxModel, context);

            context.SetValvariaModel(vxModel);

            context.SetMediaModel(new MediaImportModel());
        }

        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigDwaM150>();
            
            var normType = GetNormType(context);
            // The filter text combines StandardName with the norm key, for example key '3' when
            // the norm is EN13508; only the first matching row is used.
            var orgDefaults = config.Catalogs.Select("Standard = '" + config.StandardName + "' and key = '" + normType + "'").FirstOrDefault();
            if (orgDefaults == null)
            {
                throw new InvalidOperationException("VxModelWithDefaultsCreatingHandler: template cannot be found in config!");
            }

            // The sec value must be GUID text. The same steps then repeat for lat and nod, and
            // each catalog must have at least one template.
            model.DefaultSecCatalogId = new Guid(((String)orgDefaults["sec"]));
            var templates = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultSecCatalogId, false);
            if (templates.Count == 0)
            {
                throw new InvalidOperationException("Cannot find template for catalog: " + (orgDefaults["sec"] == null ? null : orgDefaults["sec"].ToString()));
            }
            model.DefaultSecTemplateId = GetTemplateId(templates);

            model.DefaultLatCatalogId = new Guid(((String)orgDefaults["lat"]));
            templates = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultLatCatalogId, false);
            if (templates.Count == 0)
            {
                throw new InvalidOperationException("Cannot find template for catalog: " + (orgDefaults["lat"] == null ? null : orgDefaults["lat"].ToString()));
            }
            model.DefaultLatTemplateId = GetTemplateId(templates);

            model.DefaultNodCatalogId = new Guid(((String)orgDefaults["nod"]));
            templates = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultNodCatalogId, false);
            if (templates.Count == 0)
            {
                throw new InvalidOperationException("Cannot find template for catalog: " + (orgDefaults["nod"] == null ? null : orgDefaults["nod"].ToString()));
            }
            model.DefaultNodTemplateId = GetTemplateId(templates);
        }

        private static Guid GetTemplateId(System.Collections.Generic.List<AssignedTemplateCatalog> templates)
        {
            // A template keyed "ATV-DVWK-M_150" is preferred; otherwise the first entry is taken,
            // and callers have already rejected empty lists, so First does not throw.
            if (templates.Any(x => x.TemplateKey == "ATV-DVWK-M_150"))
            {
                return templates.Where(x => x.TemplateKey == "ATV-DVWK-M_150").Select(x => x.TemplateId).First();
            }
            return templates.Select(x => x.TemplateId).First();
        }

        private string GetNormType(DataExchangeContext context)
        {
            var standardModel = context.GetStandardModel<DwaM150StandardModel>();
            String hiElement = FindHiElement(standardModel);
            String kiElement = FindKiElement(standardModel);

            // The value from FindHiElement is used when it is not blank; otherwise FindKiElement's
            // value is used, and if both are blank the empty string falls to the default case.
            String norm = string.IsNullOrWhiteSpace(hiElement)?kiElement:hiElement;
 
            // "EN13508" yields "3"; any unknown or empty norm yields "2", the same key as "DWA M
            // 149-2:2006". Names must match exactly, case included.
            switch (norm)
            {
                case "ATVM143":
                    return "1";
                case "DWA M 149-2:2006":
                    return "2";
                case "EN13508":
                    return "3";
                case "ISYBAU96":
                    return "4";
                case "ISYBAU01":
                    return "5";
                default:
                    return "2";
            }
        }

        private string FindKiElement(DwaM150StandardModel standardModel)
        {
            // Reads HI001 of the first HI entry under the first HG item of the first input file,
            // and returns an empty string when any of those lists is null or empty.
            if (standardModel.InputFiles[0].ItemsHg == null || standardModel.InputFiles[0].ItemsHg.Count == 0 
                || standardModel.InputFiles[0].ItemsHg[0].HI == null || standardModel.InputFiles[0].ItemsHg[0].HI.Count == 0)
            {
                return String.Empty;
            }

            return standardModel.InputFiles[0].ItemsHg[0].HI[0].HI001;
        }

        private string FindHiElement(DwaM150StandardModel standardModel)
        {
            // Reads KI001 of the first KI entry under the first KG item of the first input file,
            // with the same empty-string fallback.
            if (standardModel.InputFiles[0].ItemsKg == null || standardModel.InputFiles[0].ItemsKg.Count == 0
                || standardModel.InputFiles[0].ItemsKg[0].KI == null || standardModel.InputFiles[0].ItemsKg[0].KI.Count == 0)
            {
                return String.Empty;
            }

            return standardModel.InputFiles[0].ItemsKg[0].KI[0].KI001;
        }
    }
}
