/*
 * Creates a TVI inspection for each given section and node and saves them in batches.
 * GetObjectsWithoutInspections collects the keys of sections and nodes that have no undeleted
 * inspection, and those lists are the input for AddMissingInspections. AddMissingInspections loads
 * the entities, builds the inspections through ObjectCreator and writes them 1000 per
 * ExecuteAction call. Progress is reported on a 0 to 100 scale: 10 after loading, then the
 * remaining 90 points are split between sections and nodes by their counts, with creation and
 * saving each taking half.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class FillMissingInspections
    {
        public static void AddMissingInspections(Action<int> progressCallback, ObjectCreator objectCreator, List<Guid> secPks, List<Guid> nodePks)
        {
            // When both lists are empty, the method returns without querying or calling the
            // callback.
            if(secPks.Count == 0 && nodePks.Count == 0) return;
            progressCallback(0);
            // Entities are materialized with ToList so that the later batch contexts can attach
            // them.
            var sections = Application.Environment.UserDatabase.ExecuteFunc(
                context => context.SECTION.Where(s => secPks.Contains(s.OBJ_PK)).ToList());
            progressCallback(5);
            var nodes = Application.Environment.UserDatabase.ExecuteFunc(
                context => context.NODE.Where(n => nodePks.Contains(n.OBJ_PK)).ToList());
            progressCallback(10);

            const int batchSize = 1000;

            // Example: 300 sections and 100 nodes give 800, so progress is 43 after creating the
            // section inspections and 77 after saving them. Nodes end at 88 after creation and 99
            // after saving, because of integer division.
            int progressMax = (sections.Count + nodes.Count) * 2;
            int currentProgress = 10;

            if (sections.Count > 0)
            {
                // Keyed by OBJ_PK, so each new inspection finds its section through
                // INS_Section_FK.
                var sectionsWithoutInspectionByPK = sections.ToDictionary(x => x.OBJ_PK);
                var secInsps = new List<SECINSP>(sections.Count);

                var count = 0;
                foreach (var section in sections)
                {
                    secInsps.Add(objectCreator.NewInspection(section, type: "TVI"));
                    count++;
                    if (count % 100 == 0) progressCallback(currentProgress + 90 * count / progressMax);
                }

                currentProgress = 10 + 90 * secInsps.Count / progressMax;
                // Runs max + 1 batches. For 2500 inspections, max is 2, giving batches of 1000,
                // 1000 and 500. With exactly 2000, the third batch adds nothing and only saves and
                // reports.
                var max = secInsps.Count / batchSize;
                foreach (var i in Enumerable.Range(0, max + 1))
                {
                    Application.Environment.UserDatabase.ExecuteAction(context =>
                    {
                        var index = 0;
                        for (var j = 0; j < batchSize; j++)
                        {
                            if (i * batchSize + j >= secInsps.Count) break;
                            index = i * batchSize + j;
                            context.AddObject("SECINSP", secInsps[index]);
                            // Attaching the section and forcing it to Unchanged makes the save
                            // insert only the inspection, not the section it references.
                            context.AttachIfDetached(sectionsWithoutInspectionByPK[secInsps[index].INS_Section_FK]);
                            context.ObjectStateManager.ChangeObjectState(sectionsWithoutInspectionByPK[secInsps[index].INS_Section_FK], EntityState.Unchanged);
                        }

                        // Passing false means changes are not accepted after the save.
                        context.SaveChanges(false);
                        progressCallback(currentProgress + 90 * Math.Min((i + 1) * batchSize, secInsps.Count) / progressMax);
                    });
                }
            }


            // Recomputed from the section count alone, so node progress starts where the section
            // save ended.
            currentProgress = 10 + 180 * sections.Count / progressMax;

            if (nodes.Count > 0)
            {
                var nodesWithoutInspectionByPK = nodes.ToDictionary(x => x.OBJ_PK);

                var nodInsps = new List<NODINSP>(nodes.Count);
                var count = 0;
                foreach (var node in nodes)
                {
                    nodInsps.Add(objectCreator.NewInspection(node, type: "TVI"));
                    count++;
                    if (count % 100 == 0) progressCallback(currentProgress + 90 * count / progressMax);
                }

                var max = nodInsps.Count / batchSize;
                // Moves the base past node creation, so the batch reports cover the saving half
                // only.
                currentProgress += 90 * nodInsps.Count / progressMax;
                foreach (var i in Enumerable.Range(0, max + 1))
                {
                    Application.Environment.UserDatabase.ExecuteAction(context =>
                    {
                        var index = 0;
                        for (var j = 0; j < batchSize; j++)
                        {
                            if (i * batchSize + j >= nodInsps.Count) break;
                            index = i * batchSize + j;
                            context.AddObject("NODINSP", nodInsps[index]);
                            context.AttachIfDetached(nodesWithoutInspectionByPK[nodInsps[index].INS_Node_FK]);
                            context.ObjectStateManager.ChangeObjectState(nodesWithoutInspectionByPK[nodInsps[index].INS_Node_FK], EntityState.Unchanged);
                        }

                        context.SaveChanges(false);
                        progressCallback(currentProgress + 90 * Math.Min((i + 1) * batchSize, nodInsps.Count) / progressMax);
                    });
                }
            }
        }

        /// <summary>
        /// A section or node lacks an inspection when none of its inspections has a null
        /// INS_Deleted. The inspected keys are loaded into a set, and all object keys are then
        /// filtered against it in memory.
        /// </summary>
        public static void GetObjectsWithoutInspections(out List<Guid> secPks, out List<Guid> nodePks)
        {
            var pks = Application.Environment.UserDatabase.ExecuteFunc(
                context => new HashSet<Guid>(context.SECINSP.Where(i => i.INS_Deleted == null).Select(i => i.INS_Section_FK).Distinct()));
            secPks = Application.Environment.UserDatabase.ExecuteFunc(context => context.SECTION.Select(s => s.OBJ_PK).AsEnumerable().Where(pk => !pks.Contains(pk))).ToList();
            pks = Application.Environment.UserDatabase.ExecuteFunc(
                context => new HashSet<Guid>(context.NODINSP.Where(i => i.INS_Deleted == null).Select(i => i.INS_Node_FK).Distinct()));
            nodePks = Application.Environment.UserDatabase.ExecuteFunc(
                context => context.NODE.Select(s => s.OBJ_PK).AsEnumerable().Where(pk => !pks.Contains(pk)).ToList());
        }
    }
}
