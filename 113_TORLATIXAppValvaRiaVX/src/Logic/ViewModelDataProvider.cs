/*
 * Reads and writes the project's sewer data for the view models. Every query runs inside a
 * callback handed to WCProject.CurrentProject.UserDatabase or MetaDatabase, and many results are
 * wrapped in row models that get this provider back as a constructor argument. Section, lateral
 * and node lists are paged by _pageSize and narrowed by whichever VxFilter filter
 * GetActiveFilterOrNull reports as active for the item type. GetSections/GetNodes, the page counts
 * and the page-number searches therefore agree only while the page size and active filter stay the
 * same between calls. Saving takes an EditModelChanges set, writes user-database objects before
 * meta-database objects and returns the summed row counts.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.History;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI.Lists;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using XMessage = TORLATIX.ValvaRia.ObjectContextChangeHandlingExtensions.ChangeMessage;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Keeps only a page size and an id-keyed object cache between calls; all other data is read
    /// again from the databases each time a method runs.
    /// </summary>
    public class ViewModelDataProvider
    {
        private Task _activeTask;
        private bool _taskRunning = false;
        private bool _disposed = false;
        private const int _packageSize = 250;
        /// <summary>
        /// Rows per page for every paged query, page count and page-number search, 500 unless set.
        /// A page number computed under one size points at different rows once SetPageSize changes
        /// it.
        /// </summary>
        private int _pageSize = 500;
        /// <summary>
        /// Filled only through SetCachedEntity and read through TryGetCachedValue; nothing in this
        /// class removes entries.
        /// </summary>
        private readonly Dictionary<Guid, object> _cachedData = new Dictionary<Guid, object>();
        private readonly object _lockObject = new object();

        public string LoadingText { get; } = "...";

        public ViewModelDataProvider()
        {
        }

        public ViewModelDataProvider(int pageSize)
        {
            _pageSize = pageSize;
        }

        /// <summary>
        /// Affects only later calls; lists and page numbers already handed out keep the old size.
        /// </summary>
        internal void SetPageSize(int pageSize)
        {
            _pageSize = pageSize;
        }

        /// <summary>
        /// Returns false and leaves obj null when nothing was stored under the id.
        /// </summary>
        internal bool TryGetCachedValue(Guid id, out Object obj)
        {
            return _cachedData.TryGetValue(id, out obj);
        }

        /// <summary>
        /// A second call with the same id replaces the earlier object.
        /// </summary>
        internal void SetCachedEntity(Guid id, Object obj)
        {
            _cachedData[id] = obj;
        }

        #region Save

        /// <summary>
        /// The user database is saved first, because C# evaluates the left operand first. If that
        /// throws, the meta database is not saved at all. With 3 user rows and 2 meta rows saved,
        /// the result is 5.
        /// </summary>
        public virtual int SaveChanges(EditModelChanges changes)
        {
            return SaveUserDatabase(changes) + SaveMetaDatabase(changes);
        }

        /// <summary>
        /// Attaches every changed meta object to one context in its recorded state and saves them
        /// together. It then broadcasts a message for each modified or added object; deleted
        /// objects raise no message here.
        /// </summary>
        private int SaveMetaDatabase(EditModelChanges changes)
        {
            var entriesSaved = 0;
            WCProject.CurrentProject.MetaDatabase.ExecuteAction(context =>
            {
                foreach (var entityState in changes.MetaDBObjects.Keys)
                {
                    // The list is rebuilt for each state, so an id listed twice under one state is
                    // attached once, but the same id under two different states is attached twice.
                    var processedEntityIds = new List<Guid>();
                    foreach (var entityObject in changes.MetaDBObjects[entityState])
                    {
                        Guid id = entityObject.GetId();
                        if (!processedEntityIds.Contains(id))
                        {
                            // Added objects take the entity set name from their type name, the
                            // others from their EntityKey. AttachTo leaves the object Unchanged,
                            // so the next line must set the real state, or SaveChanges would write
                            // nothing for it.
                            context.AttachTo(entityState == EntityState.Added ? entityObject.GetType().Name : entityObject.EntityKey.EntitySetName, entityObject);
                            context.ObjectStateManager.ChangeObjectState(entityObject, entityState);
                            processedEntityIds.Add(id);
                        }
                    }
                }

                // A single save covers every state, so the messages below are sent only after the
                // whole batch has been written.
                entriesSaved = context.SaveChanges(false);

                foreach (var entity in changes.MetaDBObjects[EntityState.Modified])
                {
                    // Subscribers get the entity object itself as the message payload.
                    Messaging.SpreadMessage(this, Messages.EntryChanged, entity);
                }

                foreach (var entity in changes.MetaDBObjects[EntityState.Added])
                {
                    Messaging.SpreadMessage(this, Messages.NewEntryCreated, entity);
                }
            });

            return entriesSaved;
        }

        private int SaveUserDatabase(EditModelChanges changes)
        {
            // Deletions are pulled out and saved before all other states, each in its own database
            // call.
            var deletions = changes.UserDBObjects[EntityState.Deleted];
            // Every remaining state, such as Added and Modified, goes into one dictionary for a
            // single batched save.
            var modifications = changes.UserDBObjects.Where(o => o.Key != EntityState.Deleted).ToDictionary(o => o.Key, o => o.Value);
            var entriesSaved = SaveUserDatabaseDeletions(deletions) + SaveUserDatabaseModifications(modifications);
            return entriesSaved;
        }

        /// <summary>
        /// Runs one ExecuteAction and one SaveAndSendMessages per entity, so each deletion is
        /// attached, marked and saved on its own.
        /// </summary>
        private int SaveUserDatabaseDeletions(List<EntityObject> deletions)
        {
            var entriesRemoved = 0;
            foreach (var entity in deletions)
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    // The entity must be attached to this context before it can be marked deleted
                    // in it.
                    context.Attach(entity);
                    context.MarkDeleted(entity);
                    // The counts from each deletion's save are added together. For three
                    // deletions saving 1 row each, the result is 3.
                    entriesRemoved += context.SaveAndSendMessages();
                });
            }

            return entriesRemoved;
        }

        /// <summary>
        /// Saves all non-deleted user objects in one context with one SaveAndSendMessages call.
        /// Unlike the meta save there is no duplicate-id check here.
        /// </summary>
        private int SaveUserDatabaseModifications(Dictionary<EntityState, List<EntityObject>> changes)
        {
            var entriesSaved = 0;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                foreach (var entityState in changes.Keys)
                {
                    foreach (var entityObject in changes[entityState])
                    {
                        // Uses the same attach-then-set-state pattern as the meta save: added
                        // objects are attached under their type name, the others under their
                        // EntityKey's set name.
                        context.AttachTo(entityState == EntityState.Added ? entityObject.GetType().Name : entityObject.EntityKey.EntitySetName, entityObject);
                        context.ObjectStateManager.ChangeObjectState(entityObject, entityState);
                        // An entity that carries metadata may bring a new metadata object with it.
                        // That object must be inserted in the same save as its owner.
                        if (entityObject is IMetadataAccess metadataAccess)
                        {
                            var metadata = metadataAccess.GetMetadataEntityWrapper();
                            // The wrapper's entity is forced to Added only when the wrapper says
                            // it is new and the context does not already track it as Added. This
                            // avoids setting the state twice.
                            if (metadata?.IsNew == true && ((EntityObject)metadata.MetadataEntity).EntityState != EntityState.Added)
                            {
                                context.ObjectStateManager.ChangeObjectState(metadata.MetadataEntity, EntityState.Added);
                            }
                        }
                    }
                }

                // The returned count covers every state saved in this batch, including the
                // metadata entities forced to Added above.
                entriesSaved = context.SaveAndSendMessages();
            });

            return entriesSaved;
        }

        #endregion

        #region Scoring

        /// <summary>
        /// Returns the section scoring rows of one inspection in stored sort order, leaving out
        /// rows with STA_Deleted set.
        /// </summary>
        internal List<ScoringRowModel> GetSectionInspectionRating(Guid inspectionId)
        {
            List<ScoringRowModel> ratings = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // The first ToList runs the query in the database, and the row models are built in
                // memory afterwards.
                ratings = context
                    .SECSTAT
                    .Where(x => x.STA_Inspection_FK == inspectionId && x.STA_Deleted == null)
                    .OrderBy(x => x.STA_SortOrder)
                    .ToList()
                    .Select(x => new ScoringRowModel(x))
                    .ToList();
            });
            return ratings;
        }

        /// <summary>
        /// Node counterpart of GetSectionInspectionRating, reading NODSTAT instead of SECSTAT.
        /// </summary>
        internal List<ScoringRowModel> GetNodeInspectionRating(Guid inspectionId)
        {
            List<ScoringRowModel> ratings = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                ratings = context
                    .NODSTAT
                    .Where(x => x.STA_Inspection_FK == inspectionId && x.STA_Deleted == null)
                    .OrderBy(x => x.STA_SortOrder)
                    .ToList()
                    .Select(x => new ScoringRowModel(x))
                    .ToList();
            });
            return ratings;
        }

        #endregion

        #region History

        /// <summary>
        /// Returns every undeleted project history row in H_SortOrder order; it takes no key
        /// because all PROJHIST rows are read.
        /// </summary>
        internal IList<HistoryRowModel> GetProjectHistory()
        {
            IList<HistoryRowModel> history = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                history = context.PROJHIST
                    .Where(projHist => projHist.H_Deleted == null)
                    .OrderBy(projHist => projHist.H_SortOrder)
                    .ToList()
                    .Select(projHist => new HistoryRowModel(projHist))
                    .ToList();
            });
            return history;
        }
        #endregion

        #region PageNumber

        /// <summary>
        /// Finds the 1-based page that holds the section by reading page after page until the id is
        /// found or a page comes back short. With page size 500 and the section at row 1200, passes
        /// read offsets 0, 500 and 1000, the third finds it, and 3 is returned. The result matches
        /// the page argument of GetSections.
        /// </summary>
        internal int GetSectionPageNumber(Guid sectionId, bool lateral)
        {
            var filterType = lateral ? SewerItemType.Lateral : SewerItemType.Section;
            // Stays -1 when the section is not in the filtered, ordered list.
            int pageNumber = -1;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                int skipPages = 0;
                bool found = false;
                int countLastRead;

                do
                {
                    skipPages++;

                    // The active filter is looked up again on every pass, so a filter switched
                    // mid-search changes which rows the later pages contain.
                    var filter = GetActiveFilterOrNull(filterType);

                    List<SECTION> sections = ExecutePagedFilterQuerySections(context, filter, lateral, skipPages - 1);

                    countLastRead = sections.Count;
                    found = sections.Any(sec => sec.OBJ_PK == sectionId);

                } while (found == false && countLastRead == _pageSize);

                if (found)
                {
                    pageNumber = skipPages;
                }
            });
            return pageNumber;
        }

        /// <summary>
        /// skipPages is zero-based here: 0 reads the first page, and 2 with page size 500 skips
        /// 1000 rows. GetSections and GetSectionPageNumber both use this method, so they see the
        /// same filter, lateral split and OBJ_SortOrder ordering.
        /// </summary>
        private List<SECTION> ExecutePagedFilterQuerySections(WCUSEREntities context, VXFilterQueryDefinition filter, bool lateral, int skipPages)
        {
            return VxFilterProvider.VxFilter
                .PrepareQuery<SECTION>("SECTION", filter, context)
                .AppendQuery(query => query
                    .Where(GetSectionLateralPredicate(lateral))
                    .OrderBy(sec => sec.OBJ_SortOrder))
                .ExecuteQuery(true, skipPages * _pageSize, _pageSize);
        }

        /// <summary>
        /// Node version of GetSectionPageNumber: it also returns a 1-based page or -1, using the
        /// same stop rule and node ordering as GetNodes.
        /// </summary>
        internal int GetNodePageNumber(Guid nodeId)
        {
            int pageNumber = -1;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                int skipPages = 0;
                bool found = false;
                int countLastRead;

                do
                {
                    skipPages++;

                    var filter = GetActiveFilterOrNull(SewerItemType.Node);
                    var records = VxFilterProvider.VxFilter.PrepareQuery<NODE>("NODE", filter, context)
                        .AppendQuery(query => query
                            .Where(node => node.OBJ_Deleted == null)
                            .OrderBy(node => node.OBJ_SortOrder))
                        .ExecuteQuery(true, (skipPages - 1) * _pageSize, _pageSize);

                    countLastRead = records.Count;
                    found = records.Any(sec => sec.OBJ_PK == nodeId);

                } while (found == false && countLastRead == _pageSize);

                if (found)
                {
                    pageNumber = skipPages;
                }
            });
            return pageNumber;
        }

        #endregion

        #region Section

        /// <summary>
        /// Laterals are the undeleted sections whose OBJ_Type is "LAT", and sections are all other
        /// undeleted ones. Both branches exclude deleted rows, so every caller gets that check from
        /// here.
        /// </summary>
        private static Expression<Func<SECTION, bool>> GetSectionLateralPredicate(bool isLaterals)
        {
            return isLaterals
                ? (Expression<Func<SECTION, bool>>)(t => t.OBJ_Deleted == null && t.OBJ_Type == "LAT")
                : (Expression<Func<SECTION, bool>>)(t => t.OBJ_Deleted == null && t.OBJ_Type != "LAT");
        }

        /// <summary>
        /// page is 1-based; page 1 skips nothing. A page past the end comes back as an empty list.
        /// </summary>
        internal IList<SectionRowModel> GetSections(bool lateral, int page = 1)
        {
            var filterType = lateral ? SewerItemType.Lateral : SewerItemType.Section;
            var skipPages = page - 1;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(filterType);

                var sections = ExecutePagedFilterQuerySections(context, filter, lateral, skipPages);

                return sections
                    .Select(sec => new SectionRowModel(sec, this, false))
                    .ToList();
            });
        }

        /// <summary>
        /// Covers all sections or laterals that pass the active filter, with no paging and no
        /// explicit ordering.
        /// </summary>
        internal IEnumerable<string> GetSectionKeys(bool laterals)
        {
            var filterType = laterals ? SewerItemType.Lateral : SewerItemType.Section;
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(filterType);
                var query = VxFilterProvider.VxFilter
                    .PrepareQuery<SECTION>("SECTION", filter, context)
                    .AppendQuery(q => q
                        .Where(GetSectionLateralPredicate(laterals)));

                return query.ExecuteQuery(true, -1, -1)
                    .Select(sec => sec.OBJ_Key);
            });
        }

        /// <summary>
        /// Same selection as GetSectionKeys but returns primary keys, copied into a list before the
        /// context call ends.
        /// </summary>
        public IEnumerable<Guid> GetSectionIds(bool laterals)
        {
            var filterType = laterals ? SewerItemType.Lateral : SewerItemType.Section;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(filterType);
                var query = VxFilterProvider.VxFilter
                    .PrepareQuery<SECTION>("SECTION", filter, context)
                    .AppendQuery(q => q
                        .Where(GetSectionLateralPredicate(laterals)));

                var result = query.ExecuteQuery(true, -1, -1)
                    .Select(sec => sec.OBJ_PK)
                    .ToList();

                return result;
            });
        }

        /// <summary>
        /// Node counterpart of GetSections, with the same 1-based page, the OBJ_Deleted check and
        /// OBJ_SortOrder ordering used by GetNodePageNumber.
        /// </summary>
        public virtual IList<NodeRowModel> GetNodes(int page = 1)
        {
            int skip = page - 1;
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                VXFilterQueryDefinition filter = GetActiveFilterOrNull(SewerItemType.Node);
                var records = VxFilterProvider.VxFilter.PrepareQuery<NODE>("NODE", filter, context)
                    .AppendQuery(query => query
                        .Where(node => node.OBJ_Deleted == null)
                        .OrderBy(node => node.OBJ_SortOrder))
                    .ExecuteQuery(true, skip * _pageSize, _pageSize);
                return records
                    .Select(node => new NodeRowModel(node, this, false))
                    .ToList();
            });
        }

        /// <summary>
        /// Covers all undeleted nodes that pass the active node filter, without paging or ordering.
        /// </summary>
        internal IEnumerable<string> GetNodeKeys()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                VXFilterQueryDefinition filter = GetActiveFilterOrNull(SewerItemType.Node);
                var query = VxFilterProvider.VxFilter
                    .PrepareQuery<NODE>("NODE", filter, context)
                    .AppendQuery(q => q
                        .Where(node => node.OBJ_Deleted == null));
                return query.ExecuteQuery(true, -1, -1)
                    .Select(node => node.OBJ_Key);
            });
        }

        /// <summary>
        /// Same selection as GetNodeKeys, returning primary keys as a list built inside the context
        /// call.
        /// </summary>
        public IEnumerable<Guid> GetNodeIds()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                VXFilterQueryDefinition filter = GetActiveFilterOrNull(SewerItemType.Node);
                var query = VxFilterProvider.VxFilter
                    .PrepareQuery<NODE>("NODE", filter, context)
                    .AppendQuery(q => q
                        .Where(node => node.OBJ_Deleted == null));
                var result = query.ExecuteQuery(true, -1, -1)
                    .Select(node => node.OBJ_PK)
                    .ToList();
                return result;
            });
        }

        /// <summary>
        /// Counts the filtered rows and rounds up to whole pages. With page size 500, 1001 rows
        /// give Ceiling(2.002) = 3, and exactly 1000 rows give 2.
        /// </summary>
        internal int GetSectionsPageCount(bool laterals)
        {
            var filterType = laterals ? SewerItemType.Lateral : SewerItemType.Section;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(filterType);
                var resultCount = VxFilterProvider.VxFilter
                    .PrepareQuery<SECTION>("SECTION", filter, context)
                    .AppendQuery(query => query
                        .Where(GetSectionLateralPredicate(laterals))
                        .OrderBy(sec => sec.OBJ_SortOrder))
                    .GetResultCount();

                // An empty result still reports one page, so callers always have page 1 to show.
                if (resultCount == 0)
                {
                    resultCount = 1;
                }

                return (int)Math.Ceiling((double)resultCount / _pageSize);
            });
        }

        /// <summary>
        /// Node version of GetSectionsPageCount, with the same rounding and the same minimum of one
        /// page.
        /// </summary>
        public virtual int GetNodesPageCount()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                VXFilterQueryDefinition filter = GetActiveFilterOrNull(SewerItemType.Node);
                var resultCount = VxFilterProvider.VxFilter.PrepareQuery<NODE>("NODE", filter, context)
                    .AppendQuery(query => query
                        .Where(nod => nod.OBJ_Deleted == null)
                        .OrderBy(nod => nod.OBJ_SortOrder))
                    .GetResultCount();

                if (resultCount == 0)
                {
                    resultCount = 1;
                }

                return (int)Math.Ceiling((double)resultCount / _pageSize);
            });
        }

        /// <summary>
        /// Returns the filter held by VxFilterProvider for the item type only while that filter is
        /// switched on. Any other item type gets null, which callers pass on to PrepareQuery
        /// unchanged.
        /// </summary>
        internal static VXFilterQueryDefinition GetActiveFilterOrNull(SewerItemType itemType)
        {
            switch (itemType)
            {
                case SewerItemType.Lateral:
                    return VxFilterProvider.VxFilter.IsLateralFilterActive ? VxFilterProvider.VxFilter.LateralActiveFilter : null;
                case SewerItemType.Section:
                    return VxFilterProvider.VxFilter.IsSectionFilterActive ? VxFilterProvider.VxFilter.SectionActiveFilter : null;
                case SewerItemType.Node:
                    return VxFilterProvider.VxFilter.IsNodeFilterActive ? VxFilterProvider.VxFilter.NodeActiveFilter : null;
            }

            return null;
        }

        #endregion

        #region Section history

        /// <summary>
        /// Returns the undeleted history rows of one section in H_SortOrder order.
        /// </summary>
        internal IList<HistoryRowModel> GetSectionHistory(Guid sectionId)
        {
            List<HistoryRowModel> history = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                history = context.SECHIST
                    .Where(sechist => sechist.H_Section_FK == sectionId && sechist.H_Deleted == null)
                    .OrderBy(sechist => sechist.H_SortOrder)
                    .ToList()
                    .Select(sechist => new HistoryRowModel(sechist))
                    .ToList();
            });
            return history;
        }

        #endregion

        #region Observation

        /// <summary>
        /// Returns the observations of one section inspection. Rows with OBS_Deleted set are still
        /// included when bit 16384 is set in OBS_Control.
        /// </summary>
        internal IList<ObservationRowModel> GetSectionObservations(Guid inspectionId)
        {
            List<ObservationRowModel> observations = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                observations = context
                    .SECOBS
                    .Where(secobs => secobs.OBS_Inspection_FK == inspectionId && (secobs.OBS_Deleted == null || (secobs.OBS_Control & 16384L) == 16384L))
                    .ToList()
                    .OrderBy(secobs => secobs.OBS_SortOrder.GetValueOrDefault())
                    .ThenBy(secobs => secobs.OBS_Distance.GetValueOrDefault())
                    .Select(secobs => new ObservationRowModel(secobs, this))
                    .ToList();
            });
            return observations;
        }

        /// <summary>
        /// Node version of GetSectionObservations: it keeps the same OBS_Control bit rule but uses
        /// depth instead of distance as the second sort key.
        /// </summary>
        public virtual IList<ObservationRowModel> GetNodeObservations(Guid inspectionId)
        {
            List<ObservationRowModel> observations = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                observations = context
                    .NODOBS
                    .Where(nodobs => nodobs.OBS_Inspection_FK == inspectionId && (nodobs.OBS_Deleted == null || (nodobs.OBS_Control & 16384L) == 16384L))
                    .ToList()
                    .OrderBy(nodobs => nodobs.OBS_SortOrder.GetValueOrDefault())
                    .ThenBy(nodobs => nodobs.OBS_Depth.GetValueOrDefault())
                    .Select(nodobs => new ObservationRowModel(nodobs, this))
                    .ToList();
            });
            return observations;
        }
        #endregion

        #region Node history

        /// <summary>
        /// Returns the undeleted history rows of one node in H_SortOrder order.
        /// </summary>
        internal IList<HistoryRowModel> GetNodeHistory(Guid nodeId)
        {
            List<HistoryRowModel> history = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                history = context.NODHIST
                    .Where(nodhist => nodhist.H_Node_FK == nodeId && nodhist.H_Deleted == null)
                    .OrderBy(nodhist => nodhist.H_SortOrder)
                    .ToList()
                    .Select(nodhist => new HistoryRowModel(nodhist))
                    .ToList();
            });
            return history;
        }

        /// <summary>
        /// With reorder set, the loaded entries are renumbered 1..n in their current order and
        /// saved before the models are built. For example, sort orders 2, 5, 9 become 1, 2, 3.
        /// </summary>
        public virtual IList<NodeEntryRowModel> GetNodeEntries(Guid nodeId, bool reorder)
        {
            List<NodeEntryRowModel> nodeEntries = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                List<NODENTRY> entries = context
                    .NODENTRY
                    .Where(nodEntry => nodEntry.NOE_Node_FK == nodeId && nodEntry.NOE_Deleted == null)
                    .OrderBy(nodEntry => nodEntry.NOE_SortOrder)
                    .ToList();
                if (reorder)
                {
                    int sortOrder = 1;
                    entries.ForEach(t => t.NOE_SortOrder = sortOrder++);
                    // The save happens in the same context that loaded the entries, so only the
                    // changed NOE_SortOrder values are written.
                    context.SaveChanges(false);
                }
                nodeEntries = entries
                    .Select(nodEntry => new NodeEntryRowModel(nodEntry, this, false))
                    .ToList();
            });
            return nodeEntries;
        }

        /// <summary>
        /// Same as GetNodeEntries for NODPART rows, renumbering NOP_SortOrder when reorder is set.
        /// </summary>
        public virtual IList<NodePartRowModel> GetNodeParts(Guid nodeId, bool reorder)
        {
            List<NodePartRowModel> nodeParts = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                List<NODPART> parts = context
                    .NODPART
                    .Where(nodPart => nodPart.NOP_Node_FK == nodeId && nodPart.NOP_Deleted == null)
                    .OrderBy(nodPart => nodPart.NOP_SortOrder)
                    .ToList();
                if (reorder)
                {
                    int sortOrder = 1;
                    parts.ForEach(t => t.NOP_SortOrder = sortOrder++);
                    context.SaveChanges(false);
                }
                nodeParts = parts
                    .Select(nodEntry => new NodePartRowModel(nodEntry, this, false))
                    .ToList();
            });
            return nodeParts;
        }

        #endregion

        /// <summary>
        /// Returns the undeleted cost rows of one job position in COST_SortOrder order.
        /// </summary>
        internal IList<JobPosCostRowModel> GetJobPosCost(Guid jobPosId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context
                .JOBPOSCOST
                .Where(posCost => posCost.COST_JobPos_FK == jobPosId && posCost.COST_Deleted == null)
                .OrderBy(posCost => posCost.COST_SortOrder)
                .ToList()
                .Select(posCost => new JobPosCostRowModel(posCost, this, false))
                .ToList());
        }

        /// <summary>
        /// Matches on the key alone, without the OBJ_Deleted check that GetNode applies.
        /// </summary>
        internal SECTION GetSection(Guid id)
        {
            SECTION section = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                section = context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == id);
            });
            return section;
        }

        /// <summary>
        /// Returns null both for an unknown id and for a node marked deleted.
        /// </summary>
        internal NODE GetNode(Guid id)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(nod => nod.OBJ_PK == id && nod.OBJ_Deleted == null));
        }
        /// <summary>
        /// Returns the first undeleted node whose group, group number and asset number all match
        /// exactly; null matches only null columns.
        /// </summary>
        internal NODE GetNodeStrang(string group, string assetNumber, string groupNo)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(nod => nod.OBJ_Deleted == null && nod.OBJ_GroupNo == groupNo && nod.OBJ_Group == group && nod.OBJ_AssetNumber == assetNumber));
        }
        /// <summary>
        /// Passes "SECTION" as the query name, as the section list queries do, together with the
        /// active section or lateral filter. The result is sorted in memory after the query, newest
        /// start date first, then start time, then higher sort order.
        /// </summary>
        internal List<SecInspRowModel> GetSectionInspections(Guid sectionId, bool isLateral)
        {
            var filterType = isLateral ? SewerItemType.Lateral : SewerItemType.Section;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(filterType);
                var query = VxFilterProvider.VxFilter.PrepareQuery<SECINSP>("SECTION", filter, context);

                return query
                    .AppendQuery(q => q
                        .Where(insp => insp.INS_Section_FK == sectionId && insp.INS_Deleted == null))
                    .ExecuteQuery(true, -1, -1)
                    .OrderByDescending(insp => insp.INS_StartDate)
                    .ThenByDescending(insp => insp.INS_StartTime)
                    .ThenByDescending(insp => insp.INS_SortOrder)
                    .Select(insp => new SecInspRowModel(insp, this, false))
                    .ToList();
            });
        }

        /// <summary>
        /// Node version of GetSectionInspections, using "NODE" and the active node filter, with the
        /// same newest-first ordering.
        /// </summary>
        public virtual List<NodInspRowModel> GetNodeInspections(Guid nodeId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(SewerItemType.Node);
                return VxFilterProvider.VxFilter
                    .PrepareQuery<NODINSP>("NODE", filter, context)
                    .AppendQuery(query => query
                        .Where(insp => insp.INS_Node_FK == nodeId && insp.INS_Deleted == null))
                    .ExecuteQuery(true, -1, -1)
                    .OrderByDescending(insp => insp.INS_StartDate)
                    .ThenByDescending(insp => insp.INS_StartTime)
                    .ThenByDescending(insp => insp.INS_SortOrder)
                    .Select(insp => new NodInspRowModel(insp, this, false))
                    .ToList();
            });
        }

        /// <summary>
        /// Returns null for an unknown id or a deleted inspection.
        /// </summary>
        internal NODINSP GetNodeInspection(Guid inspectionId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                return context
                    .NODINSP
                    .FirstOrDefault(insp => insp.INS_PK == inspectionId && insp.INS_Deleted == null);
            });
        }

        /// <summary>
        /// Dispatches on the runtime type. Any entity other than SECTION or NODE gives null.
        /// </summary>
        public EntityObject GetLastestInspection(EntityObject entity)
        {
            switch (entity)
            {
                case SECTION section:
                    return GetLatestSecInsp(section.OBJ_PK);

                case NODE node:
                    return GetLatestNodInsp(node.OBJ_PK);
            }

            return null;
        }

        /// <summary>
        /// Builds the undeleted-for-this-node predicate and hands it, with the optional in-memory
        /// filter, to GetLatestInsp.
        /// </summary>
        internal NODINSP GetLatestNodInsp(Guid nodeId, Func<NODINSP, bool> filter = null)
        {
            Expression<Func<NODINSP, bool>> predicate = insp => insp.INS_Node_FK == nodeId && insp.INS_Deleted == null;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var result = GetLatestInsp(context.NODINSP, predicate, filter);
                return result;
            });
        }

        /// <summary>
        /// Section counterpart of GetLatestNodInsp, keyed on INS_Section_FK.
        /// </summary>
        internal SECINSP GetLatestSecInsp(Guid sectionId, Func<SECINSP, bool> filter = null)
        {
            Expression<Func<SECINSP, bool>> predicate = (insp => insp.INS_Section_FK == sectionId && insp.INS_Deleted == null);

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => GetLatestInsp(context.SECINSP, predicate, filter));
        }

        /// <summary>
        /// Orders the matching inspections newest first, keeps the newest of each INS_Type, then
        /// returns the first kept row that passes filter, or the first kept row when filter is
        /// null. Example: X (newest, type A), Y (type B), Z (oldest, type A) keep X and Y. No
        /// filter gives X, and a filter for type A also gives X; Z is never offered, because only
        /// the newest of each type is tested.
        /// </summary>
        private static T GetLatestInsp<T>(ObjectSet<T> objectSet, Expression<Func<T, bool>> predicate, Func<T, bool> filter) where T : EntityObject, IObjectInspection
        {
            var query = objectSet.Where(predicate);

            var results = query
                .OrderByDescending(insp => insp.INS_StartDate)
                .ThenByDescending(insp => insp.INS_StartTime)
                .ThenByDescending(insp => insp.INS_SortOrder)
                .AsEnumerable()
                .GroupBy(insp => insp.INS_Type).Select(types => types.First());

            if (filter != null)
            {
                return results?.FirstOrDefault(filter);
            }
            else
            {
                return results?.FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns null for an unknown id or a deleted inspection.
        /// </summary>
        internal SECINSP GetSectionInspection(Guid inspectionId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                return context.SECINSP
                    .FirstOrDefault(insp => insp.INS_PK == inspectionId && insp.INS_Deleted == null);
            });
        }

        /// <summary>
        /// Joins the section's undeleted inspections to job positions that reference both the
        /// inspection and this section. Jobs of type "TVI" and deleted jobs are excluded. The first
        /// row by ascending start date and time, then descending sort order, is returned, or null
        /// if none is joined.
        /// </summary>
        internal SECINSP GetLatestSecInspWithRehab(Guid sectionId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var insps = context.SECINSP
                    .Where(insp => insp.INS_Section_FK == sectionId && insp.INS_Deleted == null);
                var secInspWithJob = insps.Join(
                        context.JOBPOS,
                        secInsp => (Guid?)secInsp.INS_PK,
                        jobPos => jobPos.POS_Inspection_REF,
                        (secInsp, jobPos) => new { secInsp, jobPos })
                    .Where(t => t.jobPos.POS_Object_REF == sectionId)
                    .Where(t => t.jobPos.JOB.JOB_Type != "TVI" && t.jobPos.JOB.JOB_Deleted == null)
                    .OrderBy(t => t.secInsp.INS_StartDate).ThenBy(t => t.secInsp.INS_StartTime).ThenByDescending(t => t.secInsp.INS_SortOrder)
                    .Select(t => t.secInsp)
                    .FirstOrDefault();

                return secInspWithJob;
            });
        }

        /// <summary>
        /// Applies the same filter and query name as GetSectionInspections, loads the matching rows
        /// and counts them in memory.
        /// </summary>
        internal int GetSecInspCount(Guid sectionId, bool isLateral)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(isLateral ? SewerItemType.Lateral : SewerItemType.Section);
                return VxFilterProvider.VxFilter
                    .PrepareQuery<SECINSP>("SECTION", filter, context)
                    .AppendQuery(query => query
                        .Where(insp => insp.INS_Section_FK == sectionId && insp.INS_Deleted == null))
                    .ExecuteQuery(true, -1, -1)
                    .Count();
            });
        }

        /// <summary>
        /// Counts undeleted documents whose record reference is the section id.
        /// </summary>
        internal int GetSecDocCount(Guid sectionId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.DOCU.Count(t => t.DOC_Deleted == null && t.DOC_Record_REF == sectionId));
        }

        /// <summary>
        /// Node version of GetSecInspCount, using the active node filter.
        /// </summary>
        internal int GetNodInspCount(Guid nodeId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var filter = GetActiveFilterOrNull(SewerItemType.Node);
                return VxFilterProvider.VxFilter
                    .PrepareQuery<NODINSP>("NODE", filter, context)
                    .AppendQuery(query => query
                        .Where(insp => insp.INS_Node_FK == nodeId && insp.INS_Deleted == null))
                    .ExecuteQuery(true, -1, -1)
                    .Count();
            });
        }

        /// <summary>
        /// Counts undeleted documents whose record reference is the node id.
        /// </summary>
        internal int GetNodDocCount(Guid nodeId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.DOCU.Count(t => t.DOC_Deleted == null && t.DOC_Record_REF == nodeId));
        }

        /// <summary>
        /// Returns the greatest INS_StartDate among the section's undeleted inspections, or null
        /// when it has none.
        /// </summary>
        internal DateTime? GetSecLastInspectionDate(Guid sectionId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECINSP.Where(insp => insp.INS_Deleted == null && insp.INS_Section_FK == sectionId).Max(t => t.INS_StartDate));
        }

        /// <summary>
        /// Node version of GetSecLastInspectionDate.
        /// </summary>
        internal DateTime? GetNodLastInspectionDate(Guid nodeId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP.Where(insp => insp.INS_Deleted == null && insp.INS_Node_FK == nodeId).Max(t => t.INS_StartDate));
        }

        /// <summary>
        /// Attaches the node to this context so the new inspection can be created for it. It then
        /// adds an inspection of type "TVI" from the project's object creator, saves it at once and
        /// returns it.
        /// </summary>
        internal NODINSP CreateDefaultNodInspAndSave(NODE node)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                context.Attach(node);
                NODINSP insp = WCProject.CurrentProject.ObjectCreator.NewInspection(node, true, "TVI");
                context.NODINSP.AddObject(insp);
                context.SaveChanges(false);
                return insp;
            });
        }

        /// <summary>
        /// Operators are read from the meta database, not the user database.
        /// </summary>
        internal OPERATOR GetOperator(Guid operatorId)
        {
            return WCProject.CurrentProject.MetaDatabase.ExecuteFunc(context => context.OPERATOR.FirstOrDefault(oper => oper.OP_Deleted == null && oper.OP_PK == operatorId));
        }

        /// <summary>
        /// Equipment is read from the meta database; returns null for a deleted or unknown row.
        /// </summary>
        internal EQUIPMENT GetEquipment(Guid equipmentId)
        {
            return WCProject.CurrentProject.MetaDatabase.ExecuteFunc(context => context.EQUIPMENT.FirstOrDefault(equipment => equipment.EQ_Deleted == null && equipment.EQ_PK == equipmentId));
        }

        /// <summary>
        /// Returns null for a deleted or unknown job.
        /// </summary>
        public JOB GetJob(Guid jobId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOB.FirstOrDefault(job => job.JOB_Deleted == null && job.JOB_PK == jobId));
        }

        /// <summary>
        /// Counts every "TVI" job, deleted ones included, adds one and pads the result to at least
        /// two digits. For example, 4 jobs give "05", and 99 jobs give "100".
        /// </summary>
        internal string GetTVIJobDefaultKey()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                (context.JOB.Where(job => job.JOB_Type == "TVI").Count() + 1).ToString("D2"));
        }

        /// <summary>
        /// Returns every participant link of the job, without any deleted-row check.
        /// </summary>
        public List<JOBPX> GetJobPX(Guid jobId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.JOBPX.Where(jobPx => jobPx.JPX_Job_FK == jobId).ToList());
        }

        /// <summary>
        /// Returns the first link of the given type for the job, or null.
        /// </summary>
        public JOBPX GetJobPXByType(Guid jobId, string type)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.JOBPX.FirstOrDefault(jobPx => jobPx.JPX_Job_FK == jobId && jobPx.JPX_Type == type));
        }

        /// <summary>
        /// When the first PROJECT row has V_PRJ_UseProjectParticipants set, the project-wide link
        /// of the type is used and jobId is ignored. Otherwise the job's own link is used. The
        /// result is null when there is no project row setting, no matching link or no participant
        /// reference.
        /// </summary>
        public Guid? GetParticipantId(Guid jobId, string type)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var useProjectParticipants = context.PROJECT.FirstOrDefault()?.V_PRJ_UseProjectParticipants ?? false;

                return useProjectParticipants
                    ? context.PROJECTPX.FirstOrDefault(jobPx => jobPx.PPX_Type == type)?.PPX_Participant_REF
                    : context.JOBPX.FirstOrDefault(jobPx => jobPx.JPX_Job_FK == jobId && jobPx.JPX_Type == type)?.JPX_Participant_REF;
            });
        }

        /// <summary>
        /// Participants are read from the meta database; the id usually comes from
        /// GetParticipantId.
        /// </summary>
        public PARTICIPANT GetParticipant(Guid participantId)
        {
            return WCProject.CurrentProject.MetaDatabase.ExecuteFunc(context =>
                context.PARTICIPANT.FirstOrDefault(participant => participant.P_Deleted == null && participant.P_PK == participantId));
        }

        /// <summary>
        /// Lists undeleted jobs with the default job first, because descending order puts true
        /// before false, and the rest in JOB_SortOrder order.
        /// </summary>
        internal IList<JobRowModel> GetJobsData()
        {
            List<JobRowModel> jobs = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                jobs = context.JOB
                    .Where(job => job.JOB_Deleted == null)
                    .OrderByDescending(job => job.JOB_IsDefault)
                    .ThenBy(job => job.JOB_SortOrder)
                    .ToList()
                    .Select(job => new JobRowModel(job, this, false))
                    .ToList();
            });
            return jobs;
        }
    }
}
