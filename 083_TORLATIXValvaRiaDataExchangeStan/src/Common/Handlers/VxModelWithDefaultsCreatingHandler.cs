/*
 * Builds a new import model, stores it in the context with a new media model, and fills in its
 * default catalog and template ids. The saving handler later reads this model back through
 * GetValvariaModel<ValvariaModelImport>. The defaults come from the configured catalog row for the
 * current standard. Any template still missing falls back to the configured Vx template, and the
 * method throws if one remains empty.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using System;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
  public class VxModelWithDefaultsCreatingHandler : DataExchangeHandler
  {
    public VxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
      : base(successor)
    {
    }

    protected override void HandleRequestInternal(DataExchangeContext context)
    {
      var intern = new ValvariaModelImport();

      // Defaults are filled before the model is stored, so a throw here leaves the context without
      // the new model.
      FillDefaultCatalogsInfo(intern, context);

      context.SetValvariaModel(intern);

      context.SetMediaModel(new MediaImportModel());
    }

    private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeContext context)
    {
      var config = context.GetConfig<DataExchangeImportConfig>();
      // DataTable.Select filters Catalogs with the standard name placed inside single quotes.
      // FirstOrDefault returns null when no row is both of this standard and marked default.
      var defaultCatalog = config.Catalogs.Select("Standard = '" + context.StandardName + "' and default = '1'").FirstOrDefault();

      if (defaultCatalog == null)
      {
        throw new InvalidOperationException("VxModelWithDefaultsCreatingHandler: template cannot be found in config!");
      }

      // For BRAREZA in metric mode, the catalog with key 2 of the same standard is preferred,
      // falling back to the default row when none exists.
      if (defaultCatalog.Field<string>("BaseType") == "BRAREZA" && !config.IsImperial)
      {
        defaultCatalog = config.Catalogs.Select("Standard = '" + context.StandardName + "' and key = '2'").FirstOrDefault() ?? defaultCatalog;
      }

      // Each catalog column is cast to string and parsed as a Guid, so a missing or malformed
      // value throws here.
      model.DefaultSecCatalogId = new Guid((string)defaultCatalog["sec"]);
      // The catalog's first entry supplies the template; a catalog with no entries gives
      // Guid.Empty.
      model.DefaultSecTemplateId = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultSecCatalogId, false).Select(x => x.TemplateId).FirstOrDefault();

      model.DefaultLatCatalogId = new Guid((string)defaultCatalog["lat"]);
      model.DefaultLatTemplateId = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultLatCatalogId, false).Select(x => x.TemplateId).FirstOrDefault();

      model.DefaultNodCatalogId = new Guid((string)defaultCatalog["nod"]);
      model.DefaultNodTemplateId = TemplateCatalogProvider.GetEntriesForACatalog(model.DefaultNodCatalogId, false).Select(x => x.TemplateId).FirstOrDefault();

      // The configured template fills only the slots still empty. For example, if the section
      // template was found but the lateral and node ones were not, only those two take the config
      // Guid.
      if (!string.IsNullOrEmpty(config.VxTemplate))
      {
        var templateFromConfig = new Guid(config.VxTemplate);

        model.DefaultSecTemplateId = model.DefaultSecTemplateId == Guid.Empty ? templateFromConfig : model.DefaultSecTemplateId;
        model.DefaultLatTemplateId = model.DefaultLatTemplateId == Guid.Empty ? templateFromConfig : model.DefaultLatTemplateId;
        model.DefaultNodTemplateId = model.DefaultNodTemplateId == Guid.Empty ? templateFromConfig : model.DefaultNodTemplateId;
      }

      // Every one of the three templates must be set by now, or the import stops.
      if (model.DefaultSecTemplateId == Guid.Empty || model.DefaultLatTemplateId == Guid.Empty || model.DefaultNodTemplateId == Guid.Empty)
      {
        throw new Exception("Vx template not found. Check your template table.");
      }
    }
  }
}
