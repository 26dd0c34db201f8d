/*
 * Imports Cartegraph tasks, and the sewer main and storm pipe assets they refer to, into the
 * ValvaRia import model under one new project. The configuration supplies the Cartegraph and GIS
 * services and the tasks. It may also supply the mappings; if it does not, they are read from the
 * Cartegraph mapping file. After making sure a session exists, the code splits tasks by asset kind
 * and fetches their distinct asset IDs in batches whose IN filter stays near 1000 characters. It
 * then builds jobs, sections and an inspection for each task whose asset matches a loaded section.
 * GIS mapping runs last over all sections, and a GIS API failure is logged rather than ending the
 * import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Helpers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ImportHandlers
{
    public class CartegraphImportHandler : DORVOLIOVxModelMappingHandler
    {
        public CartegraphImportHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        
        public async Task HandleRequestAsync(DataExchangeContext context)
        {
            var importConfig = context.GetConfig<CartegraphImportConfig>();
            var model = context.GetValvariaModel<ValvariaModelImport>();
            CartegraphService service = importConfig.CartegraphService;
            IGISService gisService = importConfig.GISService;
            List<MappingItem> mapping = importConfig.Mappings ?? GisMappingHelper.ReadMappingFile(DORVOLIOMappingFileProvider.GetMappingFilePath("CARTEGRAPH"));

            var project = CreateProject(context, "ValvaRia Import from Cartegraph");
            model.Projects.Add(project );

            // Ensure we have a valid session
            if (!await service.CheckSessionInfo())
            {
                await service.Login();
            }

            var tasks = importConfig.TasksToImport;

            // Groups every task, sewer or storm, by asset ID. The inspection step later reads this
            // lookup with a section's OBJ_Key. A key with no tasks yields an empty sequence, so a
            // section can get zero, one or several inspections.
            var allAssetIds = tasks.ToLookup(x => x.cgAssetIDField, x => x);

            // Split into sewer mains and storm pipes
            var sewerMainTasks = tasks.Where(t => !IsStormPipeTask(t)).ToList();
            // A task counts as a storm pipe when its asset type is exactly "Storm Pipe" or its
            // storm pipe field is non-empty. Every other task, whatever its asset type, goes to
            // the sewer main list.
            var stormPipeTasks = tasks.Where(t => IsStormPipeTask(t)).ToList();

            // Get all unique asset IDs
            var allAssetIdsList = sewerMainTasks.Select(x => x.cgAssetIDField).Distinct().ToList();
            // Distinct keeps an asset shared by several tasks from being requested twice.
            var stormPipeAssetIds = stormPipeTasks.Select(x => x.cgAssetIDField).Distinct().ToList();

            // Load sewer mains in batches
            var sewerMains = new List<cgSewerMainsClass>();
            foreach (var assetIdBatch in BatchAssetIds(allAssetIdsList, 1000))
            {
                // Builds a quoted IN list: for example, IDs A1 and B2 give [ID] IN ("A1","B2").
                // The batch size is passed along with the filter.
                string filter = "[ID] IN (\"" + string.Join("\",\"", assetIdBatch) + "\")";
                var batchResult = await service.ClassesGet<cgSewerMainsClass>(filter, assetIdBatch.Count, 0);
                // A null batch result is skipped, so assets that come back empty get no section
                // and therefore no inspections.
                if (batchResult != null)
                {
                    sewerMains.AddRange(batchResult);
                }
            }

            // Load storm pipes in batches
            var stormPipes = new List<cgStormPipesClass>();
            foreach (var assetIdBatch in BatchAssetIds(stormPipeAssetIds, 1000))
            {
                string filter = "[ID] IN (\"" + string.Join("\",\"", assetIdBatch) + "\")";
                var batchResult = await service.ClassesGet<cgStormPipesClass>(filter, assetIdBatch.Count, 0);
                if (batchResult != null)
                {
                    stormPipes.AddRange(batchResult);
                }
            }

            // Every task becomes a job, including tasks whose asset was not returned.
            model.Jobs.AddRange(tasks.Select(x => CartegraphReverseModelHandler.CreateJobFromCgTask(x, model)));

            // ToDictionary throws if two jobs share a JOB_Key, so the keys derived from tasks must
            // be unique.
            var jobLookup = model.Jobs.ToDictionary(job => job.JOB_Key, job => job);

            model.Sections.AddRange(sewerMains.Select(sewerMain => CartegraphReverseModelHandler.CreateSectionFromCgSewerMain(sewerMain, project.PRJ_PK)));
            model.Sections.AddRange(stormPipes.Select(stormPipe => CartegraphReverseModelHandler.CreateSectionFromCgStormPipe(stormPipe, project.PRJ_PK)));

            // Create section inspections
            model.SectionInspections.AddRange(
                model.Sections.SelectMany(section =>
                    allAssetIds[section.OBJ_Key].Select(g => CartegraphReverseModelHandler.MapInspection(section.OBJ_PK, jobLookup.ContainsKey(g.IDField) ? jobLookup[g.IDField]:null, g.WorkOrderField, false)
                    )
                )
            );
            // Apply GIS mapping in bulk
            try
            {
                GisMappingHelper.ApplyBulkGisMappingToSections(gisService, mapping, model.Sections, _context, model);
            }
            catch (TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services.GisApiException ex)
            {
                // The failure message is combined with the indented exception details and logged
                // as a warning, so the jobs, sections and inspections already built stay in the
                // model.
                string warningMessage = $"GIS mapping for sections failed: {ex.Message}{Environment.NewLine}{JsonConvert.SerializeObject(ex.Details, Formatting.Indented)}";
                context.LogWarning(warningMessage);
                context.ProcessLogger?.WriteErrorLine(ex.ToString() + " " + JsonConvert.SerializeObject(ex.Details));
            }
        }

        private IEnumerable<List<string>> BatchAssetIds(List<string> assetIds, int maxLength)
        {
            var currentBatch = new List<string>();
            // The empty filter "[ID] IN ("")" is 12 characters, and each ID adds its length plus
            // 3. With maxLength 1000 and 7-character IDs, a batch holds 98 (12 + 98 × 10 = 992),
            // because a 99th would reach 1002.
            var baseLength = "[ID] IN (\"\")".Length; // Base length for filter format

            foreach (var id in assetIds)
            {
                var idLength = id.Length + 3; // +3 for quotes and comma
                // When the next ID would pass the limit, the current batch is emitted and counting
                // restarts from the base length before that ID is added to the new batch.
                if (baseLength + idLength > maxLength)
                {
                    yield return currentBatch;
                    currentBatch = new List<string>();
                    baseLength = "[ID] IN (\"\")".Length;
                }
                currentBatch.Add(id);
                baseLength += idLength;
            }

            // Emits the last partial batch. An empty ID list yields no batch at all, so no request
            // is made.
            if (currentBatch.Count > 0)
            {
                yield return currentBatch;
            }
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Blocks the synchronous handler pipeline until the whole async import, including
            // login and every batch request, has finished.
            HandleRequestAsync(context).GetAwaiter().GetResult();
        }
        private static bool IsStormPipeTask(cgTasksClass task)
        {
            return task.cgAssetTypeField == "Storm Pipe" || !string.IsNullOrEmpty(task.cgStormPipesField);
        }
    }
}
