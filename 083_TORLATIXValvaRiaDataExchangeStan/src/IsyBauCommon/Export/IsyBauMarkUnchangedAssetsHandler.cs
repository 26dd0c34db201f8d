/*
 * Export chain step that gathers the assets whose activity type is NoChange or Defect and stores
 * them on the IsyBau XML export config as UnchangedAssets. Sections ("SEC"), laterals ("LAT") and
 * nodes come from the model's filtered collections and are collected separately. Each entry keeps
 * the key, name and activity type that a later name-based merge can look up.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public class IsyBauMarkUnchangedAssetsHandler : DataExchangeHandler
    {
        public IsyBauMarkUnchangedAssetsHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelExport>();
            var config = context.GetConfig<DataExchangeExportConfigIsyBauXml>();
            var unchangedAssetCollection = new IsyBauUnchangedElements();

            // Filtered sections are split by OBJ_Type; any other type goes into none of the three
            // lists.
            unchangedAssetCollection.sections = GetUnchangedAssets(model.FilteredSections.Where(s => s.OBJ_Type == "SEC"));
            unchangedAssetCollection.laterals = GetUnchangedAssets(model.FilteredSections.Where(l => l.OBJ_Type == "LAT"));
            unchangedAssetCollection.nodes = GetUnchangedAssets(model.FilteredNodes);

            config.UnchangedAssets = unchangedAssetCollection;
        }

        private static List<IsyBauUnchangedElement> GetUnchangedAssets(IEnumerable<IMainSewerObject> objects)
        {
            // A null activity type is read as 0 through GetValueOrDefault before the comparison.
            // The stored ElementName is OBJ_Key.
            return objects
                        .Where(n => n.OBJ_ActivityType.GetValueOrDefault() == (int)OBJ_ActivityType.NoChange || n.OBJ_ActivityType.GetValueOrDefault() == (int)OBJ_ActivityType.Defect)
                        .Select(mainSewerObject => new IsyBauUnchangedElement
                        {
                            PK = mainSewerObject.OBJ_PK,
                            ElementName = mainSewerObject.OBJ_Key,
                            ActivityType = mainSewerObject.OBJ_ActivityType.GetValueOrDefault()
                        })
                        .ToList();
        }

    }
}
