/*
 * Imports one XML batch of network objects into the user database on a background task, then tells
 * other parts of the application what changed. Handle queues ParseAndProcess behind a static
 * semaphore, so batches from all instances run one at a time. Parse fills per-type collections.
 * Update then finds existing rows in chunks and updates or deletes them. Insert creates rows for
 * the nodes, sections and measurements that were not matched, UpdateMissingNodeReferences fills
 * section node references by key, and SpreadMessages publishes the result. The instance fields
 * carry state between these steps, so the steps must run in this order. A delayed progress dialog
 * on the owner form's UI thread reports a shared processed-item counter, and pending changes are
 * saved every 1000 items and at the end of each step.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.MQMessaging;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.MQ.MQData;
using static TORLATIX.Core.AutoNaming;
using Environment = System.Environment;
using Timer = System.Windows.Forms.Timer;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Holds the state for a single batch. The collections are filled by Parse and drained by later
    /// steps, so a second Handle call on the same instance would still see the data from the first.
    /// </summary>
    public class MQBatchHandler
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MQBatchHandler";

        /// <summary>
        /// Immutable pair of a progress percentage and a dialog message.
        /// </summary>
        private struct BatchProgress
        {
            public BatchProgress(int precentage, string message)
            {
                Precentage = precentage;
                Message = message;
            }
            public readonly int Precentage;
            public readonly string Message;
        }

        // enqueue the batches and execute them sequently in a background thread
        // make sure no imports happen that can interfere with batch processing
        private static readonly ILogger _logger = Logger.Get<MQBatchHandler>(VXComponent.Import);
        /// <summary>
        /// The semaphore is static, so every handler instance shares it. A count of 1 lets only one
        /// ParseAndProcess run at a time, and later callers wait asynchronously in WaitAsync until
        /// Release.
        /// </summary>
        private static SemaphoreSlim _processsingSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Pending changes are saved whenever the processed-item counter reaches a multiple of this
        /// value; see CommitThresholdReached.
        /// </summary>
        private readonly int COMMIT_THRESHOLD = 1000;

        private string _batch;
        /// <summary>
        /// Set to Delete only when a batchdelete tag is parsed. UpdateDbObject and SpreadMessages
        /// branch on it.
        /// </summary>
        private BatchOperation _batchOperation;
        /// <summary>
        /// Read from the BatchId tag and sent in both the error message and the result message; it
        /// stays Guid.Empty if parsing stops before that tag.
        /// </summary>
        private Guid _batchId;

        /// <summary>
        /// Assigned inside the ExecuteFunc callback and used by every later step.
        /// </summary>
        private WCUSEREntities _dbContext = null;
        private List<MQNode> _nodes = new List<MQNode>();
        /// <summary>
        /// Ids of nodes matched in the id pass of UpdateNodes; Insert skips batch nodes whose
        /// OBJ_PK is listed here.
        /// </summary>
        private List<Guid> _nodesUpdatedIds = new List<Guid>();
        /// <summary>
        /// Keys of nodes matched in the key pass; Insert skips batch nodes whose OBJ_Key is listed
        /// here.
        /// </summary>
        private List<string> _nodesUpdatedKeys = new List<string>();
        /// <summary>
        /// Database nodes already handled in this batch, keyed by OBJ_Key. A second database row
        /// with a known key is counted as processed and left unchanged.
        /// </summary>
        private Dictionary<string, NODE> _existingNodes = new Dictionary<string, NODE>();
        /// <summary>
        /// UpdateSections removes each section it updates, so Insert only sees the sections left
        /// here.
        /// </summary>
        private List<MQSection> _sections = new List<MQSection>();
        /// <summary>
        /// Batch entities keyed by m_id. During parsing, a later entity with the same id replaces
        /// the earlier one, and UpdateElements removes each entry once it has been updated.
        /// </summary>
        private Dictionary<Guid, MQSectionInspection> _inspections = new Dictionary<Guid, MQSectionInspection>();
        private Dictionary<Guid, MQSectionObservation> _observations = new Dictionary<Guid, MQSectionObservation>();
        private Dictionary<Guid, MQNodeInspection> _nodeInspections = new Dictionary<Guid, MQNodeInspection>();
        private Dictionary<Guid, MQNodeObservation> _nodeObservations = new Dictionary<Guid, MQNodeObservation>();
        private Dictionary<Guid, MQJobPosition> _jobPositions = new Dictionary<Guid, MQJobPosition>();
        /// <summary>
        /// Measurements left here after UpdateElements are inserted by Insert, and their keys
        /// become the new MES_PK values.
        /// </summary>
        private Dictionary<Guid, MQSectionMeasurement> _sectionMeasurements = new Dictionary<Guid, MQSectionMeasurement>();
        /// <summary>
        /// SpreadMessages concatenates the four object lists into the payload of the batch-received
        /// message.
        /// </summary>
        private List<EntityObject> _updatedObjects = new List<EntityObject>();
        private List<EntityObject> _insertedObjects = new List<EntityObject>();
        private List<EntityObject> _relativeObjectsCreated = new List<EntityObject>();
        private List<EntityObject> _deletedObjects = new List<EntityObject>();

        /// <summary>
        /// Data class for missing node references
        /// node key must be not null
        /// </summary>
        private class SectionNodesRef
        {
            public SECTION Section;
            public string FromNodeKey;
            public string ToNodeKey;
        }
        /// <summary>
        /// Filled by UpdateSections and CreateNewSection, and read by UpdateMissingNodeReferences
        /// after the nodes of the batch are saved.
        /// </summary>
        private List<SectionNodesRef> _sectionsMissingNodeReference = new List<SectionNodesRef>();
        /// <summary>
        /// Node keys that sections point to but that did not resolve to a batch node id. One key is
        /// added per unresolved reference, so a key can appear more than once.
        /// </summary>
        private List<string> _missingNodesKeys = new List<string>();

        /// <summary>
        /// Entity types seen while parsing; sent with the result message.
        /// </summary>
        private HashSet<Type> _typesInBatch = new HashSet<Type>();
        /// <summary>
        /// Duplicate-node messages keyed by node key or id text, at most one per value.
        /// </summary>
        private Dictionary<string, string> _errors = new Dictionary<string, string>();

        private frmProgressBox _progressDialog;
        private readonly Form _ownerForm;
        /// <summary>
        /// Shared counter, raised once for each item that is updated, skipped, inserted or
        /// re-referenced. It drives both the commit thresholds and the progress percentage.
        /// </summary>
        private int _itemsProcessed = 0;
        /// <summary>
        /// Sum of all parsed entity counts, plus one for each section that needs the extra
        /// node-reference pass.
        /// </summary>
        private int _totalToProcess = 0;
        /// <summary>
        /// Number of nodes and sections to insert; InsertInto uses it to force a final save.
        /// </summary>
        private int _totalToInsert = 0;
        private IMQHandler _mqHandler;
        private readonly string _originApplicationId;
        private bool _ownerWasEnabled;
        private bool _ownerDisabled;
        private Timer _progressDialogDelayTimer;
        /// <summary>
        /// Written by the worker task and read by the UI timer tick, hence volatile. Once it is
        /// true, the delayed dialog is no longer shown.
        /// </summary>
        private volatile bool _processingCompleted;
        /// <summary>
        /// Ids of previously imported nodes in the current chunk, or null when protection is off or
        /// the chunk is empty. UpdateDbObject reads it.
        /// </summary>
        private HashSet<Guid> _importedNodeIdsInPart;
        /// <summary>
        /// Delay in milliseconds before the dialog appears; a batch that completes within it never
        /// shows the dialog.
        /// </summary>
        private const int PROGRESS_DIALOG_DELAY = 500;
        /// <summary>
        /// Size of the id or key parts passed to each Contains query in the update steps.
        /// </summary>
        private int UPDATE_PART_SIZE = 2000;

        /// <summary>
        /// Initializes a new instance of the <see cref="MQBatchHandler" /> class.
        /// </summary>
        /// <param name="batch">The batch.</param>
        /// <param name="form">Owner form of the progress dialog</param>
        public MQBatchHandler(string batch, Form form, IMQHandler mqHandler, string originApplicationId = null)
        {
            _batch = batch;
            _ownerForm = form;
            // The dialog is built here on the constructing thread but is only shown later, from
            // the UI timer.
            PrepareProgressDialog(form);
            _mqHandler = mqHandler;
            _originApplicationId = originApplicationId;
        }


        /// <summary>
        /// Handles this instance.
        /// </summary>
        public void Handle()
        {
            // Runs ParseAndProcess on the thread pool and returns at once. Unwrap yields the inner
            // async task, so the continuation waits for the whole import and not just its start.
            // FromCurrentSynchronizationContext throws when the calling thread has no
            // synchronization context, so Handle must be called where one exists, such as the UI
            // thread.
            Task.Factory.StartNew<Task>(ParseAndProcess, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default)
                .Unwrap()
                .ContinueWith(OnProcessingFinished, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void OnProcessingFinished(Task ancestor)
        {
            // Only a faulted import is reported here; a successful one is announced by
            // SpreadMessages.
            if (ancestor.IsFaulted)
            {
                // Publishes an error message under the current project's key with the batch id in
                // a BatchId attribute. The id is Guid.Empty if parsing failed before the BatchId
                // tag.
                _mqHandler.Publish(
                    WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(),
                    "error",
                    "batch",
                    new XMLMessage(1000).WriteAttribute("BatchId", _batchId.ToString()).ToString());
            }
        }

        private void PrepareProgressDialog(Form form)
        {
            _progressDialog = new frmProgressBox
            {
                Owner = form,
                ShowTime = false,
                ShowCancelButton = false,
                ShowInTaskbar = false,
                Width = PROGRESS_DIALOG_DELAY,
                Height = 300,
                MaximizeBox = false,
                Message = Translation.Txt(CLASS_NAME, "ProgressDlgParsing", "Parsing batch"),
                Caption = Translation.Txt(CLASS_NAME, "ProgressDlgCaption", "Processing batch message"),
                Progesss = 0,
                StartPosition = FormStartPosition.Manual
            };
            // Centres the dialog over the owner. For example, an owner at Left 100 with Width 800
            // has its centre at 500, so a dialog 500 wide gets Left 250.
            int left = form.Left + form.Width / 2;
            int top = form.Top + form.Height / 2;
            _progressDialog.Left = left - _progressDialog.Width / 2;
            _progressDialog.Top = top - _progressDialog.Height / 2;
        }


        /// <summary>
        /// Parses the and process.
        /// </summary>
        /// <returns></returns>
        private async Task ParseAndProcess()
        {
            // Waits for any batch still running in another instance. The finally block releases
            // the semaphore however the import ends.
            await _processsingSemaphore.WaitAsync();

            try
            {
                // The delay timer starts before the work begins, so the dialog only shows for
                // imports still running when it ticks.
                ScheduleProgressDialog();
                // Every step uses the context handed to this callback. A false result is turned
                // into an exception, so the returned task faults and OnProcessingFinished reports
                // the batch.
                bool result = TORLATIXCommon.Application.Environment.UserDatabase.ExecuteFunc(dbContext =>
                {
                    _dbContext = dbContext;
                    // The order matters. Update removes matched entities, Insert creates the rest,
                    // the reference pass looks up nodes saved by Insert, and the message goes out
                    // last.
                    Parse();
                    UpdateProgress(Translation.Txt(CLASS_NAME, "ProgressDlgSaving", "Saving data"));
                    Update();
                    Insert();
                    UpdateMissingNodeReferences();
                    SpreadMessages();
                    return true;
                });

                if (!result)
                {
                    throw new InvalidOperationException($"Batch processing failed. BatchId={_batchId}");
                }
            }
            finally
            {
                // Set before closing, so a timer tick that is still pending does not show the
                // dialog afterwards.
                _processingCompleted = true;
                CloseProgressDialog();
                _processsingSemaphore.Release();
            }
        }


        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, so it is created on the UI
        /// thread. If the owner has no window handle, RunOnUiThread skips this and the dialog never
        /// appears.
        /// </summary>
        private void ScheduleProgressDialog()
        {
            RunOnUiThread(() =>
            {
                _progressDialogDelayTimer = new Timer
                {
                    Interval = PROGRESS_DIALOG_DELAY
                };
                _progressDialogDelayTimer.Tick += ShowProgressDialog;
                _progressDialogDelayTimer.Start();
            });
        }

        private void ShowProgressDialog(object sender, EventArgs e)
        {
            // Stopping at the first tick makes the timer fire only once.
            _progressDialogDelayTimer.Stop();

            if (!_processingCompleted && !_progressDialog.IsDisposed)
            {
                // Remembers the owner's enabled state, so CloseProgressDialog restores it rather
                // than simply enabling the form.
                _ownerWasEnabled = _ownerForm.Enabled;
                _ownerForm.Enabled = false;
                _ownerDisabled = true;
                _progressDialog.Show(_ownerForm);
            }
        }
        private void CloseProgressDialog()
        {
            // Invoke runs this synchronously on the UI thread, so the dialog is closed and the
            // owner restored before the semaphore is released.
            RunOnUiThread(() =>
            {
                _progressDialogDelayTimer?.Stop();
                _progressDialogDelayTimer?.Dispose();
                _progressDialogDelayTimer = null;

                if (_progressDialog != null && !_progressDialog.IsDisposed)
                {
                    _progressDialog.Close();
                    _progressDialog.Dispose();
                }
                // _ownerDisabled is only set when the dialog was actually shown, so a batch that
                // ends within the delay leaves the owner untouched.
                if (_ownerDisabled && _ownerForm != null && !_ownerForm.IsDisposed)
                {
                    _ownerForm.Enabled = _ownerWasEnabled;
                    _ownerDisabled = false;
                }
            });
        }

        /// <summary>
        /// Parses the batch
        /// </summary>
        private void Parse()
        {
            // ParseData is called for each start tag and dispatches on the tag name.
            var messageParser = new XMLMessageParser { StartTagAction = ParseData };
            messageParser.Parse(_batch);

            // Counts are taken after parsing, when duplicate nodes have been dropped and duplicate
            // ids replaced. Sections that need the reference pass add to this total later.
            _totalToProcess = _sections.Count
                            + _nodes.Count
                            + _inspections.Count
                            + _observations.Count
                            + _nodeInspections.Count
                            + _nodeObservations.Count
                            + _jobPositions.Count
                            + _sectionMeasurements.Count;

            _logger.Debug(
                "MQ batch parsed. BatchId={0}, Sections={1}, Nodes={2}, Inspections={3}, Observations={4}, NodeInspections={5}, NodeObservations={6}, Measurements={7}",
                _batchId,
                _sections.Count,
                _nodes.Count,
                _inspections.Count,
                _observations.Count,
                _nodeInspections.Count,
                _nodeObservations.Count,
                _sectionMeasurements.Count);
        }


        /// <summary>
        /// Updates objects
        /// Find existing object and update properies
        /// </summary>
        private void Update()
        {
            // Each update step runs only if its table holds any rows, at the cost of one count
            // query per table. Job positions and measurements are gated by the batch contents
            // instead.
            if (_dbContext.NODE.Count() > 0)
            {
                UpdateNodes();
            }

            if (_dbContext.SECTION.Count() > 0)
            {
                UpdateSections();
            }

            if (_dbContext.SECINSP.Count() > 0)
            {
                UpdateElements(_inspections, (db, ids) => db.SECINSP.Where(insp => ids.Contains(insp.INS_PK) && insp.INS_Deleted == null), insp => insp.INS_PK);
            }

            if (_dbContext.SECOBS.Count() > 0)
            {
                UpdateElements(_observations, (db, ids) => db.SECOBS.Where(obs => ids.Contains(obs.OBS_PK) && obs.OBS_Deleted == null), obs => obs.OBS_PK);
            }

            if (_dbContext.NODINSP.Count() > 0)
            {
                UpdateElements(_nodeInspections, (db, ids) => db.NODINSP.Where(insp => ids.Contains(insp.INS_PK) && insp.INS_Deleted == null), insp => insp.INS_PK);
            }

            if (_dbContext.NODOBS.Count() > 0)
            {
                UpdateElements(_nodeObservations, (db, ids) => db.NODOBS.Where(obs => ids.Contains(obs.OBS_PK) && obs.OBS_Deleted == null), obs => obs.OBS_PK);
            }

            // Updates job position, but only add if the database source came here from an mqtt message
            // This way we can save time since most database imports do not come with job positions.
            if (_jobPositions.Count() > 0)
            {
                UpdateElements(_jobPositions, (db, ids) => db.JOBPOS.Where(jobpos => ids.Contains(jobpos.POS_PK) && jobpos.POS_Deleted == null), jobpos => jobpos.POS_PK);
            }

            if (_sectionMeasurements.Count() > 0)
            {
                UpdateElements(_sectionMeasurements, (db, ids) => db.SECMES.Where(secmes => ids.Contains(secmes.MES_PK) && secmes.MES_Deleted == null), secmes => secmes.MES_PK);
            }

            // Saves unless the counter sits on a multiple of 1000, in which case UpdateDbObject
            // has just saved. A counter of 0 also skips this save.
            if (!CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }
        }

        private void UpdateNodes()
        {
            // Nodes without an id are matched by OBJ_Key and nodes with an id by m_id. A node with
            // neither is only considered for insertion.
            var nodeKeys = _nodes
                .Where(nod => nod.m_id == Guid.Empty && !String.IsNullOrEmpty(nod.OBJ_Key))
                .Select(nod => nod.OBJ_Key)
                .ToList();
            var nodeIds = _nodes
                .Where(nod => nod.m_id != Guid.Empty)
                .Select(nod => nod.m_id)
                .ToList();
            var nodeKeyParts = nodeKeys.SplitIntoParts(UPDATE_PART_SIZE);

            // update by ids + PKT composite primary key
            foreach (var ids in nodeIds.SplitIntoParts(UPDATE_PART_SIZE)) 
            {
                // Only rows not marked deleted are fetched. A node deleted in the database is
                // therefore treated as absent, and its batch node goes on to Insert.
                var dbNodes = _dbContext.NODE.Where(node => ids.Contains(node.OBJ_PK) && node.OBJ_Deleted == null).ToList();
                // Protection data is loaded once per chunk rather than once per node.
                _importedNodeIdsInPart = LoadImportedNodeIds(dbNodes);
                foreach (var dbNode in dbNodes)
                {
                    // A key already met, for example in an earlier chunk, is not updated twice.
                    if (_existingNodes.ContainsKey(dbNode.OBJ_Key))
                    {
                        _itemsProcessed += 1;
                        continue;
                    }
                    else
                    {
                        _existingNodes.Add(dbNode.OBJ_Key, dbNode);
                    }

                    // Finds the batch node with the same OBJ_PK; ParseNode keeps non-empty OBJ_PK
                    // values unique in _nodes.
                    var modifiedNode = _nodes.Where(node => node.OBJ_PK == dbNode.OBJ_PK).FirstOrDefault();
                    if (modifiedNode == null)
                    {
                        _itemsProcessed += 1;
                        continue;
                    }

                    UpdateDbObject(dbNode, modifiedNode);

                    // Recorded so that Insert leaves this node out.
                    _nodesUpdatedIds.Add(modifiedNode.OBJ_PK);
                }
            }

            // update by parts of OBJ_Key, must be done this way
            // because database PK includes OBJ_Key, so 
            // single key update might not work and updating multiple keys are bulk extremely slow
            foreach (var keys in nodeKeyParts)
            {
                var dbNodes = _dbContext.NODE.Where(node => keys.Contains(node.OBJ_Key) && node.OBJ_Deleted == null).ToList();
                _importedNodeIdsInPart = LoadImportedNodeIds(dbNodes);
                foreach (var dbNode in dbNodes)
                {
                    if (_existingNodes.ContainsKey(dbNode.OBJ_Key))
                    {
                        _itemsProcessed += 1;
                        continue;
                    }
                    else
                    {
                        _existingNodes.Add(dbNode.OBJ_Key, dbNode);
                    }

                    // Keys are unique within _nodes because ParseNode rejects duplicate keys.
                    var modifiedNode = _nodes.Where(node => node.OBJ_Key == dbNode.OBJ_Key).FirstOrDefault();
                    if (modifiedNode == null)
                    {
                        _itemsProcessed += 1;
                        continue;
                    }

                    UpdateDbObject(dbNode, modifiedNode);

                    _nodesUpdatedKeys.Add(dbNode.OBJ_Key);
                }
            }

            // Cleared so that later UpdateDbObject calls for other types receive no imported-id
            // set.
            _importedNodeIdsInPart = null;

            if (!CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }
        }

        private void UpdateSections()
        {
            var sectionKeys = _sections
                .Where(sec => sec.m_id == Guid.Empty && sec.OBJ_Key != null)
                .Select(sec => sec.OBJ_Key)
                .ToList();
            var sectionIds = _sections
                .Where(sec => sec.m_id != Guid.Empty)
                .Select(sec => sec.m_id)
                .ToList();
            var sectionKeyParts = sectionKeys.SplitIntoParts(UPDATE_PART_SIZE);

            // update by ids + PKT composite primary key
            foreach (var ids in sectionIds.SplitIntoParts(UPDATE_PART_SIZE))
            {
                var dbSections = _dbContext.SECTION
                       .Where(section => ids.Contains(section.OBJ_PK) && section.OBJ_Deleted == null)
                       .ToList();

                foreach (var dbSection in dbSections)
                {
                    var modifiedSection = _sections
                        .Where(sec => sec.OBJ_PK == dbSection.OBJ_PK)
                        .FirstOrDefault();

                    if (modifiedSection == null)
                    {
                        _itemsProcessed += 1;
                        continue;
                    }

                    UpdateDbObject(dbSection, modifiedSection);

                    // check missing node references
                    if (_batchOperation == BatchOperation.ModifyOrInsert)
                    {
                        // In the id pass, node references are only resolved for ModifyOrInsert
                        // batches; the key pass below resolves them for every operation.
                        SetNodesRefsOrMarkAsMissing(modifiedSection, out MQNode fromNode, out MQNode toNode);
                        MarkSectionForNodeRefUpdate(modifiedSection, dbSection);
                    }

                    // Removing the section leaves only unmatched sections in _sections for Insert.
                    // This works because the loop enumerates dbSections, not _sections.
                    _sections.Remove(modifiedSection);
                }
            }

            // update by parts of OBJ_Key, must be done this way
            // because database PK includes OBJ_Key, so 
            // single key update might not work and updating multiple keys are bulk extremely slow
            foreach (var keys in sectionKeyParts)
            {
                var dbSections = _dbContext.SECTION
                       .Where(section => keys.Contains(section.OBJ_Key) && section.OBJ_Deleted == null)
                       .ToList();

                foreach (var dbSection in dbSections)
                {
                    var modifiedSection = _sections
                        .Where(sec => sec.OBJ_Key == dbSection.OBJ_Key)
                        .FirstOrDefault();

                    if (modifiedSection == null)
                    {
                        _itemsProcessed += 1;
                        continue;
                    }

                    UpdateDbObject(dbSection, modifiedSection);

                    // check missing node references
                    SetNodesRefsOrMarkAsMissing(modifiedSection, out MQNode toNode, out MQNode fromNode);
                    MarkSectionForNodeRefUpdate(modifiedSection, dbSection);

                    _sections.Remove(modifiedSection);
                }
            }

            if (!CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }
        }

        /// <summary>
        /// Updates the specified entities.
        /// </summary>
        /// <param name="mqEntities">The entities.</param>
        /// <param name="primaryKeySelector">The primary key selector.</param>
        private void UpdateElements<TMqEntity, TEntityObject>(
            Dictionary<Guid, TMqEntity> mqEntities, Func<WCUSEREntities, List<Guid>,
                IQueryable<TEntityObject>> entitiesSelector, Func<TEntityObject, Guid> primaryKeySelector)
            where TMqEntity : MQEntity
            where TEntityObject : EntityObject
        {
            // The keys are copied to a list first, so removing matched entries inside the loop
            // does not disturb the enumeration.
            foreach (var ids in mqEntities.Keys.ToList().SplitIntoParts(UPDATE_PART_SIZE))
            {
                foreach (var dbObject in entitiesSelector.Invoke(_dbContext, ids).ToList())
                {
                    // may not be found if its deleted
                    if (!mqEntities.TryGetValue(primaryKeySelector.Invoke(dbObject), out var mqEntity))
                    {
                        _itemsProcessed += 1;
                        continue;
                    }

                    UpdateDbObject(dbObject, mqEntity);

                    // Matched entities are removed. For measurements, whatever remains is inserted
                    // by Insert.
                    mqEntities.Remove(mqEntity.m_id);
                }
            }

            if (!CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }
        }

        private HashSet<Guid> LoadImportedNodeIds(List<NODE> dbNodes)
        {
            // Returns null when there is nothing to check or geometry protection is off;
            // UpdateDbObject then passes no lookup to the policy.
            if (dbNodes.Count == 0 || !ImportedNodeProtection.IsGeometryProtectionEnabled)
            {
                return null;
            }

            return ImportedGeometryMetadataStore.GetImportedNodeIds(_dbContext, dbNodes.Select(n => n.OBJ_PK).ToList());
        }


        /// <summary>
        /// Updates the database object
        /// </summary>
        /// <param name="dbObject">Object to update</param>
        /// <param name="modifiedEntity">Properties to be set</param>
        private void UpdateDbObject(EntityObject dbObject, MQEntity modifiedEntity)
        {
            // Becomes true only when the protection policy's Apply returns false for a node, and
            // in that case the shape-modified message below is not sent.
            bool protectedNodeMqApplied = false;

            if (_batchOperation == BatchOperation.Delete)
            {
                // A delete batch copies no values; the row is passed to MarkDeleted and collected
                // for the result message.
                _dbContext.MarkDeleted(dbObject);

                _deletedObjects.Add(dbObject);
            }
            else
            {
                var dbNode = dbObject as NODE;
                // The snapshot is taken before the copy, so the policy receives the node's values
                // from before the batch.
                var protectedNodeSnapshot = dbNode != null
                    ? ProtectedNodeMqUpdatePolicy.CaptureSnapshot(dbNode)
                    : null;

                modifiedEntity.CopyPropertiesTo(dbObject);

                _updatedObjects.Add(dbObject);

                if (protectedNodeSnapshot != null)
                {
                    var changeSource = (modifiedEntity as MQNode)?.ProtectedGeometryChangeSource;
                    // The last argument lets the policy check whether a node id is in the imported
                    // set loaded for this chunk; it is null when no set was loaded.
                    protectedNodeMqApplied = !ProtectedNodeMqUpdatePolicy.Apply(
                        _dbContext,
                        dbNode,
                        protectedNodeSnapshot,
                        changeSource,
                        _importedNodeIdsInPart != null ? new Func<Guid, bool>(_importedNodeIdsInPart.Contains) : null);
                }
            }

            // Sends ModifyWKT for this single object when the entity reports a shape change; the
            // delete path can reach this too.
            if (!protectedNodeMqApplied && NodeShapeModificationHelper.WasShapeModified(modifiedEntity))
            {
                Messaging.SpreadMessage(this, Messages.ModifyWKT, new[] { dbObject });
            }

            _itemsProcessed += 1;

            // A per-item save every 1000 processed items keeps the number of pending changes
            // bounded.
            if (CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }

            UpdateProgress();
        }
        /// <summary>
        /// Inserts new objects
        /// </summary>
        private void Insert()
        {
            // Updated nodes are counted from both match passes. For example, 10 batch nodes with 3
            // matched by id and 2 matched by key leave 5 to insert.
            int numUpdatedNodes = _nodesUpdatedIds.Count + _nodesUpdatedKeys.Count;

            // _sections now holds only unmatched sections, because UpdateSections removed the
            // rest.
            _totalToInsert = (_nodes.Count - numUpdatedNodes) + _sections.Count();

            if (_nodes.Count - numUpdatedNodes > 0)
            {
                // Nodes are inserted before sections. CreateNewNode writes the new id into m_id,
                // which SetNodesRefsOrMarkAsMissing uses for section references.
                InsertInto(
                    _dbContext.NODE,
                    _nodes.Where(nod => !_nodesUpdatedIds.Contains(nod.OBJ_PK) && !_nodesUpdatedKeys.Contains(nod.OBJ_Key)));
            }

            if (_sections.Count > 0)
            {
                InsertInto(_dbContext.SECTION, _sections);
            }

            if (_sectionMeasurements.Count > 0)
            {
                InsertInto(_dbContext.SECMES, _sectionMeasurements.Values);
                // Collects the SECMES entities that the context holds in the Added state, in the
                // order GetChangedEntities returns them; the query runs when the foreach below
                // enumerates it.
                var loadedEntities = _dbContext
                    .GetChangedEntities()
                    .Where(x => x.State == EntityState.Added)
                    .Select(x => x.Entity)
                    .OfType<SECMES>();

                var guids = _sectionMeasurements.Keys.ToArray();
                // Pairs each added measurement with the dictionary key at the same position. For
                // example, with 3 keys and 4 added entities, the fourth entity gets a new Guid.
                foreach (var (enitity, i) in loadedEntities.Select((x, i) => (x, i)))
                {
                    if (i < guids.Length)
                    {
                        enitity.MES_PK = guids[i];
                    }
                    else
                    {
                        enitity.MES_PK = Guid.NewGuid();
                    }
                }
            }

            // This final save for the step follows the same threshold rule as in Update.
            if (!CommitThresholdReached(_itemsProcessed))
            {
                _dbContext.SaveChanges(false);
            }
        }

        /// <summary>
        /// Creates and adds new database objects for the given entities
        /// </summary>
        private void InsertInto<T>(ObjectSet<T> dbSet, IEnumerable<MQEntity> entities) where T : EntityObject
        {
            // Query tracking for this set is switched to NoTracking during the inserts and
            // restored after the loop.
            var originalMergeOption = dbSet.MergeOption;
            dbSet.MergeOption = MergeOption.NoTracking;

            foreach (var mqEntity in entities)
            {
                // Returns null for a node or section whose key cannot be built. Such an entity is
                // skipped but still counted as processed.
                var newDbObject = CreateNewObject<T>(mqEntity);
                if (newDbObject != null)
                {
                    // Copies the batch values onto the object returned by CreateNewObject, then
                    // records the related objects it carries.
                    mqEntity.CopyPropertiesTo(newDbObject);
                    CreateRelatedObjectsIfNeeded(newDbObject);
                    dbSet.AddObject(newDbObject);
                    _insertedObjects.Add(newDbObject);
                }

                _itemsProcessed += 1;

                // _insertedObjects spans both nodes and sections, so the count-based save fires
                // once both are fully inserted. For example, with 5 nodes and 7 sections and none
                // skipped, it fires on the twelfth insert.
                if (CommitThresholdReached(_itemsProcessed) || _insertedObjects.Count == _totalToInsert)
                {
                    _dbContext.SaveChanges(false);
                }

                UpdateProgress();
            }

            dbSet.MergeOption = originalMergeOption;
        }


        /// <summary>
        /// Updates missing node references
        /// can be only called after Update and Insert functions
        /// </summary>
        private void UpdateMissingNodeReferences()
        {
            // Nothing to do unless some key was missing and some section still lacks a reference.
            // The query below can only find nodes created by Insert because Insert has saved them.
            if (_missingNodesKeys.Count == 0
                || _sectionsMissingNodeReference.Count == 0)
            {
                return;
            }

            UpdateProgress(Translation.Txt(CLASS_NAME, "ProgressDlgSaving", "Updating missing node references"));

            var newNodeRefsDictionary = new Dictionary<string, Guid>();
            // One query resolves all missing keys at once; if the database holds several live rows
            // with one key, the last row read wins.
            var keysAndIds = _dbContext.NODE
                .Where(node => _missingNodesKeys.Contains(node.OBJ_Key) && node.OBJ_Deleted == null)
                .Select(node => new { Id = node.OBJ_PK, Key = node.OBJ_Key });
            foreach (var rec in keysAndIds)
                newNodeRefsDictionary[rec.Key] = rec.Id;

            int commitCounter = 0;
            foreach (var secNodeRef in _sectionsMissingNodeReference)
            {
                var section = secNodeRef.Section;
                // A key that is still not found leaves that reference unchanged.
                if (!string.IsNullOrEmpty(secNodeRef.FromNodeKey)
                    && newNodeRefsDictionary.TryGetValue(secNodeRef.FromNodeKey, out var fromNodeId))
                {
                    section.OBJ_FromNode_REF = fromNodeId;
                }
                if (!string.IsNullOrEmpty(secNodeRef.ToNodeKey)
                    && newNodeRefsDictionary.TryGetValue(secNodeRef.ToNodeKey, out var toNodeId))
                {
                    section.OBJ_ToNode_REF = toNodeId;
                }

                _itemsProcessed += 1;
                commitCounter++;

                // commitCounter forces a save after the last section, whatever the overall counter
                // is.
                if (CommitThresholdReached(_itemsProcessed) || commitCounter == _sectionsMissingNodeReference.Count)
                {
                    _dbContext.SaveChanges(false);
                }

                UpdateProgress();
            }
        }


        /// <summary>
        /// Spreads messages to all connected applications
        /// </summary>
        private void SpreadMessages()
        {
            UpdateProgress(Translation.Txt(CLASS_NAME, "ProgressDlgRefreshing", "Refreshing connected applications"));

            // Switches the dialog to a marquee bar for the message step, which reports no item
            // counts.
            RunOnUiThread(() =>
            {
                _progressDialog.EnableMarquee();
            });

            // Any operation other than ModifyOrInsert is reported as batchdelete.
            var batchOperation = _batchOperation == BatchOperation.ModifyOrInsert ? "batch" : "batchdelete";
            _logger.Debug(
                "MQ batch spreading. BatchId={0}, Operation={1}, Updated={2}, Inserted={3}, Relative={4}, Deleted={5}",
                _batchId,
                batchOperation,
                _updatedObjects.Count,
                _insertedObjects.Count,
                _relativeObjectsCreated.Count,
                _deletedObjects.Count);

            // The payload holds, in order, the batch id, the parsed types, all touched objects,
            // the operation name and the origin application id.
            Messaging.SpreadMessage(
                this,
                Messages.BusinessObjectsBatchReceived,
                new object[]
                { _batchId,
                    _typesInBatch.ToList(),
                    _updatedObjects
                        .Concat(_insertedObjects)
                        .Concat(_relativeObjectsCreated)
                        .Concat(_deletedObjects).ToList(),
                    batchOperation,
                    _originApplicationId
                }
            );
        }
        private bool CommitThresholdReached(int count)
        {
            // True for 0 and for every multiple of 1000, such as 1000 or 2000. Callers save per
            // item when it is true and at the end of a step when it is false, so a step that ends
            // exactly on a multiple is not saved twice.
            return count % COMMIT_THRESHOLD == 0;
        }

        private void UpdateProgress(string message = null)
        {
            // Truncated percentage of _totalToProcess; for example, 3 of 400 gives 0 and 4 of 400
            // gives 1.
            var currProgress = (int)(((double)_itemsProcessed / (double)_totalToProcess) * 100.0);

            // Without a message, the dialog is only updated when the whole-percent value changes.
            // With 400 items, moving from 3 to 4 goes from 0 to 1 and updates; moving from 4 to 5
            // stays at 1 and returns.
            if (message == null && currProgress - (int)(((double)(_itemsProcessed - 1) / (double)_totalToProcess) * 100.0) == 0)
            {
                return;
            }

            RunOnUiThread(() =>
            {
                _progressDialog.Progesss = currProgress;
                if (message != null)
                {
                    _progressDialog.Message = message;
                }

            });
        }

        private void RunOnUiThread(Action action)
        {
            // UI work is dropped without notice when the owner form is missing, disposed or has no
            // window handle.
            if (_ownerForm == null || _ownerForm.IsDisposed || !_ownerForm.IsHandleCreated)
            {
                return;
            }

            if (_ownerForm.InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has run the action.
                _ownerForm.Invoke(action);
                return;
            }

            action();
        }


        /// <summary>
        /// Creates the new object of current type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T CreateNewObject<T>(MQEntity mqEntity) where T : EntityObject
        {
            // The instance is only used to pick the type. Nodes and sections are replaced by
            // project-created objects, while other types, such as measurements, are returned as
            // the plain new instance.
            EntityObject entityObject = (EntityObject)Activator.CreateInstance(typeof(T));
            switch (entityObject)
            {
                case NODE node:
                    entityObject = CreateNewNode(mqEntity);
                    break;
                case SECTION section:
                    entityObject = CreateNewSection(mqEntity);
                    break;
            }

            return (T)(object)entityObject;
        }

        /// <summary>
        /// Creates the related objects if needed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="newDbObject">New database object.</param>
        private void CreateRelatedObjectsIfNeeded<T>(T newDbObject) where T : EntityObject
        {
            // First throws when the new object has no inspection.
            switch (newDbObject)
            {
                case SECTION section:
                    _relativeObjectsCreated.Add(section.SECINSP.First());
                    break;
                case NODE node:
                    _relativeObjectsCreated.Add(node.NODINSP.First());
                    _relativeObjectsCreated.AddRange(node.NODPART);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Creates the new section
        /// </summary>
        /// <returns></returns>
        private SECTION CreateNewSection(MQEntity mqEntity)
        {
            // Node references are resolved first, because the default key may be built from the
            // nodes' asset numbers.
            var mqSection = (MQSection)mqEntity;
            SetNodesRefsOrMarkAsMissing(mqSection, out MQNode mqFromNode, out MQNode mqToNode);

            // set section key when is empty
            if (String.IsNullOrEmpty(mqSection.OBJ_Key))
            {
                DefaultSectionKey(mqSection, mqFromNode, mqToNode);
            }

            // if -> unable to create section key
            if (String.IsNullOrEmpty(mqSection.OBJ_Key))
            {
                return null;
            }

            // A section of type LAT is created with the first creator flag set.
            var isLatSection = mqSection.OBJ_Type == "LAT";
            var section = WCProject.CurrentProject.ObjectCreator.NewSection(isLatSection, false, "TVI");

            section.OBJ_Key = mqSection.OBJ_Key;
            section.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
            section.OBJ_SortOrder = WCProject.CurrentProject.GetNextSectionSortOrder();
            section.OBJ_Unit = _mqHandler.DefaultSectionUnit;
            // A new section whose node references stay unresolved joins the missing-reference
            // pass.
            MarkSectionForNodeRefUpdate(mqSection, section);

            return section;
        }

        private void MarkSectionForNodeRefUpdate(MQSection mqSection, SECTION efSection)
        {
            // A reference counts as missing when it has no value but a key was given for it.
            if ((!mqSection.OBJ_FromNode_REF.HasValue && !String.IsNullOrEmpty(mqSection.nodeFromKey)) ||
                (!mqSection.OBJ_ToNode_REF.HasValue && !String.IsNullOrEmpty(mqSection.nodeToKey)))
            {
                _sectionsMissingNodeReference.Add(
                    new SectionNodesRef
                    {
                        Section = efSection,
                        FromNodeKey = mqSection.nodeFromKey,
                        ToNodeKey = mqSection.nodeToKey
                    });

                // Grows the progress total by one for the extra pass over this section.
                _totalToProcess += 1;
            }
        }

        /// <summary>
        /// Builds and sets default section key to mq section
        /// </summary>
        /// <param name="mqSection"></param>
        private void DefaultSectionKey(MQSection mqSection, MQNode mqFromNode, MQNode mqToNode)
        {
            // Asset numbers come from the batch nodes first and from the database otherwise.
            string fromNodeAssetNumber = mqFromNode?.OBJ_AssetNumber;
            if (string.IsNullOrEmpty(fromNodeAssetNumber))
            {
                fromNodeAssetNumber = TryGetNodeAssetNumber(mqSection.fromNode_ref, mqSection.nodeFromKey);
            }

            string toNodeAssetNumber = mqToNode?.OBJ_AssetNumber;
            if (string.IsNullOrEmpty(toNodeAssetNumber))
            {
                toNodeAssetNumber = TryGetNodeAssetNumber(mqSection.toNode_ref, mqSection.nodeToKey);
            }

            var prepareData = PrepareDataForSectionDefaultKey(mqSection, fromNodeAssetNumber, toNodeAssetNumber);

            // An asset number given in the batch is kept; only a blank one is replaced by the
            // default.
            if (string.IsNullOrWhiteSpace(mqSection.OBJ_AssetNumber))
            {
                mqSection.OBJ_AssetNumber = ProjectInstance.GetDefaultSectionAssetNumber(
                    prepareData,
                    mqSection.OBJ_Type == "LAT");
            }

            mqSection.OBJ_Key = ProjectInstance.GetDefaultSectionKey(
                prepareData,
                mqSection.OBJ_Type == "LAT");
        }

        private void SetNodesRefsOrMarkAsMissing(MQSection mqSection, out MQNode mqFromNode, out MQNode mqToNode)
        {
            // Matches a batch node by a non-empty id or by key. Only a match with a non-empty
            // OBJ_PK sets the reference, using that node's m_id; otherwise a given key is queued
            // as missing.
            mqFromNode = _nodes.Where(nod => (nod.OBJ_PK != Guid.Empty && nod.OBJ_PK == mqSection.fromNode_ref) ||
                                          nod.OBJ_Key == mqSection.nodeFromKey).FirstOrDefault();
            if (mqFromNode != null && mqFromNode.OBJ_PK != Guid.Empty)
            {
                mqSection.OBJ_FromNode_REF = mqFromNode.m_id;
            }
            else if (!String.IsNullOrEmpty(mqSection.nodeFromKey))
            {
                // Node could not be found within this import batch, node key is used in the section, try to resolve references
                _missingNodesKeys.Add(mqSection.nodeFromKey);
            }

            mqToNode = _nodes.Where(nod => (nod.OBJ_PK != Guid.Empty && nod.OBJ_PK == mqSection.toNode_ref) ||
                                        nod.OBJ_Key == mqSection.nodeToKey).FirstOrDefault();
            if (mqToNode != null && mqToNode.OBJ_PK != Guid.Empty)
            {
                mqSection.OBJ_ToNode_REF = mqToNode.m_id;
            }
            else if (!String.IsNullOrEmpty(mqSection.nodeToKey))
            {
                // Node could not be found within this import batch, node key is used in the section, try to resolve references
                _missingNodesKeys.Add(mqSection.nodeToKey);
            }
        }

        private string TryGetNodeAssetNumber(Guid nodeId, string nodeKey)
        {
            // Matches by id or by key in one query and takes the first row, without a deleted
            // filter.
            var node = _dbContext.NODE.Where(nod => nod.OBJ_PK == nodeId || nod.OBJ_Key == nodeKey).FirstOrDefault();
            return node?.OBJ_AssetNumber;
        }

        /// <summary>
        /// Creates the new node
        /// </summary>
        /// <returns></returns>
        private NODE CreateNewNode(MQEntity mqEntity)
        {
            var mqNode = (MQNode)mqEntity;
            // When the batch gave no key, a default key is built from group, asset number and
            // group number. If the key is still empty, the node is skipped.
            if (String.IsNullOrEmpty(mqNode.OBJ_Key))
            {
                mqNode.OBJ_Key = ProjectInstance.GetDefaultNodeKey(PrepareDefaultNodeKey(mqNode));
            }

            if (String.IsNullOrEmpty(mqNode.OBJ_Key))
            {
                return null;
            }

            var node = WCProject.CurrentProject.ObjectCreator.NewNode(mqNode.OBJ_Type, true, false, "TVI");

            node.OBJ_Key = mqNode.OBJ_Key;
            node.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
            node.OBJ_SortOrder = WCProject.CurrentProject.GetNextNodeSortOrder();

            // Keeps the batch's id for the new row, or writes the creator's new id back into the
            // batch node so later section lookups can use it.
            if (mqNode.m_id != Guid.Empty)
            {
                node.OBJ_PK = mqNode.m_id;
            }
            else
            {
                mqNode.m_id = node.OBJ_PK;
            }

            return node;
        }

        private Dictionary<string, string> PrepareDefaultNodeKey(MQNode node)
        {
            return new Dictionary<string, string>
            {
                { "OBJ_Group", node.OBJ_Group },
                { "OBJ_AssetNumber", node.OBJ_AssetNumber },
                { "OBJ_GroupNo", node.OBJ_GroupNo }
            };
        }

        private Dictionary<string, string> PrepareDataForSectionDefaultKey(MQSection section, string fromNodeAssetNumber, string toNodeAssetNumber)
        {
            // Arrived section is not saved yet to DB, that's why the DB SQL function cannot help with PLR suffix.
            // It gets a PLR suffix from target node in PRJ_SuffixMode = 4 (PlrSuffixAuto) mode and saves it to the object.
            // Other PRJ_SuffixMode are resolved with the SQL function.
            if (ProjectInstance.GetAutonamingFormat() == AutoNameFormat.PlrSuffixAuto)
            {
                section.OBJ_PLRSuffix = AutoNamingTools.DefaultPlrSuffix(section.nodeFromKey, _dbContext) ?? section.OBJ_PLRSuffix;
            }

            var prepareData = new Dictionary<string, string>
            {
                { "OBJ_FromNode_REF", section.nodeFromKey },
                { "OBJ_ToNode_REF", section.nodeToKey },
                { "OBJ_FromNode_REF.OBJ_AssetNumber", fromNodeAssetNumber },
                { "OBJ_ToNode_REF.OBJ_AssetNumber", toNodeAssetNumber },
                { "OBJ_GroupNo", section.OBJ_GroupNo },
                { "OBJ_PLRSuffix", section.OBJ_PLRSuffix },
                { "OBJ_Group", section.OBJ_Group },
                { "OBJ_AssetNumber", section.OBJ_AssetNumber }
            };

            // Start and end node references are added only when the project's naming for this
            // section type uses them.
            if (ProjectInstance.HasStartEndNodeReference(section.OBJ_Type == "LAT"))
            {
                prepareData.AddStartEndNodeReferencesFromMqSection(section, section.nodeFromKey, section.nodeToKey);
            }
            return prepareData;
        }

        /// <summary>
        /// Parses data by tag name
        /// </summary>
        /// <param name="reader">xml reader</param>
        private void ParseData(XmlReader reader)
        {
            // Tag names not listed here are ignored.
            switch (reader.Name)
            {
                case "batchdelete":
                    _batchOperation = BatchOperation.Delete;
                    break;

                case "BatchId":
                    // Moves to the text content before reading it. Guid.Parse throws on a
                    // malformed id, which faults the whole batch.
                    reader.Read();
                    _batchId = Guid.Parse(reader.ReadContentAsString());

                    break;

                case "Node":
                    ParseNode(reader);
                    break;

                case "Section":
                    ParseSection(reader);
                    break;

                case "SectionInspection":
                    ParseEntity(reader, _inspections, typeof(SECINSP));
                    break;

                case "SectionObservation":
                    ParseEntity(reader, _observations, typeof(SECOBS));
                    break;

                case "NodeInspection":
                    ParseEntity(reader, _nodeInspections, typeof(NODINSP));
                    break;

                case "NodeObservation":
                    ParseEntity(reader, _nodeObservations, typeof(NODOBS));
                    break;

                case "JobPosition":
                    ParseEntity(reader, _jobPositions, typeof(JOBPOS));
                    break;

                case "SectionMeasurement":
                    ParseEntity(reader, _sectionMeasurements, typeof(SECMES));
                    break;
            }
        }

        private void ParseEntity<TMqEntity>(XmlReader reader, Dictionary<Guid, TMqEntity> mqEntities, Type entityObjectType) where TMqEntity : MQEntity
        {
            // The type is recorded even when the entity replaces an earlier one with the same id.
            var entity = ParseMQEntity<TMqEntity>(reader);
            mqEntities[entity.m_id] = entity;
            _typesInBatch.Add(entityObjectType);
        }

        private T ParseMQEntity<T>(XmlReader reader) where T : MQEntity
        {
            var entity = Activator.CreateInstance<T>();
            // Set before ReadFromXML, so reading already sees it.
            entity.OnlyModified = true;
            entity.ReadFromXML(reader);
            return entity;
        }

        private void ParseNode(XmlReader reader)
        {
            var node = ParseMQEntity<MQNode>(reader);

            // A node whose key repeats an earlier one is dropped and logged once in _errors; the
            // first occurrence is kept.
            if (node.OBJ_Key != null)
            {
                if (_nodes.Any(nod => nod.OBJ_Key == node.OBJ_Key))
                {
                    if (!_errors.ContainsKey(node.OBJ_Key))
                    {
                        _errors.Add(node.OBJ_Key, $"Duplicated node key: \"{node.OBJ_Key}\"");
                    }

                    return;
                }
            }
            // The same applies to a repeated non-empty OBJ_PK, checked only once the key has
            // passed.
            if (node.OBJ_PK != Guid.Empty)
            {
                if (_nodes.Any(nod => nod.OBJ_PK == node.OBJ_PK))
                {
                    if (!_errors.ContainsKey(node.OBJ_PK.ToString()))
                    {
                        _errors.Add(node.OBJ_PK.ToString(), $"Duplicated node id: \"{node.OBJ_PK}\"");
                    }

                    return;
                }
            }

            _nodes.Add(node);
            _typesInBatch.Add(typeof(NODE));
        }

        private void ParseSection(XmlReader reader)
        {
            // Unlike nodes, sections are not checked for duplicates.
            _sections.Add(ParseMQEntity<MQSection>(reader));
            _typesInBatch.Add(typeof(SECTION));
        }
    }
}
