/*
 * Copies the default template and catalog IDs for sections, laterals and nodes from the loaded
 * mapping onto the ValvaRia import model. It needs two things before it runs: the standard model
 * stored by the parsing step and config.Mapping set by the mapping step. The import is rejected
 * when the parsed project has no catalogcustom value.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixTemplateLoadingHandler : DataExchangeHandler
    {
        public MiraculixTemplateLoadingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            var standardModel= context.GetStandardModel<MiraculixStandardModel>();
            LoadTemplateValues(standardModel, vxModel, context);
        }

        private void LoadTemplateValues(MiraculixStandardModel standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // Only the presence of the key is checked; its value is not read here.
            if (!standardModel.Project.Values.ContainsKey("catalogcustom"))
            {
                throw new Exception("Missing catalogcustom field in input miraculix file");
            }
            FillTemplates(vxModel, context);
        }

        private void FillTemplates(ValvariaModelImport model, DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();

            // Each template and catalog pair comes straight from the mapping, and the Latheral
            // properties feed the lateral defaults.
            model.DefaultSecTemplateId = config.Mapping.TemplatePk;
            model.DefaultSecCatalogId = config.Mapping.CatalogPk;
            model.DefaultLatTemplateId = config.Mapping.LatheralTemplatePk;
            model.DefaultLatCatalogId = config.Mapping.LatheralCatalogPk;
            model.DefaultNodTemplateId = config.Mapping.NodeTemplatePk;
            model.DefaultNodCatalogId = config.Mapping.NodeCatalogPk;
        }
    }
}
