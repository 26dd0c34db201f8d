/*
 * Shows the user the sections and nodes of an IsyBau XML export in a modal dialog, then writes the
 * user's "use original data" choices into the export config. HandleRequestInternal turns the
 * model's filtered sections and nodes into AssetExportItem rows and runs the ModifiedEntriesReport
 * dialog on the parent form's thread. It throws OperationCanceledException unless the dialog
 * returns OK. Rows flagged with UseOriginalData are then matched by primary key against the
 * config's unchanged-asset lists. Entries already listed get activity type 2, and the others are
 * appended to the sections, laterals or nodes list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.DataExchange.UI.ViewModels;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.UI
{
    /// <summary>
    /// Link in a chain of DataExchangeHandler objects; the successor passed in is handed on to the
    /// base class.
    /// </summary>
    internal class ModifiedEntriesReportHandler : DataExchangeHandler
    {
        /// <summary>
        /// Owner of the dialog; when null, the dialog is shown directly on the calling thread
        /// without an explicit owner.
        /// </summary>
        private readonly Form _parentForm;

        public ModifiedEntriesReportHandler(DataExchangeHandler successor, Form parentForm) : base(successor)
        {
            _parentForm = parentForm;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ValvariaModelExport valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            DataExchangeExportConfigIsyBauXml config = context.GetConfig<DataExchangeExportConfigIsyBauXml>();

            // Collect all modified assets from sections and nodes
            IEnumerable<SECTION> sectionsToProcess = valvariaModel.FilteredSections;
            IEnumerable<NODE> nodesToProcess = valvariaModel.FilteredNodes;
            
            // Each row starts unselected with UseOriginalData false, and Id is the primary key's
            // string form, which is parsed back into a Guid further down to match config entries.
            List<AssetExportItem> modifiedAssets = sectionsToProcess
                .Select(x => new AssetExportItem
                {
                    Id = x.OBJ_PK.ToString(),
                    Name = x.OBJ_Key,
                    Remarks = x.OBJ_Memo,
                    Type = x.OBJ_Type,
                    Status = MapActivityType(x.OBJ_ActivityType),
                    IsSelected = false,
                    UseOriginalData = false
                })
                .ToList();

            // Nodes are appended after sections, so the row list holds all sections first.
            modifiedAssets.AddRange(nodesToProcess
                .Select(x => new AssetExportItem
                {
                    Id = x.OBJ_PK.ToString(),
                    Name = x.OBJ_Key,
                    Remarks = x.OBJ_Memo,
                    Type = x.OBJ_Type,
                    Status = MapActivityType(x.OBJ_ActivityType),
                    IsSelected = false,
                    UseOriginalData = false
                })
                .ToList());

            // Show dialog on UI thread
            ModifiedEntriesReportViewModel viewModel = new ModifiedEntriesReportViewModel();
            // LoadAssets keeps these same AssetExportItem objects, so flags set on them through
            // the view model are what modifiedAssets shows once the dialog closes.
            viewModel.LoadAssets(modifiedAssets);

            DialogResult result = DialogResult.Cancel;
            // Invoke runs the delegate synchronously on the UI thread, so result is assigned
            // before it is checked below.
            if (_parentForm != null && _parentForm.InvokeRequired)
            {
                _parentForm.Invoke(new Action(() =>
                {
                    result = ShowDialog(viewModel);
                }));
            }
            else
            {
                result = ShowDialog(viewModel);
            }

            // Any result other than OK, including closing the window, stops the export by throwing
            // instead of returning.
            if (result != DialogResult.OK)
            {
                throw new OperationCanceledException("User canceled export.");
            }

            // Only rows whose UseOriginalData ended up true take part in the config update;
            // IsSelected plays no role here.
            HashSet<string> assetsToChange = modifiedAssets
                .Where(x => x.UseOriginalData)
                .Select(x => x.Id)
                .ToHashSet();

            // Builds config entries with ActivityType 2, the code MapActivityType reads as
            // Unmodified; the projection is lazy and runs when ToDictionary materialises it.
            IEnumerable<IsyBauUnchangedElement> GenerateUnchangedElements(IEnumerable<IMainSewerObject> mainSewerObjects) => 
            mainSewerObjects.Select(mainSewerObject => new IsyBauUnchangedElement
            {
                PK = mainSewerObject.OBJ_PK,
                ElementName = mainSewerObject.OBJ_Key,
                ActivityType = 2
            });

            // Merges the three config lists into one map keyed by PK, with a null laterals or
            // nodes list counting as empty. A null UnchangedAssets or sections list leaves the map
            // null and skips the update, and a PK present in two lists makes ToDictionary throw.
            var unchangedAssetsByPk = config.UnchangedAssets?.sections?
                .Concat(config.UnchangedAssets?.laterals ?? new List<IsyBauUnchangedElement>())
                .Concat(config.UnchangedAssets?.nodes ?? new List<IsyBauUnchangedElement>())
                .ToDictionary(x => x.PK);
            
            // Flags are applied whenever the config holds the unchanged-asset lists, even empty
            // ones; an asset not listed yet is added to its list.
            if (unchangedAssetsByPk != null)
            {
                // Sections are split by OBJ_Type into SEC and LAT so each new entry lands in the
                // matching config list; a flagged section of any other type is in neither map and
                // is not added.
                var sectionsToAppend = sectionsToProcess
                    .Where(s => assetsToChange.Contains(s.OBJ_PK.ToString()) && s.OBJ_Type == "SEC").ToList();
                
                var allUnchangedCollectedSections = GenerateUnchangedElements(sectionsToAppend)
                    .ToDictionary(x => x.PK);

                var lateralsToAppend = sectionsToProcess
                    .Where(s => assetsToChange.Contains(s.OBJ_PK.ToString()) && s.OBJ_Type == "LAT").ToList();
                
                var allUnchangedCollectedLaterals = GenerateUnchangedElements(lateralsToAppend)
                    .ToDictionary(x => x.PK);

                // Nodes are taken whatever their OBJ_Type.
                var nodesToAppend = nodesToProcess
                    .Where(n => assetsToChange.Contains(n.OBJ_PK.ToString())).ToList();
                
                var allUnchangedCollectedNodes = GenerateUnchangedElements(nodesToAppend)
                    .ToDictionary(x => x.PK);

                // An existing config entry takes precedence over appending, so a listed asset is
                // not added twice. Example: a flagged LAT missing from the config is found in
                // allUnchangedCollectedLaterals and appended to config.UnchangedAssets.laterals.
                foreach (var assetToChangeId in assetsToChange)
                {
                    //if asset is already in the config then just switch activity type, 
                    //otherwise we need to include so it matches the data ifo.xml and matches.dbf
                    if (unchangedAssetsByPk.TryGetValue(new Guid(assetToChangeId), out var changeElement))
                    {
                        changeElement.ActivityType = 2;
                    }
                    else if (allUnchangedCollectedSections.TryGetValue(new Guid(assetToChangeId), out var section))
                    {
                        config.UnchangedAssets.sections.Add(section);
                    }
                    else if (allUnchangedCollectedLaterals.TryGetValue(new Guid(assetToChangeId), out var lateral))
                    {
                        config.UnchangedAssets.laterals.Add(lateral);
                    }
                    else if (allUnchangedCollectedNodes.TryGetValue(new Guid(assetToChangeId), out var node))
                    {
                        config.UnchangedAssets.nodes.Add(node);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The form is disposed as the using block exits, after its dialog result has been read.
        /// </summary>
        private DialogResult ShowDialog(ModifiedEntriesReportViewModel viewModel)
        {
            using (var form = new ModifiedEntriesReport(viewModel))
            {
                return form.ShowDialog(_parentForm);
            }
        }

        /// <summary>
        /// Maps the stored activity code to a status: 1 New, 2 Unmodified, 3 Modified, 4
        /// ModifiedGeometryPreserved. Null or any other value, e.g. 0 or 5, falls back to Modified.
        /// </summary>
        private AssetStatus MapActivityType(int? activityType)
        {
            if (activityType.HasValue)
            {
                switch (activityType.Value)
                {
                    case 1: return AssetStatus.New;
                    case 2: return AssetStatus.Unmodified;
                    case 3: return AssetStatus.Modified;
                    case 4: return AssetStatus.ModifiedGeometryPreserved;
                }
            }
            return AssetStatus.Modified; // Default fallback
        }
    }
}
