/*
 * Regenerates auto-named keys and asset numbers for inspections, nodes and sections in the
 * database, writing changed values back in committed batches. Run renames node and section
 * inspections first, then nodes (only when the format defines a node pattern), then sections.
 * Section parameters carry node keys read from the database, so the node step has already saved
 * its keys when sections are named. Sections are named pass by pass: top-level sections first,
 * then undeleted sections referencing the previous pass's sections, each pass reading parent keys
 * from newSectionKeys. RunForContNumber reruns only the section step and returns one section's
 * key. Optional truncation cuts results to column lengths and records each cut in the context's
 * TruncatedKeysData.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    public static class RegenerateAutonamingKeys
    {
        /// <summary>
        /// Rows per transaction in the paging loops, and the change count at which node and section
        /// writes switch from a PK-list query to paging the whole table.
        /// </summary>
        private const int BatchSize = 5000;
        /// <summary>
        /// Fallback limit for OBJ_AssetNumber when GetPropertyMaxLength gives no value.
        /// </summary>
        private const int AssetMaxLength = 50;
        /// <summary>
        /// Fallback limit for OBJ_Key when GetPropertyMaxLength gives no value.
        /// </summary>
        private const int KeyMaxLength = 100;

        /// <summary>
        /// Stages run in a fixed order: inspections, then nodes, then sections, with a message
        /// after each stage. The node message is sent only when the node step runs.
        /// </summary>
        public static void Run(RegenerateAutonamingContext renamingContext)
        {
            AutoNamingService autonamingService = new AutoNamingService();

            RunForInspections_Node(renamingContext.DbContext);
            RunForInspections_Section(renamingContext.DbContext);

            // An empty node format skips both the node step and its message.
            if (ProjectInstance.GetNodeFormat(renamingContext.AutonamingFormat) != string.Empty)
            {
                RegenerateAutonamingKeys_Node(autonamingService, renamingContext);
                Messaging.SpreadMessage(null, Messages.NODE_AUTONAMING_COMPLETED);
            }

            // A null section regenerates every section; the out key is discarded.
            RegenerateAutonamingKeys_Section(autonamingService, renamingContext, null, out _);
            Messaging.SpreadMessage(null, Messages.SECTION_AUTONAMING_COMPLETED);

            Messaging.SpreadMessage(null, Messages.AUTONAMING_DONE);
        }

        /// <summary>
        /// Renames section inspections in pages of BatchSize, each page in its own transaction.
        /// Skip-based paging counts rows by position in INS_PK order, so it assumes the set of
        /// matching rows stays the same between pages.
        /// </summary>
        private static void RunForInspections_Section(WCUSEREntities context)
        {
            // Returns at once when section inspection renaming is not enabled, so the connection
            // is never touched.
            if (!AutoNamingService.CanRenameSectionInspections())
            {
                return;
            }

            // Any state other than Closed counts as open. Only a connection opened here is closed
            // again at the end.
            bool connectionWasOpen = context.Connection.State != System.Data.ConnectionState.Closed;
            if (!connectionWasOpen)
            {
                context.Connection.Open();
            }

            int skippedRecords = 0;
            while (true)
            {
                // Only undeleted inspections of undeleted sections are read. Example: 12,000 rows
                // are read as positions 0–4,999, 5,000–9,999 and 10,000–11,999; the fourth query
                // counts zero and ends the loop.
                var inspCollection = (from t in context.SECINSP
                                      where (t.INS_Deleted == null && t.SECTION.OBJ_Deleted == null)
                                      orderby t.INS_PK ascending
                                      select (t)).Skip(skippedRecords).Take(BatchSize);

                // Count runs the query as its own database call, and the loop ends on the first
                // empty page.
                if (inspCollection.Count() == 0)
                {
                    break;
                }

                using (DbTransaction transaction = context.Connection.BeginTransaction())
                {
                    int counter = 0;
                    // One timestamp is shared by every inspection changed in this page.
                    DateTime timeStamp = DateTime.Now;

                    // Each result carries the inspection, the name of the field to set and its new
                    // value. The field is reached through the property adapter that
                    // PropertyCallAdapterProvider returns for that name.
                    var results = AutoNamingService.PerformInspectionAutoNaming(inspCollection, null);

                    foreach (var result in results)
                    {
                        counter++;

                        var objAdapter = PropertyCallAdapterProvider<SECINSP>.GetInstance(result.FieldName);
                        // Convert.ToString turns the current value, whatever its type, into a
                        // string so it can be compared with NewNameValue.
                        var oldKeyvalue = Convert.ToString(objAdapter.InvokeGet(result.SectionInspection));

                        // Only changed values are written and time-stamped, so unchanged
                        // inspections keep their INS_TimeStamp.
                        if (oldKeyvalue != result.NewNameValue)
                        {
                            objAdapter.InvokeSet(result.SectionInspection, result.NewNameValue);
                            result.SectionInspection.INS_TimeStamp = timeStamp;
                        }
                    }

                    // The page is saved and committed inside the transaction on the shared
                    // connection. If anything throws before Commit, disposing the transaction
                    // rolls the page back.
                    context.SaveChanges(true);
                    transaction.Commit();
                }

                skippedRecords += BatchSize;
            }

            if (!connectionWasOpen)
            {
                context.Connection.Close();
            }
        }

        /// <summary>
        /// Applies the same paging and write logic as RunForInspections_Section to NODINSP rows of
        /// undeleted nodes, gated by CanRenameNodeInspections.
        /// </summary>
        private static void RunForInspections_Node(WCUSEREntities context)
        {
            if (!AutoNamingService.CanRenameNodeInspections())
            {
                return;
            }

            bool connectionWasOpen = context.Connection.State != System.Data.ConnectionState.Closed;
            if (!connectionWasOpen)
            {
                context.Connection.Open();
            }

            int skippedRecords = 0;
            while (true)
            {
                var inspCollection = (from t in context.NODINSP
                                      where (t.INS_Deleted == null && t.NODE.OBJ_Deleted == null)
                                      orderby t.INS_PK ascending
                                      select (t)).Skip(skippedRecords).Take(BatchSize);

                if (inspCollection.Count() == 0)
                {
                    break;
                }

                using (DbTransaction transaction = context.Connection.BeginTransaction())
                {
                    int counter = 0;
                    DateTime timeStamp = DateTime.Now;

                    var results = AutoNamingService.PerformInspectionAutoNaming(inspCollection, null);

                    foreach (var result in results)
                    {
                        counter++;

                        var objAdapter = PropertyCallAdapterProvider<NODINSP>.GetInstance(result.FieldName);
                        var oldKeyvalue = Convert.ToString(objAdapter.InvokeGet(result.NodeInspection));

                        if (oldKeyvalue != result.NewNameValue)
                        {
                            objAdapter.InvokeSet(result.NodeInspection, result.NewNameValue);
                            result.NodeInspection.INS_TimeStamp = timeStamp;
                        }
                    }

                    context.SaveChanges(true);
                    transaction.Commit();
                }

                skippedRecords += BatchSize;
            }

            if (!connectionWasOpen)
            {
                context.Connection.Close();
            }
        }

        /// <summary>
        /// Regenerates section keys only when the format is FormatContNumber; otherwise it returns
        /// false with newKey null. All sections are still processed, not just the one passed. It
        /// returns true when a non-blank key was produced for section, even one equal to its old
        /// key, because newKey is taken before unchanged results are filtered out.
        /// </summary>
        public static bool RunForContNumber(RegenerateAutonamingContext renamingContext, AutoNamingService autonamingService, SECTION section, out string newKey)
        {
            newKey = null;

            if (renamingContext.AutonamingFormat == AutoNameFormat.FormatContNumber)
            {
                RegenerateAutonamingKeys_Section(autonamingService, renamingContext, section, out newKey);

                Messaging.SpreadMessage(null, Messages.SECTION_AUTONAMING_COMPLETED);
                Messaging.SpreadMessage(null, Messages.AUTONAMING_DONE);

                return !string.IsNullOrEmpty(newKey);
            }

            return false;
        }

        /// <summary>
        /// Computes new keys and asset numbers for all undeleted nodes in memory and keeps those
        /// that differ from the stored values. It then writes them back batch by batch.
        /// </summary>
        private static void RegenerateAutonamingKeys_Node(AutoNamingService autonamingService, RegenerateAutonamingContext regenerateContext)
        {
            WCUSEREntities context = regenerateContext.DbContext;
            // ToArray loads the naming inputs of every undeleted node in one query.
            var nodesCollection = (from t in context.NODE
                                   where (t.OBJ_Deleted == null)
                                   select new NodeAutoNamingParameters
                                   {
                                       NodePk = t.OBJ_PK,
                                       NodeKey = t.OBJ_Key,
                                       NodeObjGroup = t.OBJ_Group,
                                       NodeObjGroupNo = t.OBJ_GroupNo,
                                       NodeAssetNumber = t.OBJ_AssetNumber
                                   }).ToArray();

            // This sequence is deferred, so GetName runs only when it is enumerated. Results with
            // a blank NewKey are dropped and never written.
            var nodeAutonamingResults = (from t in nodesCollection
                                         select new { Parameters = t, Result = autonamingService.GetName(t) }).
                                         Where(t => !String.IsNullOrWhiteSpace(t.Result.NewKey));

            // The replacement projection has the same anonymous shape (Parameters, Result), so it
            // can be assigned back. Truncation records are added when the sequence is enumerated,
            // so enumerating it twice would record each cut twice.
            if (regenerateContext.ShouldTruncateLongPaths)
            {
                // GetPropertyMaxLength supplies the mapped column length; without one, 50 and 100
                // are used.
                var maxLenAsset = context.GetPropertyMaxLength(typeof(NODE), "OBJ_AssetNumber") ?? AssetMaxLength;
                var maxLenKey = context.GetPropertyMaxLength(typeof(NODE), "OBJ_Key") ?? KeyMaxLength;
                nodeAutonamingResults = nodeAutonamingResults.Select(r => new { r.Parameters, Result = GetTruncatedResult(r.Result, regenerateContext, SewerItemType.Node, maxLenKey, maxLenAsset) });
            }

            // Only nodes whose key or asset number would change are kept, keyed by OBJ_PK. This
            // single ToDictionary is where naming and truncation actually run.
            var nodeAutonamingResultsDict = nodeAutonamingResults.Where(t => t.Parameters.NodeKey != t.Result.NewKey || t.Parameters.NodeAssetNumber != t.Result.NewAssetNumber).ToDictionary(t => t.Parameters.NodePk, t => t.Result);

            // With nothing to write, the connection is never opened.
            if (nodeAutonamingResultsDict.Count == 0)
            {
                return;
            }

            var connectionWasOpen = context.Connection.State != System.Data.ConnectionState.Closed;
            if (!connectionWasOpen)
            {
                context.Connection.Open();
            }

            int skippedRecords = 0;
            while (true)
            {
                IQueryable<NODE> nodesToUpdate = null;

                // With fewer changes than BatchSize, one query fetches just those PKs. It returns
                // fewer than BatchSize rows, so the loop ends after one pass. Otherwise the whole
                // NODE table is paged by OBJ_PK, and rows not in the dictionary are left alone.
                if (nodeAutonamingResultsDict.Count < BatchSize)
                {
                    var lst = nodeAutonamingResultsDict.Select(t => t.Key).ToList();
                    nodesToUpdate = from t in context.NODE where (lst.Contains(t.OBJ_PK)) select t;
                }
                else
                {
                    // Example: a 12,000-row table gives pages of 5,000, 5,000 and 2,000, and 2,000
                    // < 5,000 stops the loop. With exactly 10,000 rows, a third, empty page is
                    // read and committed before the loop stops.
                    nodesToUpdate = (from t in context.NODE
                                     orderby t.OBJ_PK ascending
                                     select (t)).Skip(skippedRecords).Take(BatchSize);
                }

                using (DbTransaction transaction = context.Connection.BeginTransaction())
                {
                    int counter = 0;
                    DateTime timeStamp = DateTime.Now;

                    nodesToUpdate.ForEach(t =>
                    {
                        counter++;
                        ObjectAutoNamingResult nodeAutoNameInfo;
                        // Rows are compared again against their current values, so a row already
                        // holding the new values is not time-stamped.
                        if (nodeAutonamingResultsDict.TryGetValue(t.OBJ_PK, out nodeAutoNameInfo))
                        {
                            if (t.OBJ_Key != nodeAutoNameInfo.NewKey || t.OBJ_AssetNumber != nodeAutoNameInfo.NewAssetNumber)
                            {
                                t.OBJ_AssetNumber = nodeAutoNameInfo.NewAssetNumber;
                                t.OBJ_Key = nodeAutoNameInfo.NewKey;
                                t.OBJ_TimeStamp = timeStamp;
                            }
                        }
                    });

                    context.SaveChanges(true);
                    transaction.Commit();

                    // counter counts rows read, not rows changed, so a full page always leads to
                    // another page.
                    if (counter < BatchSize)
                    {
                        break;
                    }
                }

                skippedRecords += BatchSize;
            }

            if (!connectionWasOpen)
            {
                context.Connection.Close();
            }
        }

        /// <summary>
        /// Builds naming parameters for each section. Node keys and asset numbers come from every
        /// NODE row as stored now, deleted or not. Parent keys come from newSectionKeys, which
        /// holds keys produced in earlier passes, so a section whose parent was not named earlier
        /// gets no LateralParentSectionKey.
        /// </summary>
        private static List<SectionAutoNamingParameters> GetSectionAutonamingParameters(WCUSEREntities context, Dictionary<Guid, SectionDTO> sectionsNamingValues, Dictionary<Guid, string> newSectionKeys)
        {

            // Loads the key and asset number of every node into a dictionary by PK for the lookups
            // below.
            var nodesNamingValues = (from t in context.NODE
                                     select new
                                     {
                                         OBJ_PK = t.OBJ_PK,
                                         OBJ_Key = t.OBJ_Key,
                                         OBJ_AssetNumber = t.OBJ_AssetNumber
                                     }).ToDictionary(t => t.OBJ_PK, t => t);

            var sectionAutonamingParameters = new List<SectionAutoNamingParameters>();

            sectionsNamingValues.ForEach(t =>
            {
                var values = new SectionAutoNamingParameters();
                values.SectionPk = t.Key;
                // Only OBJ_Type "LAT" counts as a lateral.
                values.IsLateral = t.Value.OBJ_Type == "LAT";
                values.SectionKey = t.Value.OBJ_Key;
                values.SectionPlrSuffix = t.Value.OBJ_PLRSuffix;
                values.SectionAssetNumber = t.Value.OBJ_AssetNumber;
                values.SectionObjGroup = t.Value.OBJ_Group;
                values.SectionObjGroupNo = t.Value.OBJ_GroupNo;
                // DateTime.MinValue here means the section has no inspections; see
                // GetSectionsNamingValues.
                values.OldestInspectionDate = t.Value.INS_StartDate;
                

                if (t.Value.OBJ_Section_REF.HasValue)
                {
                    string parentKey;
                    if (newSectionKeys.TryGetValue(t.Value.OBJ_Section_REF.Value, out parentKey))
                    {
                        values.LateralParentSectionKey = parentKey;
                    }
                }

                // A missing reference, or one to an unknown node, leaves that node's key and asset
                // number unset.
                if (t.Value.OBJ_FromNode_REF.HasValue)
                {
                    if (nodesNamingValues.TryGetValue(t.Value.OBJ_FromNode_REF.Value, out var fromNode))
                    {
                        values.FromNodeKey = fromNode.OBJ_Key;
                        values.FromNodeAssetNumber = fromNode.OBJ_AssetNumber;
                    }
                }

                if (t.Value.OBJ_ToNode_REF.HasValue)
                {
                    if (nodesNamingValues.TryGetValue(t.Value.OBJ_ToNode_REF.Value, out var toNode))
                    {
                        values.ToNodeKey = toNode.OBJ_Key;
                        values.ToNodeAssetNumber = toNode.OBJ_AssetNumber;
                    }
                }

                // Start/end node parameters are added only when the project calls for them for
                // this kind of item. They are built from the from/to node keys just set, so those
                // must be filled first.
                if (TORLATIX.Core.Autonaming.InspectionDirectionAutonamingExtensions.HasStartEndNodeReference(ProjectInstance, values.IsLateral))
                {
                    values.AddStartEndNodeParametrs(context, values.FromNodeKey, values.ToNodeKey);
                }

                sectionAutonamingParameters.Add(values);
            });

            return sectionAutonamingParameters;
        }

        /// <summary>
        /// Builds the reduced parameter set for FormatContNumber: key, asset number, lateral flag
        /// and a running SequentialNumber. Sections whose parent already has a new key also get a
        /// LateralSequentialNumberPerParent that counts 1, 2, … per parent.
        /// </summary>
        private static List<SectionAutoNamingParameters> GetSectionAutonamingParametersContNumber(Dictionary<Guid, SectionDTO> sectionsNamingValues, Dictionary<Guid, int> lateralSequentialNumberPerParent, Dictionary<Guid, string> newSectionKeys)
        {
            // seqNumber restarts at 0 on each call, that is, on each pass, and follows the order
            // in which sectionsNamingValues is enumerated.
            int seqNumber = 0;
            var sectionAutonamingParameters = new List<SectionAutoNamingParameters>();

            sectionsNamingValues.ForEach(t =>
            {
                var values = new SectionAutoNamingParameters
                {
                    SectionPk = t.Key,
                    IsLateral = t.Value.OBJ_Type == "LAT",
                    SectionKey = t.Value.OBJ_Key,
                    SectionAssetNumber = t.Value.OBJ_AssetNumber,
                    SequentialNumber = ++seqNumber
                };

                if (t.Value.OBJ_Section_REF.HasValue)
                {
                    string parentKey;
                    if (newSectionKeys.TryGetValue(t.Value.OBJ_Section_REF.Value, out parentKey))
                    {
                        values.LateralParentSectionKey = parentKey;

                        int seqNumPerParent;
                        // The caller seeds this dictionary with the current pass's own PKs, while
                        // parents belong to earlier passes, so a parent is normally missing and is
                        // added with 0 here. Example: laterals L1 and L2 under parent P get 1 and
                        // 2; a lateral under Q then gets 1.
                        if (!lateralSequentialNumberPerParent.TryGetValue(t.Value.OBJ_Section_REF.Value, out seqNumPerParent))
                        {
                            lateralSequentialNumberPerParent.Add(t.Value.OBJ_Section_REF.Value, 0);
                        }

                        values.LateralSequentialNumberPerParent = ++lateralSequentialNumberPerParent[t.Value.OBJ_Section_REF.Value];
                    }
                }

                sectionAutonamingParameters.Add(values);
            });

            return sectionAutonamingParameters;
        }

        /// <summary>
        /// Loads full naming inputs for the sections matching predicate, keyed by OBJ_PK. Because
        /// predicate is a Func, Where binds to the in-memory Enumerable overload: SECTION rows are
        /// read first, then filtered, sorted by OBJ_SortOrder and projected in process.
        /// </summary>
        private static Dictionary<Guid, SectionDTO> GetSectionsNamingValues(WCUSEREntities context,Func<SECTION, bool> predicate)
        {
            // INS_StartDate is the earliest start date among the section's SECINSP rows, read by a
            // separate query per section. Min gives null when there are none, which becomes
            // DateTime.MinValue.
            return (from t in context.SECTION.Where(predicate)
                    orderby t.OBJ_SortOrder ascending
                    select new SectionDTO
                    {
                        OBJ_PK = t.OBJ_PK,
                        OBJ_Type = t.OBJ_Type,
                        OBJ_Key = t.OBJ_Key,
                        OBJ_PLRSuffix = t.OBJ_PLRSuffix,
                        OBJ_AssetNumber = t.OBJ_AssetNumber,
                        OBJ_Group = t.OBJ_Group,
                        OBJ_GroupNo = t.OBJ_GroupNo,
                        OBJ_FromNode_REF = t.OBJ_FromNode_REF,
                        OBJ_ToNode_REF = t.OBJ_ToNode_REF,
                        OBJ_Section_REF = t.OBJ_Section_REF,
                        INS_StartDate = (from s in context.SECINSP where (t.OBJ_PK == s.INS_Section_FK) select s.INS_StartDate).Min() ?? DateTime.MinValue
                    }).ToDictionary(t => t.OBJ_PK, t => t);
        }

        /// <summary>
        /// ContNumber variant: reads only the five columns its naming needs and builds each
        /// SectionDTO through an activator for the five-parameter constructor. The other DTO
        /// properties stay at their defaults.
        /// </summary>
        private static Dictionary<Guid, SectionDTO> GetSectionsNamingValuesContNumber(WCUSEREntities context, Func<SECTION, bool> predicate)
        {
            var columnsSubSet = (from t in context.SECTION.Where(predicate)
                                 orderby t.OBJ_SortOrder ascending
                                 select new
                                 {
                                     t.OBJ_PK,
                                     t.OBJ_Type,
                                     t.OBJ_Key,
                                     t.OBJ_AssetNumber,
                                     t.OBJ_Section_REF,
                                 });

            // The type list must match the constructor's parameter order (Guid, string, string,
            // string, Guid?), and the arguments below are passed in that same order.
            var objectCreator = ObjectActivator.GetActivator<SectionDTO>(
                typeof(Guid),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(Guid?));

            return columnsSubSet.ToDictionary(t => t.OBJ_PK, t => objectCreator(t.OBJ_PK, t.OBJ_Type, t.OBJ_Key, t.OBJ_AssetNumber, t.OBJ_Section_REF));
        }

        /// <summary>
        /// Names one generation of sections per pass and writes changes back. Pass 1 covers
        /// undeleted sections with no OBJ_Section_REF; each later pass covers undeleted sections
        /// referencing a section of the previous pass. The loop ends only through the return, when
        /// a pass yields no non-blank key. When section is given, newKey receives its key from
        /// whichever pass named it.
        /// </summary>
        private static void RegenerateAutonamingKeys_Section(AutoNamingService autonamingService, RegenerateAutonamingContext regenerateContext, SECTION section, out string newKey)
        {
            WCUSEREntities context = regenerateContext.DbContext;
            AutoNameFormat autonamingFormat = regenerateContext.AutonamingFormat;
            newKey = null;

            int iterationPass = 0;
            // One timestamp is used for every section changed in all passes.
            DateTime timeStamp = DateTime.Now;
            bool isContNumberFormat = (autonamingFormat == AutoNameFormat.FormatContNumber);

            Func<SECTION, bool> predicate = (SECTION sec) => !sec.OBJ_Section_REF.HasValue && !sec.OBJ_Deleted.HasValue;

            // Collects every key produced so far, changed or not, by PK, and later passes read
            // parent keys from it. A PK named in two passes would make Add throw.
            Dictionary<Guid, string> newSectionKeys = new Dictionary<Guid, string>();

            while (true)
            {
                iterationPass++;
                var sectionsNamingValues = isContNumberFormat ? GetSectionsNamingValuesContNumber(context, predicate) : GetSectionsNamingValues(context, predicate);

                // Adds section when the query did not return it. In pass 1 this happens when it
                // has no parent. In a later pass it happens when it is a lateral whose parent
                // already has a key and which has none yet. Such a DTO carries only the entity's
                // five constructor values.
                if ((iterationPass == 1 && section != null && !section.OBJ_Section_REF.HasValue && !sectionsNamingValues.ContainsKey(section.OBJ_PK))
                    ||
                    (iterationPass > 1 && section != null && section.OBJ_Section_REF.HasValue && !sectionsNamingValues.ContainsKey(section.OBJ_PK)
                    && newSectionKeys.ContainsKey(section.OBJ_Section_REF.Value) && !newSectionKeys.ContainsKey(section.OBJ_PK)))
                {
                    sectionsNamingValues.Add(section.OBJ_PK, new SectionDTO(section.OBJ_PK, section.OBJ_Type, section.OBJ_Key, section.OBJ_AssetNumber, section.OBJ_Section_REF));
                }

                // This dictionary is passed only to the ContNumber builder, which counts laterals
                // per parent in it.
                Dictionary<Guid, int> lateralSequentialNumberPerParent = sectionsNamingValues.Keys.Distinct().ToDictionary(t => t, t => 0);

                var sectionAutonamingParameters = (isContNumberFormat ? GetSectionAutonamingParametersContNumber(sectionsNamingValues, lateralSequentialNumberPerParent, newSectionKeys)
                    : GetSectionAutonamingParameters(context, sectionsNamingValues, newSectionKeys));

                // This sequence is deferred as in the node step. Blank keys are dropped, so a
                // blank key for section is never reported.
                var sections = (from t in sectionAutonamingParameters
                                select new { Parameters = t, Result = autonamingService.GetName(t) }).
                                Where(t => !String.IsNullOrWhiteSpace(t.Result.NewKey));


                if (regenerateContext.ShouldTruncateLongPaths)
                {
                    var maxLenAsset = context.GetPropertyMaxLength(typeof(SECTION), "OBJ_AssetNumber") ?? AssetMaxLength;
                    var maxLenKey = context.GetPropertyMaxLength(typeof(SECTION), "OBJ_Key") ?? KeyMaxLength;
                    sections = sections.Select(r => new { r.Parameters, Result = GetTruncatedResult(r.Result, regenerateContext, r.Parameters.IsLateral? SewerItemType.Lateral: SewerItemType.Section, maxLenKey, maxLenAsset) });
                }

                // Enumerating once here runs GetName and truncation for the whole pass.
                var sectionAutonamingResultsDict = sections.ToDictionary(t => t.Parameters.SectionPk, t => new { t.Parameters, t.Result });

                // A pass with no named sections ends the whole method; this includes pass 1 when
                // there are no top-level sections.
                if (sectionAutonamingResultsDict.Count == 0)
                {
                    return;
                }

                if ((section != null) && (sectionAutonamingResultsDict.TryGetValue(section.OBJ_PK, out var resultForSection)))
                {
                    newKey = resultForSection.Result.NewKey;
                }

                // All keys of the pass are stored before unchanged ones are filtered out, so
                // children still see parent keys that did not change.
                sectionAutonamingResultsDict.ForEach(t => { newSectionKeys.Add(t.Key, t.Value.Result.NewKey); });

                // Only sections whose key or asset number changes are written.
                sectionAutonamingResultsDict = sectionAutonamingResultsDict.Where(t => t.Value.Parameters.SectionKey != t.Value.Result.NewKey || t.Value.Parameters.SectionAssetNumber != t.Value.Result.NewAssetNumber).ToDictionary(t => t.Key, t => t.Value);

                if (sectionAutonamingResultsDict.Count > 0)
                {
                    var connectionWasOpen = context.Connection.State != System.Data.ConnectionState.Closed;
                    if (!connectionWasOpen)
                    {
                        context.Connection.Open();
                    }

                    int skippedRecords = 0;
                    while (true)
                    {
                        IQueryable<SECTION> sectionsToUpdate = null;

                        // Batching follows the node step: below BatchSize changes, a single
                        // PK-list query is used. Otherwise the whole SECTION table is paged by
                        // OBJ_PK until a page has fewer than BatchSize rows.
                        if (sectionAutonamingResultsDict.Count < BatchSize)
                        {
                            var lst = sectionAutonamingResultsDict.Select(t => t.Key).ToList();
                            sectionsToUpdate = from t in context.SECTION where (lst.Contains(t.OBJ_PK)) select t;
                        }
                        else
                        {
                            sectionsToUpdate = (from t in context.SECTION
                                                orderby t.OBJ_PK ascending
                                                select (t)).Skip(skippedRecords).Take(BatchSize);
                        }

                        using (DbTransaction transaction = context.Connection.BeginTransaction())
                        {
                            int counter = 0;

                            sectionsToUpdate.ForEach(t =>
                            {
                                counter++;
                                // Unlike the node step, rows found in the dictionary are written
                                // without comparing against their current values.
                                if (sectionAutonamingResultsDict.TryGetValue(t.OBJ_PK, out var sectionAutoNameInfo))
                                {
                                    t.OBJ_AssetNumber = sectionAutoNameInfo.Result.NewAssetNumber;
                                    t.OBJ_Key = sectionAutoNameInfo.Result.NewKey;
                                    t.OBJ_TimeStamp = timeStamp;
                                }
                            });

                            context.SaveChanges(true);
                            transaction.Commit();

                            if (counter < BatchSize)
                            {
                                break;
                            }
                        }

                        skippedRecords += BatchSize;
                    }

                    if (!connectionWasOpen)
                    {
                        context.Connection.Close();
                    }
                }

                // The next pass selects undeleted sections referencing any section of this pass,
                // including sections whose keys were blank or unchanged. Example: pass 1 loads
                // top-level A and B, pass 2 their laterals, and pass 3 the laterals of those.
                List<Guid> listParentKeys = sectionsNamingValues.Keys.Distinct().ToList();
                predicate = (SECTION sec) => sec.OBJ_Section_REF != null ? (!sec.OBJ_Deleted.HasValue && listParentKeys.Contains(sec.OBJ_Section_REF.Value)) : false;
            }
        }

        /// <summary>
        /// Cuts value to maxLength characters and records the original and cut value with item type
        /// and field name. A null value or null maxLength leaves value unchanged, since the lifted
        /// comparison is then false. Example: a 120-character key with limit 100 returns its first
        /// 100 characters and adds one record.
        /// </summary>
        private static string TruncateValue(string value, int? maxLength, List<TruncatedKeyData> truncatedCollection, SewerItemType itemType, string propertyName)
        {
            if ((value != null) && (value.Length > maxLength))
            {
                var trimmed = value.Substring(0, (int)maxLength);
                truncatedCollection.Add(new TruncatedKeyData { ItemType = itemType.ToString(), Field = propertyName, Value = value, TrimmedValue = trimmed });
                return trimmed;
            }
            return value;
        }

        /// <summary>
        /// Returns result untouched unless the key or asset number exceeds its limit. In that case
        /// both go through TruncateValue, which cuts only the one that is too long, and a new
        /// result is built. Null values or limits never trigger a cut.
        /// </summary>
        private static ObjectAutoNamingResult GetTruncatedResult(ObjectAutoNamingResult result, RegenerateAutonamingContext regenerateContext, SewerItemType itemType, int? maxKeyLength, int? maxAssetLength)
        {
            if (maxKeyLength < result.NewKey?.Length || maxAssetLength < result.NewAssetNumber?.Length)
            {
                string newKey = TruncateValue(result.NewKey, maxKeyLength, regenerateContext.TruncatedKeysData, itemType, "OBJ_Key");
                string newAsset = TruncateValue(result.NewAssetNumber, maxAssetLength, regenerateContext.TruncatedKeysData, itemType, "OBJ_AssetNumber");
                return new ObjectAutoNamingResult(newKey, newAsset);
            }
            return result;
        }

        /// <summary>
        /// Carries a section's naming inputs from the loading queries to the parameter builders.
        /// </summary>
        private class SectionDTO
        {
            /// <summary>
            /// Used by the object initializer in GetSectionsNamingValues.
            /// </summary>
            public SectionDTO() { }

            /// <summary>
            /// Used by the ContNumber activator and for a section added by hand in
            /// RegenerateAutonamingKeys_Section. Properties not set here stay null, and
            /// INS_StartDate keeps its default.
            /// </summary>
            public SectionDTO(Guid objPk, string objType, string objKey, string objAssetNumber, Guid? objSectionRef)
            {
                OBJ_PK = objPk;
                OBJ_Type = objType;
                OBJ_Key = objKey;
                OBJ_AssetNumber = objAssetNumber;
                OBJ_Section_REF = objSectionRef;
            }
            public Guid OBJ_PK { get; set; }

            public string OBJ_Type { get; set; }

            public string OBJ_Key { get; set; }

            public string OBJ_PLRSuffix { get; set; }

            public string OBJ_AssetNumber { get; set; }

            public string OBJ_Group { get; set; }

            public string OBJ_GroupNo { get; set; }

            public Guid? OBJ_FromNode_REF { get; set; }

            public Guid? OBJ_ToNode_REF { get; set; }
            public Guid? OBJ_Section_REF { get; set; }
            /// <summary>
            /// Set only in GetSectionsNamingValues; DateTime.MinValue when the section has no
            /// inspections.
            /// </summary>
            public DateTime INS_StartDate { get; set; }
        }
    }
}
