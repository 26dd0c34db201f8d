/*
 * Keeps an in-memory GIS model synchronised with a connected application over a message
 * communication service, and relays that service's events as its own. Received transmissions are
 * queued onto a single background worker that runs them in order. Each one is applied to the
 * GisData model, and unless it only echoes this connector's own changes, a ShapeGenerator
 * recomputes dependent shapes and sends them back. A payload cache and a set of pending node shape
 * resets sit between sending and the echo that confirms a send. A generation counter, bumped by
 * start, stop and dispose, lets queued work notice that its session has ended and stop.
 */
using System.Diagnostics.CodeAnalysis;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.MQ.Serialization;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem;
using TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Features.JoinSections;
using TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using PeldeVex.Features.Measurement;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    /// <summary>
    /// Main API class.
    /// </summary>
    public class VxConnector : IVxConnector, IGisData, IDisposable
    {
        #region Variables

        /// <summary>
        /// Object for communication via messages.
        /// </summary>
        protected IMessageCommunicationService _communicationService;

        /// <summary>
        /// Holds all gis data.
        /// </summary>
        private GisData _gisData;
        /// <summary>
        /// Compared ordinally with a change set's ChangeOriginApp to tell this connector's own
        /// echoes from changes made by other applications.
        /// </summary>
        private readonly string _appID;

        /// <summary>
        /// Current operations with Features (Join, Split etc.)
        /// </summary>
        private FeaturesHandler _features;

        /// <summary>
        /// Passed to the communication service each time StartCommunication runs.
        /// </summary>
        private ConnectedApplicationType _connectedApplication;
        /// <summary>
        /// Volatile because the background work queue reads it on another thread.
        /// StartCommunication clears it; StopCommunication and Dispose set it.
        /// </summary>
        private volatile bool _isStopping;
        /// <summary>
        /// Incremented by StartCommunication, StopCommunication and Dispose. Handlers capture its
        /// value when an event arrives, and queued work compares the captured value with the
        /// current one. Example: an event captured 3, then StopCommunication raised it to 4, so the
        /// queued work returns without applying anything.
        /// </summary>
        private int _communicationGeneration;
        /// <summary>
        /// Created on the first GetGridDataProvider call and reused afterwards.
        /// </summary>
        private VxGridDataProvider _gridDataProvider;

        #endregion

        #region Events

        /// <summary>
        /// Relayed from the communication service with the service's sender, not this connector.
        /// </summary>
        public virtual event EventHandler ConnectionLost;

        public virtual event EventHandler ReinitializeRequired;

        /// <summary>
        /// Raised by ClearVXData when the full model is cleared, not only asset data.
        /// </summary>
        public virtual event EventHandler VxDataCleared;

        /// <summary>
        /// Raised by ClearVXData when only asset data is cleared, which happens when the project is
        /// closed or the section page changes.
        /// </summary>
        public virtual event EventHandler VxLayerDataCleared;

        /// <summary>
        /// Raised after a transmission is applied, once for each received section measurement that
        /// is new, or whose inspection, method or shape text differs from the stored one.
        /// </summary>
        public virtual event EventHandler<ReceivedSectionMeasurementEventArgs> SectionMeasurementAdded;

        /// <summary>
        /// If true new entites are ready to read
        /// </summary>
        public virtual event EventHandler<UpdateReadyEventArgs> UpdateReady;

        /// <summary>
        /// Raised in two ways: relayed from the communication service, and by
        /// DistanceChangedHandler from a DistanceChanged message.
        /// </summary>
        public virtual event EventHandler<SelectedEntityEventArgs> EntitySelectedInVx;

        /// <summary>
        /// Raised when the visibility update or a received transmission yields deleted objects from
        /// the model.
        /// </summary>
        public virtual event EventHandler<DeletedEntitiesEventArgs> DeletedEntites;

        public virtual event EventHandler<ReceivedVisibleRowKeysEventArgs> ReceivedVisibleRowKeys;

        public virtual event EventHandler<ReceivedThemeEventArgs> ReceivedTheme;

        /// <summary>
        /// Raised only after the model's geoareas have been cleared.
        /// </summary>
        public virtual event EventHandler ReinitializeGeoareaRequired;

        /// <summary>
        /// Relayed after a faulted batch has dropped the pending cache payloads and pending node
        /// resets.
        /// </summary>
        public virtual event EventHandler<BatchProcessingEventArgs> BatchProcessing;

        /// <summary>
        /// Raised after asset data has been cleared, so subscribers see an already emptied model.
        /// </summary>
        public virtual event EventHandler SectionPageChangedInVX;

        public virtual event EventHandler InitPhaseStarted;

        public virtual event EventHandler InitPhaseCompleted;

        public virtual event EventHandler MessageReceivingPhaseStarted;

        public virtual event EventHandler MessageReceivingPhaseCompleted;

        /// <summary>
        /// Raised before topology arrangement only when some node has a shape with no points or
        /// some section has neither node reference. Setting Cancel skips the arrangement, and a
        /// changed NodesToSet value is read back afterwards.
        /// </summary>
        public virtual event EventHandler<BeforeArrangeTopologyEventArgs> BeforeArrangeTopology;

        #endregion

        #region API

        /// <summary>
        /// Uses a communication service from the factory and chains to the main constructor.
        /// </summary>
        public VxConnector(string applicationID, ConnectedApplicationType connectedApplication = ConnectedApplicationType.NotDefined)
            : this(MessageCommunicationFactory.Create(), applicationID, connectedApplication)
        {

        }

        /// <summary>
        /// Wraps the factory service in one that applies the given coordinate converter, then
        /// chains to the main constructor.
        /// </summary>
        public VxConnector(string applicationID, ICoordinateSystemConverter coordinateConverter, ConnectedApplicationType connectedApplication = ConnectedApplicationType.NotDefined)
            : this(new MessageCommunicationServiceWithConverter(MessageCommunicationFactory.Create(), coordinateConverter), applicationID, connectedApplication)
        {

        }

        /// <summary>
        /// Merged with options that arrive from the connected application. Each ShapeGenerator this
        /// class creates reads them.
        /// </summary>
        public GeneratorOptions GeneratorOptions { get; } = new GeneratorOptions();

        /// <summary>
        /// Called in registration order for every received message; DistanceChangedHandler is
        /// registered first, by the constructor.
        /// </summary>
        private readonly List<Action<string[], MQMessage>> _externalHandlers = new List<Action<string[], MQMessage>>();
        /// <summary>
        /// Single-slot semaphore shared by generated-entity sending and cache updates, so
        /// confirming or invalidating cache entries never interleaves with remembering new pending
        /// payloads.
        /// </summary>
        private readonly SemaphoreSlim _generatedEntitiesSendLock = new SemaphoreSlim(1, 1);
        private readonly object _receivedWorkQueueLock = new object();
        private readonly Queue<Func<Task>> _receivedWorkQueue = new Queue<Func<Task>>();
        /// <summary>
        /// Remembers payloads that were sent. They stay pending until this connector's own echo
        /// confirms them, and confirmed ones let later identical generated sends be suppressed.
        /// </summary>
        private readonly GeneratedEntityPayloadCache _generatedEntityPayloadCache = new GeneratedEntityPayloadCache();
        private readonly object _nodeShapeResetLock = new object();
        /// <summary>
        /// Ids of nodes whose shape was sent as blank. The local shape is cleared only when this
        /// connector's own echo for that node arrives.
        /// </summary>
        private readonly HashSet<Guid> _pendingNodeShapeResets = new HashSet<Guid>();
        /// <summary>
        /// Set by StartCommunication and passed to the first shape calculation after external
        /// changes, which then clears it, so only that one calculation runs with it set.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Read and written only under _receivedWorkQueueLock; true while a processor task owns the
        /// queue.
        /// </summary>
        private bool _isReceivedWorkProcessorRunning;

        /// <summary>
        /// Order matters here: the service must be set before Initialize subscribes to it,
        /// LayerFieldsPovider must exist before Initialize hands it to GisData and the restriction
        /// event, and FeaturesHandler is built last because it takes the _gisData that Initialize
        /// creates.
        /// </summary>
        public VxConnector(IMessageCommunicationService communicationService, string applicationID, ConnectedApplicationType connectedApplication = ConnectedApplicationType.NotDefined)
        {
            _communicationService = communicationService;
            // TemplateDirectory is static, so a default set here also holds for every other user
            // of the catalog provider. It is filled only while unset or whitespace.
            if (string.IsNullOrWhiteSpace(TemplateCatalogProvider.TemplateDirectory))
            {
                // The default is a Common\Templates path inside a vendor folder under the
                // machine's common documents folder.
                TemplateCatalogProvider.TemplateDirectory = Path.Combine(
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX"),
                    "Common",
                    "Templates");
            }

            _appID = applicationID;
            // The service gets the same id, so messages it sends carry the id that IsOwnEcho later
            // compares against.
            _communicationService.ApplicationId = applicationID;
            _connectedApplication = connectedApplication;
            LayerFieldsPovider = new LayerFieldsProvider();
            Initialize();

            // Runs for every received message but exits at once unless some path part is
            // DistanceChanged.
            RegisterCommunicationHandler(DistanceChangedHandler);

            _features = new FeaturesHandler(this, _communicationService, _gisData);
        }

        /// <summary>
        /// Reads frame 1 of the message as XML and turns it into a selection event, for a
        /// measurement or for an inspection at a distance.
        /// </summary>
        private void DistanceChangedHandler(string[] pathParts, MQMessage mqMessage)
        {
            // True when no part equals DistanceChanged, which includes an empty path array.
            if (pathParts.All(p => p != "DistanceChanged"))
            {
                return;
            }

            // Parse and raise SelectedEntityEventArgs if needed
            XMLMessageParser.ParseWith(mqMessage.frames[1].data, reader =>
            {
                // Defaults stay when an element is missing: the flag false, distance -1 and both
                // ids Guid.Empty.
                bool isDistanceFromMeasurment = false;
                double distance = -1;
                Guid inspectionId = new Guid();
                Guid measurementId = new Guid();
                // ReadToFollowing only moves forward, so the elements must come in this order. One
                // that comes before an element already read is not found. Read steps into the text
                // content before it is read.
                if (reader.ReadToFollowing("isDistanceFromMeasurment"))
                {
                    reader.Read();
                    isDistanceFromMeasurment = reader.ReadContentAsBoolean();
                }
                if (reader.ReadToFollowing("distance"))
                {
                    reader.Read();
                    distance = reader.ReadContentAsDouble();
                }
                if (reader.ReadToFollowing("inspectionId"))
                {
                    reader.Read();
                    // When parsing fails, TryParse leaves Guid.Empty rather than throwing.
                    Guid.TryParse(reader.ReadContentAsString(), out inspectionId);
                }
                if (reader.ReadToFollowing("measurementId"))
                {
                    reader.Read();
                    Guid.TryParse(reader.ReadContentAsString(), out measurementId);
                }

                SelectedEntityEventArgs eventData = null;
                // The flag chooses which id is reported; only the inspection case carries the
                // distance. Example: flag true with measurementId M gives EntityId M, type
                // SectionMeasurement, and no distance set.
                if (isDistanceFromMeasurment)
                {
                    eventData = new SelectedEntityEventArgs
                    {
                        EntityId = measurementId,
                        EntityType = EntityType.SectionMeasurement
                    };
                }
                else
                {
                    eventData = new SelectedEntityEventArgs
                    {
                        EntityId = inspectionId,
                        EntityType = EntityType.SectionInspection,
                        Distance = distance
                    };
                }
                // Raised on whatever thread delivered the message.
                EntitySelectedInVx?.Invoke(this, eventData);
            });
        }

        /// <summary>
        /// True if application is in viewer mode <b>or</b> acts as a viewer (for example Map Viewer is always acting as a viewer) 
        /// </summary>
        public bool IsViewerMode { get; set; }

        public bool IsConnected => _communicationService.IsConnectedToVx;

        public LayerFieldsProvider LayerFieldsPovider { get; }

        /// <summary>
        /// Reads through the current GisData, which Initialize replaces with a new instance each
        /// time it runs.
        /// </summary>
        public Project Project => _gisData.Project;

        public List<IGisObject> GisObjectsWithoutShape(EntityType type)
        {
            return _gisData.GetObjectsWithoutShape(type);
        }

        public List<IGisObject> GisObjectsWithoutOrZeroShape(EntityType type)
        {
            return _gisData.GetObjectsWithoutOrZeroShape(type);
        }

        /// <summary>
        /// Use to map relative path to filename in Vx
        /// Like /Images/img_3322.jpg -> filename.jpg 
        /// </summary>
        public string ServerName { get; set; }

        internal GisData GisData => _gisData;

        public DateRangeModel VisibleInspecationDateRange => _gisData.VisibleInspectionDateRange;

        public bool ArrangeTopology { get; set; }

        public void ReadRemediationMessages()
        {
            _communicationService.ReadRemediationMessages();
        }

        public void StopReadingRemediationMessages()
        {
            // The service stops reading before the remediation data is cleared, so no remediation
            // message arrives after the clear.
            _communicationService.StopReadingRemediationMessages();
            _gisData.ClearRemediationData();
        }

        /// <summary>
        /// Set timeout to wait for Vx Connection.
        /// Connect to Vx.
        /// ApplicationID is set in constructor.
        /// </summary>
        public virtual void StartCommunication(TimeSpan timeout = default(TimeSpan))
        {
            // The generation is bumped first so work still queued from an earlier session becomes
            // stale. The stop flag is cleared and _initializing set before the service starts
            // delivering data.
            Interlocked.Increment(ref _communicationGeneration);
            _isStopping = false;
            _initializing = true;
            _communicationService.StartCommunication(_connectedApplication, timeout);
        }

        /// <summary>
        /// Stops communication.
        /// Clear Project data.
        /// </summary>
        public void StopCommunication()
        {
            // The stop flag is set before the service is stopped, so a transmission callback that
            // races with the stop returns early instead of queuing work. The model and layer
            // fields are then cleared, which raises VxDataCleared.
            _isStopping = true;
            Interlocked.Increment(ref _communicationGeneration);
            _communicationService.StopCommunication();
            ClearVXData();
            LayerFieldsPovider.Clear();
        }

        /// <summary>
        /// Returns entites connected to the one provided.
        /// Example: Section -> Inspection
        /// </summary>
        /// <param name="upstream">Returned entites are connected in the direction of water flows when parameter is setted to True. Otherwise it's reversed.</param>
        public List<IGisObject> GetConnectedEntites(IGisObject entity, bool upstream)
        {
            // Delegates to FeaturesHandler; upstream follows the water flow direction as the
            // summary describes.
            return _features.GetConnectedEntities(entity, upstream);
        }

        /// <summary>
        /// returns entites modified or added after
        /// the recent call.
        /// </summary>
        /// <returns></returns>
        public DataPackage GetUpdated()
        {
            // Unmarks the update flag as it reads, so each change is returned once.
            // RaiseUpdateReadyIfNeeded calls this too, so a caller that calls it directly takes
            // changes that UpdateReady would otherwise have carried.
            var result = _gisData.GetUpdatePackageAndUnmarkFlag();
            return result;
        }

        public void SetConnectionData(IPAddress mQIp, int? mQPort)
        {
            // Throws while connected; the service address can only change between sessions.
            if (_communicationService.IsConnectedToVx)
            {
                throw new Exception("Can't change connection settings while connection is active");
            }
            _communicationService.SetConnectionData(mQIp, mQPort);
        }

        public void Dispose()
        {
            // Marks the connector as stopping and bumps the generation so queued work ends. Unlike
            // StopCommunication it leaves the model data in place.
            _isStopping = true;
            Interlocked.Increment(ref _communicationGeneration);
            _communicationService.Dispose();
        }

        public void UpdateProjectCoordinateSystem(string coordinateSystem)
        {
            // Builds a project entity marked OnlyModified with only the project's id, key and new
            // coordinate system, and sends it as a modification.
            var data = new MQProject
            {
                OnlyModified = true,
                PRJ_PK = _gisData.Project.Id,
                PRJ_Key = _gisData.Project.Key,
                PRJ_SystemCoordinate = coordinateSystem
            };

            _communicationService.SendModifyEntityMessage(data);
        }

        public void SendMeasurementProgressToValvaRiaVX(EntityType type, Dictionary<string, dynamic> fieldsValues)
        {
            // Sent as built, without filling the id by key, restoring shapes or expanding
            // referenced shapes.
            var entity = DTOFactory.PrepareEntity(type, fieldsValues);
            _communicationService.SendModifyEntityMessage(entity);
        }

        /// <summary>
        /// Create entity from given DTO and do not invoke new data for gis service.
        /// Invokes 'New shape' update for Vx.
        /// </summary>
        public void SendToValvaRiaVX(EntityType type, Dictionary<string, dynamic> fieldsValues, MQTransaction transaction = null)
        {
            // Builds the entity, fills a missing id from its key, restores a section shape if
            // needed, then either sends it alone or expands it into referenced shape updates.
            var entity = DTOFactory.PrepareEntity(type, fieldsValues);

            //If id is not provided use Key to set it
            if (entity.m_id == Guid.Empty)
            {
                // Only nodes and sections are looked up by key; for other types, and for keys not
                // in the model, the id stays empty.
                FillIdByKey(entity);
            }
            // Runs after the id lookup, because the restore finds the current section by id.
            RestoreSectionShapeWhenOffsetsWerePersisted(entity);
            // An entity that still has no id is sent by itself with no referenced shape
            // calculation.
            if (entity.m_id == Guid.Empty)
            {
                _communicationService.SendModifyEntityMessage(entity, transaction);
            }
            else
            {
                // ShapeGenerator works out the entities whose shapes depend on this one. The
                // logged list is what is actually sent.
                var modifiedEntites = PrepareUpdateForReferencedShapes(entity);
                Logger.Get<VxConnector>().Debug(
                    "SendToValvaRiaVX expanded. InputEntity={0}:{1}, OutputEntityCount={2}, Entities={3}",
                    entity.GetTableName(),
                    entity.m_id,
                    modifiedEntites.Count(),
                    string.Join(",", modifiedEntites.Select(item =>
                        $"{item.GetTableName()}:{item.m_id}:shape={ShapeTraceFormatter.GetHash(item.GetShape())}")));
                // Goes through SendModifiedEntities so node reset tracking and the payload cache
                // stay consistent with the send.
                SendModifiedEntities(modifiedEntites.ToList(), transaction);
            }
        }

        public void SendBatchToValvaRiaVX(UpdateBatch batch)
        {
            // Builds a type:pk:shape-hash trace string for each entry; it is used only for
            // logging.
            var calledFrom = string.Join(",", batch.SelectMany((EntityType type) => batch[type].Select((fields) =>
            {
                fields.TryGetValue("OBJ_PK", out var pk);
                fields.TryGetValue("OBJ_Shape_WKT", out var shape);
                return $"{type}:{pk}:shape={ShapeTraceFormatter.GetHash(shape as string)}";
            })));

            Logger.Get<VxConnector>().Debug(
                "UpdateBatch requested. EntityCount={0}, Entities={1}",
                batch.SelectMany((type) => batch[type]).Count(),
                calledFrom);

            List<MQEntity> entities = new List<MQEntity>();
            foreach (var entityType in batch)
            {
                string shapeFieldName;
                // Types with no shape field mapping are never expanded into referenced shape
                // updates.
                bool hasShapeFieldName = EntityShapeFieldMapping.ShapeFields.TryGetValue(entityType, out shapeFieldName);
                foreach (var fields in batch[entityType])
                {
                    var entity = DTOFactory.PrepareEntity(entityType, fields);
                    RestoreSectionShapeWhenOffsetsWerePersisted(entity);
                    entities.Add(entity);
                    // Expansion happens only for an entity with an id whose fields carry a
                    // non-null value under its shape field; entities that change other fields are
                    // sent alone.
                    if (entity.m_id != Guid.Empty && hasShapeFieldName && fields.ContainsKey(shapeFieldName) && fields[shapeFieldName] != null)
                    {
                        entities.AddRange(PrepareUpdateForReferencedShapes(entity));
                    }
                }
            }

            // XML serialization of each entity is used below as part of its identity for exact
            // duplicate detection.
            var serializer = MessageSerializerFactory.Create(MessageSerializerFactory.SerializationType.Xml);
            var distinctEntities = new List<MQEntity>();
            var distinctPayloads = new HashSet<string>();

            foreach (var entity in entities)
            {
                // Entities without an id are always kept, even when identical.
                if (entity.m_id == Guid.Empty)
                {
                    distinctEntities.Add(entity);
                    continue;
                }

                // The key joins the runtime type, the id and the serialized modify payload. Only
                // truly identical entries collapse, and the first one keeps its place. Example: a
                // section added once from the batch and once by expansion with the same shape
                // gives one entry; with different shapes both are kept.
                var payloadKey = $"{entity.GetType().FullName}|{entity.m_id}|{serializer.SerializeEntity("modify", entity)}";
                if (distinctPayloads.Add(payloadKey))
                {
                    distinctEntities.Add(entity);
                }
            }

            Logger.Get<VxConnector>().Debug(
                "UpdateBatch expanded. InputEntityCount={0}, OutputEntityCount={1}, RemovedExactDuplicates={2}",
                entities.Count,
                distinctEntities.Count,
                entities.Count - distinctEntities.Count);

            // Sent with no transaction, so the payload cache records the entities as pending.
            SendModifiedEntities(distinctEntities);
        }

        /// <summary>
        /// Changes the given entity in place. It acts only on a section whose WKT is not blank and
        /// whose current model section reports that WKT as its shape without offsets; the current
        /// shape is then written back and an error is logged.
        /// </summary>
        private void RestoreSectionShapeWhenOffsetsWerePersisted(MQEntity entity)
        {
            if (!(entity is MQSection section) || string.IsNullOrWhiteSpace(section.OBJ_Shape_WKT))
            {
                return;
            }

            // A section missing from the model, or a _gisData that is null, leaves the entity
            // unchanged.
            if (!(_gisData?.GetGisObject(section.m_id, EntityType.Section) is Section currentSection) ||
                !currentSection.IsShapeWithoutOffsets(ShapeWKT.Parse(section.OBJ_Shape_WKT)))
            {
                return;
            }

            Logger.Get<VxConnector>().Error(
                $"Presentation-only shape trimmed by horizontal offsets was about to be stored as the section shape. Restoring the current shape. OBJ_Key={currentSection.Key}, OBJ_PK={currentSection.Id}");
            section.OBJ_Shape_WKT = currentSection.Shape.ToWKTString();
        }

        /// <summary>
        /// Values are relative and should be calculated using other values for given entity.
        /// Entity need to be positioned.
        /// Invokes 'Shape moved' update for Vx.
        /// </summary>
        public void TransfromConnected(List<IGisObject> itemsToTransform, Matrix3D matrix3D, string changeSource = null)
        {
            // Each object's shape is transformed in place in the model before any message is sent.
            // The entity built from it carries only the primary key and the new WKT, which is null
            // when the object has no shape.
            List<MQEntity> preparedModifications = new List<MQEntity>();
            foreach (var gisObject in itemsToTransform)
            {
                gisObject.Shape?.TransformParts(matrix3D);
                var fields = new Dictionary<string, dynamic>()
                {
                    ["OBJ_PK"] = gisObject.Id,
                    ["OBJ_Shape_WKT"] = gisObject.Shape?.ToWKTString(MeasurementType.Manual),
                };
                // The protected geometry change source is attached only to nodes, and only when
                // one is given.
                if (gisObject.EntityType == EntityType.Node &&
                    !string.IsNullOrEmpty(changeSource))
                {
                    fields["ProtectedGeometryChangeSource"] = changeSource;
                }
                MQEntity entity = DTOFactory.PrepareEntity(gisObject.EntityType, fields);

                preparedModifications.Add(entity);
            }


            //One Node Moved, Use proper shift feature, as TransfromConnected is invoked also for node shift
            if (preparedModifications.Count == 1 && preparedModifications[0] is MQNode nodeEntity)
            {
                var featureExecutor = new ShiftNodeAndSendToValvaRiaVX(this, _gisData);
                featureExecutor.ExecuteShift(nodeEntity);
                return;
            }
            // Several objects, or one that is not a node, are expanded together into referenced
            // shape updates and sent without a transaction.
            var toSend = PrepareUpdateForReferencedShapes(preparedModifications);
            SendModifiedEntities(toSend.ToList());
        }

        /// <summary>
        /// If shape is null for the first time it should be set with null and then reset normally
        /// because events for data are invoked twice when reset.
        /// </summary>
        public void ResetShape(EntityType type, Guid id)
        {
            // Wraps the id in an array and uses the batch overload.
            ResetShape(type, new[] { id });
        }

        /// <summary>
        /// Collects reset changes from the model for each id, then expands them all together so
        /// shared referenced shapes are calculated once, and sends the result.
        /// </summary>
        public void ResetShape(EntityType type, IEnumerable<Guid> idsToReset)
        {
            List<MQEntity> toReset = new List<MQEntity>();
            idsToReset.ForEach(id =>
            {
                toReset.AddRange(_gisData.PrepareShapesResetForObject(type, id));
            });

            var modifiedConnected = PrepareUpdateForReferencedShapes(toReset.ToList());
            SendModifiedEntities(modifiedConnected.ToList());
        }

        /// <summary>
        /// For a section, builds a shape reset entry for each of its inspections and for each
        /// observation of those inspections. Any other object, or an unknown id, gives an empty
        /// list.
        /// </summary>
        private IEnumerable<MQEntity> ResetConnected(EntityType type, Guid id)
        {
            var gisObject = _gisData.GetGisObject(id, type);

            List<MQEntity> connectedToReset = new List<MQEntity>();
            if (gisObject is Section)
            {
                var section = (Section)gisObject;
                foreach (var sectionInspection in section.Inspections)
                {
                    connectedToReset.Add(sectionInspection.PrepareShapeResetChanges());
                    _gisData.GetObservations(sectionInspection.Id).ForEach(obs =>
                    {
                        connectedToReset.Add(obs.PrepareShapeResetChanges());
                    });
                }
            }
            return connectedToReset;
        }

        public void SendFilterMessage(string objectType, List<string> ids)
        {
            // Ids are joined with commas; an empty list sends an empty string.
            var idS = String.Join(",", ids);
            _communicationService.SendMQRequest("filter", objectType, idS);
        }

        public void SendJoinPipesMessage(JoinSectionsMessage message)
        {
            // The command and subcommand are the same; the payload is the message serialized by
            // MQTools.
            _communicationService.SendMQRequest("joinPipes", "joinPipes", MQTools.Serialize(message), null, null);
        }

        public void SendRecalculateCoordinatesMessage(Object message)
        {
            _communicationService.SendMQRequest("recalculateCoordinates", "recalculateCoordinates", MQTools.Serialize(message), null, null);
        }

        public void SendSplitPipeMessage(SplitSectionMessage message)
        {
            _communicationService.SendMQRequest("splitPipes", "splitPipes", MQTools.Serialize(message), null, null);
        }

        public void SendInvertPipesDirectionMessage(IEnumerable<Guid> idsToInvert)
        {
            _communicationService.SendMQRequest("invertPipesDirection", "invertPipesDirection", MQTools.Serialize(idsToInvert), null, null);
        }

        /// <summary>
        /// A blank entity of the requested type carries only the id into the delete XML.
        /// </summary>
        public bool SendDeleteEntityMessage(Guid id, EntityType entityType, MQTransaction transaction = null)
        {
            var prepared = DTOFactory.PrepareEntity(entityType, null);

            prepared.m_id = id;
            var mqMessage = MQData.MQEntity.ToXML("delete", prepared);

            // When no XML is produced, nothing is sent and the call still reports success.
            if (mqMessage == null)
            {
                return true;
            }

            // Returns the service's send result; with a transaction the delete joins it.
            return _communicationService.SendMQRequest("delete", prepared.m_xmltag, mqMessage.ToString(), null, transaction);
        }

        public IGisObject GetGisObject(Guid entityId)
        {
            // Looks the object up by id alone; the overloads below narrow the search by type or by
            // parent.
            return _gisData.GetGisObject(entityId);
        }

        public IGisObject GetGisObject(Guid entityId, EntityType entityType)
        {
            return _gisData.GetGisObject(entityId, entityType);
        }

        public IEnumerable<IGisObject> GetGisObjects(EntityType entityType)
        {
            return _gisData.GetGisObjects(entityType);
        }

        public IEnumerable<IGisObject> GetGisObjects(EntityType entityType, Guid parentId)
        {
            return _gisData.GetGisObjects(entityType, parentId);
        }

        /// <summary>
        /// Clears the model, the generated payload cache and pending node resets together, so no
        /// stale echo confirmation survives the clear. Exactly one of the two cleared events is
        /// raised, on the caller's thread.
        /// </summary>
        public void ClearVXData(bool assetsDataOnly = false)
        {
            _gisData.Clear(assetsDataOnly);
            _generatedEntityPayloadCache.Clear();
            lock (_nodeShapeResetLock)
            {
                _pendingNodeShapeResets.Clear();
            }
            if (assetsDataOnly)
            {
                VxLayerDataCleared?.Invoke(this, new EventArgs());
                return;
            }
            VxDataCleared?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sends current viewer theme
        /// </summary>
        public void SendTheme(string theme, string themeName)
        {
            // The theme name goes as the subcommand and the theme content as the data.
            _communicationService.SendMQRequest("THEME", themeName, theme, null, null);
        }


        /// <summary>
        /// Sends any message via connection
        /// </summary>
        public void SendCustomMessage(string command, string subCommand, string data)
        {
            // Sent with no binary payload and no transaction.
            _communicationService.SendMQRequest(command, subCommand, data);
        }

        public void RegisterCommunicationHandler(Action<string[], MQMessage> handler)
        {
            // Duplicates are allowed, so a handler registered twice runs twice per message.
            _externalHandlers.Add(handler);
        }

        /// <summary>
        /// A null entity sends nothing. Selecting an inspection selects its section instead; other
        /// entities are selected by their own id and type.
        /// </summary>
        public void SendSelectEntityMessage(IGisObject entity)
        {
            if (entity != null)
            {                
                MQEntity prepared = null;                
                if (entity is SectionInspection)
                {
                    prepared = DTOFactory.PrepareEntity(EntityType.Section);
                    prepared.m_id = ((SectionInspection)entity).SectionId;
                }
                else
                {
					prepared = DTOFactory.PrepareEntity(entity.EntityType);
					prepared.m_id = entity.Id;
                }

                var mqMessage = MQData.MQEntity.ToXML("delete", prepared);

                // The select request goes out only when the XML was produced, with the table name
                // as subcommand.
                if (mqMessage != null)
                _communicationService.SendMQRequest("select", prepared.GetTableName(), mqMessage.ToString());
            }
        }

        public void RequestVisibleRowsKeys()
        {
            // The answer arrives through the ReceivedVisibleRowKeys event, not as a return value.
            _communicationService.SendMQRequest("getVisibleRowKeys");
        }

        public VxGridDataProvider GetGridDataProvider()
        {
            if (_gridDataProvider == null)
            {
                // Created on the first call and reused afterwards.
                _gridDataProvider = new VxGridDataProvider(this);
            }
            return _gridDataProvider;
        }
        #endregion

        /// <summary>
        /// Creates a fresh GisData and wires the communication service's events to this connector.
        /// Most events are relayed with the service as sender; some run local clean-up first.
        /// </summary>
        private void Initialize()
        {
            // One command instance is shared by every queued apply-measurement work item.
            var applyMeasurementAsSectionCommand = new ApplyMeasurementAsSectionShapeCommand(this);

            _gisData = new GisData();
            _gisData.LayerFieldsProvider = LayerFieldsPovider;
            _gisData.VisibilityUpdated += GisDataVisibilityUpdated;
            _communicationService.TransmissionFinished += HandleTransmissionFinished;
            // Each lambda reads the event field when it fires, so subscribers added to this
            // connector later are still reached.
            _communicationService.ConnectionLost += (s, e) => { ConnectionLost?.Invoke(s, e); };
            _communicationService.EntitySelectedInVx += (s, e) => { EntitySelectedInVx?.Invoke(s, e); };
            _communicationService.ReinitializeRequired += (s, e) => { ReinitializeRequired?.Invoke(s, e); };
            _communicationService.ReinitializeGeoareaRequied += (s, e) => ReinitializeGeoarea(s, e);
            _communicationService.ReceivedVisibleRowKeys += (s, e) => { ReceivedVisibleRowKeys?.Invoke(s, e); };
            _communicationService.ReceivedTheme += (s, e) => { ReceivedTheme?.Invoke(s, e); };
            // A faulted batch drops pending payloads and pending node resets, because no echo will
            // confirm them.
            _communicationService.BatchProcessing += (s, e) =>
            {
                if (e.Faulted)
                {
                    _generatedEntityPayloadCache.ClearPending();
                    lock (_nodeShapeResetLock)
                    {
                        _pendingNodeShapeResets.Clear();
                    }
                }

                BatchProcessing?.Invoke(s, e);
            };
            // Every received message goes to the external handlers, including
            // DistanceChangedHandler.
            _communicationService.MessageReceived += RunExternalHandlers;
            _communicationService.SectionPageChangedInVX += (s, e) => OnSectionPageChangedInVX();
            _communicationService.InitPhaseStarted += (s, e) => { InitPhaseStarted?.Invoke(s, e); };
            _communicationService.InitPhaseCompleted += (s, e) => { InitPhaseCompleted?.Invoke(s, e); };
            _communicationService.MessageReceivingPhaseStarted += (s, e) => { MessageReceivingPhaseStarted?.Invoke(s, e); };
            _communicationService.MessageReceivingPhaseCompleted += (s, e) => { MessageReceivingPhaseCompleted?.Invoke(s, e); };
            _communicationService.RestrictionLevelChanged += LayerFieldsPovider.UserRestrictionsLevelChanged;
            // The generation is captured when the event arrives, and the work goes into the same
            // queue as transmissions, so it runs in order with them and is skipped if the session
            // changed meanwhile.
            _communicationService.ApplyMeasurementShapeToSection += (s, e) =>
            {
                var communicationGeneration = Volatile.Read(ref _communicationGeneration);
                EnqueueReceivedWork(() => ProcessApplyMeasurementShapeToSectionAsync(
                    applyMeasurementAsSectionCommand,
                    e,
                    communicationGeneration));
            };

            // Closing the project clears only asset data and raises VxLayerDataCleared, along with
            // the layer fields.
            _communicationService.VxProjectClosed += (s, e) =>
            {
                ClearVXData(true);
                LayerFieldsPovider.Clear();
            };
            _communicationService.OptionsReceived += OptionsReceived;
        }

        /// <summary>
        /// Received options are merged into the existing GeneratorOptions instance. On a parse
        /// failure the options are left unchanged and the raw text is logged.
        /// </summary>
        private void OptionsReceived(object sender, OptionsReceivedEventArgs e)
        {
            try
            {
                GeneratorOptions loaded = MQTools.Deserialize<GeneratorOptions>(e.SerializedOptions);
                GeneratorOptions.MergeWith(loaded);
            }
            catch (Exception ex)
            {
                Logger.Get<VxConnector>().Exception(ex, @"Cannot parse generator options. Options received = " + e.SerializedOptions);
            }
        }

        private void GisDataVisibilityUpdated(object sender, EventArgs e)
        {
            // Deleted objects are taken and forgotten, so each deletion is reported once; then any
            // pending update package is raised.
            List<IGisObject> deleted = _gisData.GetDeletedAndForget();
            if (deleted.Count > 0)
            {
                DeletedEntites?.Invoke(this, new DeletedEntitiesEventArgs(deleted));
            }
            RaiseUpdateReadyIfNeeded();
        }

        /// <summary>
        /// Always logs the package counts. The package is consumed even when no subscriber exists,
        /// and no event is raised when it is empty.
        /// </summary>
        private void RaiseUpdateReadyIfNeeded()
        {
            var package = GetUpdated();
            Logger.Get<VxConnector>().Debug(
                "UpdateReady package. IsEmpty={0}, Project={1}, Nodes={2}, Sections={3}, Inspections={4}, Observations={5}, NodeInspections={6}, NodeObservations={7}, SectionMeasurements={8}",
                package.IsEmpty,
                package.Project != null,
                package.Nodes.Count,
                package.Sections.Count,
                package.Inspections.Count,
                package.Observations.Count,
                package.NodeInspections.Count,
                package.NodeObservations.Count,
                package.SectionMeasurements.Count);
            if (package.IsEmpty)
            {
                return;
            }
            UpdateReady?.Invoke(this, new UpdateReadyEventArgs(package));
        }

        private void ReinitializeGeoarea(object s, EventArgs e)
        {
            // Geoareas are cleared before subscribers hear of it, so they reinitialise from an
            // empty set.
            _gisData.ClearGeoareas();
            ReinitializeGeoareaRequired?.Invoke(s, e);
        }

        private void HandleTransmissionFinished(object sender, TransmissionFinishedEventArgs e)
        {
            // The generation is read before the stop flag is checked, so work queued here belongs
            // to the session that was current when the callback arrived.
            var communicationGeneration = Volatile.Read(ref _communicationGeneration);
            if (_isStopping)
            {
                return;
            }

            // VX callbacks must return quickly. GIS SDK owns its own work queue so external
            // recalculation cannot be aborted or awakened unexpectedly by the VX callback thread.
            EnqueueReceivedWork(() => ProcessTransmissionFinishedAsync(e, communicationGeneration));
        }

        /// <summary>
        /// Runs on the queue worker. It checks the session, updates the payload cache, applies
        /// confirmed node resets and deletions, then records measurements to notify and applies
        /// received objects. For external changes it arranges topology, generates shapes and sends
        /// them; then it raises UpdateReady and the measurement events. Exceptions are logged and
        /// not rethrown.
        /// </summary>
        private async Task ProcessTransmissionFinishedAsync(
            TransmissionFinishedEventArgs e,
            int communicationGeneration)
        {
            try
            {
                if (!IsCommunicationSessionActive(communicationGeneration))
                {
                    return;
                }

                var changeSets = GetChangeSets(e);
                // True when any change set came from another application; changes this connector
                // sent itself do not start another round of shape generation.
                bool hasExternalChanges = changeSets.Any(changeSet => !IsOwnEcho(changeSet));

                Logger.Get<VxConnector>().Debug(
                    "HandleTransmissionFinished. AppId={0}, ChangeOriginApp={1}, HasExternalChanges={2}, UpdateUIOnly={3}, ReceivedCount={4}, DeletedCount={5}",
                    _appID, e.ChangeOriginApp, hasExternalChanges, e.UpdateUIOnly, e.ReceivedObjects.Count, e.DeletedObjects.Count);

                // Waiting for the semaphore can take time, so the session is checked again
                // afterwards.
                await UpdateGeneratedEntityCacheAsync(changeSets, communicationGeneration);
                if (!IsCommunicationSessionActive(communicationGeneration))
                {
                    return;
                }
                // Runs after the cache update so confirmed node resets are applied before the
                // received objects reach the model.
                ApplyConfirmedNodeShapeResets(changeSets);
                if (e.DeletedObjects.Count > 0)
                {
                    _gisData.UpdateDeletedCollections(e.DeletedObjects);
                    var deleted = _gisData.GetDeletedAndForget();
                    DeletedEntites?.Invoke(this, new DeletedEntitiesEventArgs(deleted));
                }

                // Must run before UpdateCollections, because it compares each received measurement
                // with the stored one. Example: a stored measurement with the same inspection and
                // method and the same shape text is skipped; different text, or an id not in the
                // model, is notified.
                var sectionMeasurementsToNotify = e.ReceivedObjects
                    .OfType<MQSectionMeasurement>()
                    .Where(sectionMeasurement =>
                    {
                        var existing = _gisData.GetGisObject(sectionMeasurement.m_id) as SectionMeasurement;
                        if (existing is not null &&
                            existing.InspectionId == sectionMeasurement.MES_Inspection_FK &&
                            existing.Method == sectionMeasurement.MES_Method)
                        {
                            return existing.ShapeWKT != sectionMeasurement.MES_TxtValues;
                        }

                        return true;
                    })
                    .ToList();

                _gisData.UpdateCollections(e.ReceivedObjects);

                // Shape generation is skipped for UI-only updates, in viewer mode, and when every
                // change set is this connector's own echo.
                if (hasExternalChanges && !e.UpdateUIOnly && !IsViewerMode)
                {
                    // Topology is arranged first, and its modifications are passed to the
                    // generator as externally modified.
                    List<MQEntity> topologyModifications = RunArrangeTopology(e);

                    var shapeGenerator = new ShapeGenerator(GeneratorOptions);
                    // _initializing is true only for the first calculation after
                    // StartCommunication and is cleared right after.
                    shapeGenerator.Calculate(_gisData, _initializing);
                    _initializing = false;

                    shapeGenerator.SetEntitesModifiedExternally(topologyModifications);
                    var generatedEntities = shapeGenerator.GetModifiedEntities().ToList();

                    var toSend = generatedEntities;
                    // The send can wait on the semaphore and retry, so the session is checked
                    // again before raising events.
                    await SendGeneratedEntitiesAsync(toSend, communicationGeneration);
                    if (!IsCommunicationSessionActive(communicationGeneration))
                    {
                        return;
                    }
                }

                // Raised even without external changes, as long as the update package is not
                // empty.
                RaiseUpdateReadyIfNeeded();

                foreach (var sectionMeasurement in sectionMeasurementsToNotify)
                {
                    // Looked up after UpdateCollections so the event carries the stored object;
                    // measurements not found are skipped.
                    var gisObjectForSectionMeasurement = _gisData.GetGisObject(sectionMeasurement.m_id) as SectionMeasurement;
                    if (gisObjectForSectionMeasurement != null)
                    {
                        SectionMeasurementAdded?.Invoke(this, new ReceivedSectionMeasurementEventArgs()
                        {
                            SectionMeasurement = gisObjectForSectionMeasurement
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Get<VxConnector>().Exception(ex, "Error while applying received VX data");
            }
        }

        /// <summary>
        /// Skipped when the session changed since the event. The command runs synchronously on the
        /// queue worker, and a completed task is returned.
        /// </summary>
        private Task ProcessApplyMeasurementShapeToSectionAsync(
            ApplyMeasurementAsSectionShapeCommand applyMeasurementAsSectionCommand,
            TORLATIX.ValvaRia.MQ.Model.ApplyMeasurementShapeToSectionEventArgs e,
            int communicationGeneration)
        {
            if (!IsCommunicationSessionActive(communicationGeneration))
            {
                return Task.CompletedTask;
            }

            Logger.Get<VxConnector>().Debug(
                "ApplyMeasurementShapeToSection received. MeasurementId={0}, IsAbandoned={1}, UpperNodeConfirmed={2}",
                e.SectionMeasurementPk,
                e.InspectionAbandoned,
                e.UpperNodeConfirmed);

            applyMeasurementAsSectionCommand.Execute(e);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Enqueues under the lock, and starts a processor only when none is running; the task
        /// starts outside the lock. Example: three quick events start one task, the other two only
        /// enqueue, and all three run in arrival order.
        /// </summary>
        private void EnqueueReceivedWork(Func<Task> receivedWork)
        {
            var shouldStart = false;
            lock (_receivedWorkQueueLock)
            {
                _receivedWorkQueue.Enqueue(receivedWork);
                if (!_isReceivedWorkProcessorRunning)
                {
                    _isReceivedWorkProcessorRunning = true;
                    shouldStart = true;
                }
            }

            if (shouldStart)
            {
                Task.Run(ProcessReceivedWorkQueueAsync);
            }
        }

        /// <summary>
        /// Takes one item at a time under the lock. The running flag is cleared in the same locked
        /// block that finds the queue empty, so an enqueue after that starts a new processor and no
        /// item is left behind.
        /// </summary>
        private async Task ProcessReceivedWorkQueueAsync()
        {
            while (true)
            {
                Func<Task> receivedWork;
                lock (_receivedWorkQueueLock)
                {
                    if (_receivedWorkQueue.Count == 0)
                    {
                        _isReceivedWorkProcessorRunning = false;
                        break;
                    }

                    receivedWork = _receivedWorkQueue.Dequeue();
                }

                try
                {
                    await receivedWork();
                }
                catch (Exception ex)
                {
                    // A failing item is logged and the loop moves on to the next.
                    Logger.Get<VxConnector>().Exception(ex, "Error while processing received VX work");
                }
            }
        }

        /// <summary>
        /// Uses the event's change sets when there is at least one; a null or empty list falls back
        /// to one change set built from the flat received, deleted and origin values.
        /// </summary>
        private static List<TransmissionChangeSet> GetChangeSets(
            TransmissionFinishedEventArgs e)
        {
            if (e.ChangeSets?.Count > 0)
            {
                return e.ChangeSets;
            }

            return new List<TransmissionChangeSet>
            {
                new TransmissionChangeSet
                {
                    ReceivedObjects = e.ReceivedObjects,
                    DeletedObjects = e.DeletedObjects,
                    ChangeOriginApp = e.ChangeOriginApp
                }
            };
        }

        private bool IsOwnEcho(TransmissionChangeSet changeSet)
        {
            // Ordinal, case-sensitive comparison.
            return string.Equals(
                _appID,
                changeSet.ChangeOriginApp,
                StringComparison.Ordinal);
        }

        /// <summary>
        /// Active only while not stopping and while the generation still equals the captured value.
        /// </summary>
        private bool IsCommunicationSessionActive(int communicationGeneration)
        {
            return !_isStopping && communicationGeneration == Volatile.Read(ref _communicationGeneration);
        }

        /// <summary>
        /// Runs only when ArrangeTopology is set and initialisation has finished; otherwise the
        /// list stays empty.
        /// </summary>
        private List<MQEntity> RunArrangeTopology(TransmissionFinishedEventArgs e)
        {
            var topologyModifications = new List<MQEntity>();
            if (ArrangeTopology && e.InitFinished)
            {
                var topologyArgs = new BeforeArrangeTopologyEventArgs();
                bool sectionWithoutReference = false;

                // With no subscriber, Cancel stays false and both counts stay zero, so arrangement
                // runs with both flags false.
                if (BeforeArrangeTopology != null)
                {
                    // Nodes whose shape exists but has no points are counted; nodes with a null
                    // shape are not. Example: two such nodes give NodesToSet 2.
                    int unsetNodes = _gisData.GetGisObjects(EntityType.Node).Count(x =>
                    {
                        var shape = x.Shape;

                        if (shape == null)
                            return false;

                        return shape.Points.Count() == 0;
                    });
                    sectionWithoutReference = _gisData.GetGisObjects(EntityType.Section).Any(sec => ((Section)sec).FromNodeReference == Guid.Empty && ((Section)sec).ToNodeReference == Guid.Empty);
                    topologyArgs.NodesToSet = unsetNodes;

                    // The event is raised only when there is something to position; otherwise
                    // arrangement is cancelled.
                    if (topologyArgs.NodesToSet != 0 || sectionWithoutReference)
                    {
                        BeforeArrangeTopology?.Invoke(this, topologyArgs);
                    }
                    else
                    {
                        topologyArgs.Cancel = true;
                    }
                }

                if (!topologyArgs.Cancel)
                {
                    // NodesToSet is read after the event, so a subscriber that changes it controls
                    // the first flag.
                    topologyModifications = _features.ArrangeAndPositionTopology(topologyArgs.NodesToSet != 0, sectionWithoutReference);
                }
            }

            return topologyModifications;
        }

        /// <summary>
        /// Holds the send semaphore for the whole send, so echoes cannot confirm or invalidate the
        /// cache halfway through.
        /// </summary>
        private async Task SendGeneratedEntitiesAsync(List<MQEntity> entities, int communicationGeneration)
        {
            await _generatedEntitiesSendLock.WaitAsync();
            try
            {
                if (!IsCommunicationSessionActive(communicationGeneration))
                {
                    return;
                }

                // Entities already sent with an identical payload are dropped, and the count of
                // suppressed ones is returned.
                var entitiesToSend = _generatedEntityPayloadCache
                    .FilterRepeated(entities, out var suppressedExactDuplicates);
                Logger.Get<VxConnector>().Debug(
                    "Generated entities filtered. InputEntityCount={0}, OutputEntityCount={1}, SuppressedExactDuplicates={2}",
                    entities.Count,
                    entitiesToSend.Count,
                    suppressedExactDuplicates);
                if (entitiesToSend.Count == 0)
                {
                    return;
                }

                // Marked pending before sending, so an echo that arrives quickly can confirm them.
                _generatedEntityPayloadCache.RememberPending(entitiesToSend);

                bool sent;
                // More than 100 entities use the retrying send, which stops if the session
                // changes; 100 or fewer get a single attempt. Example: 150 entities retry, 100 do
                // not.
                if (entitiesToSend.Count > 100)
                {
                    sent = await SendModifiedEntitiesAsync(entitiesToSend, communicationGeneration);
                }
                else
                {
                    sent = _communicationService.SendEntitiesBatch(entitiesToSend);
                }

                if (!sent)
                {
                    // A failed send removes the pending payloads again, so a later identical send
                    // is not suppressed.
                    _generatedEntityPayloadCache.RemovePending(entitiesToSend);
                }
            }
            finally
            {
                _generatedEntitiesSendLock.Release();
            }
        }

        /// <summary>
        /// Under the send semaphore, this connector's own echoes confirm pending payloads and other
        /// applications' changes invalidate cached entries.
        /// </summary>
        private async Task UpdateGeneratedEntityCacheAsync(
            IEnumerable<TransmissionChangeSet> changeSets,
            int communicationGeneration)
        {
            await _generatedEntitiesSendLock.WaitAsync();
            try
            {
                if (!IsCommunicationSessionActive(communicationGeneration))
                {
                    return;
                }

                foreach (var changeSet in changeSets)
                {
                    // Received and deleted objects are treated alike for confirmation and
                    // invalidation.
                    var allReceivedOrDeleted = changeSet.ReceivedObjects
                        .Concat(changeSet.DeletedObjects);
                    if (IsOwnEcho(changeSet))
                    {
                        _generatedEntityPayloadCache.ConfirmPending(
                            allReceivedOrDeleted.OfType<MQEntity>());
                    }
                    else
                    {
                        _generatedEntityPayloadCache.Invalidate(allReceivedOrDeleted);
                    }
                }
            }
            finally
            {
                _generatedEntitiesSendLock.Release();
            }
        }

        /// <summary>
        /// Logs each entity with a shape hash and registers node shape changes before sending. With
        /// a transaction the send result is not checked and the cache is bypassed; without one,
        /// pending payloads and node resets are rolled back when the send fails.
        /// </summary>
        internal void SendModifiedEntities(List<MQEntity> entities, MQTransaction transaction = null)
        {
            Logger.Get<VxConnector>().Debug(
                "SendModifiedEntities requested. EntityCount={0}, Entities={1}",
                entities.Count,
                string.Join(",", entities.Select(entity =>
                    $"{entity.GetTableName()}:{entity.m_id}:shape={ShapeTraceFormatter.GetHash(entity.GetShape())}")));
            // Registered before sending so an echo that arrives quickly finds the pending reset.
            RegisterNodeShapeChanges(entities);
            if (transaction != null)
            {
                _communicationService.SendEntitiesBatch(entities, transaction);
                // Inside a transaction, local node shapes are applied right after queuing,
                // whatever the outcome.
                ApplyLocalNodeShapes(entities);
                return;
            }

            _generatedEntityPayloadCache.RememberPending(entities);
            if (!_communicationService.SendEntitiesBatch(entities))
            {
                _generatedEntityPayloadCache.RemovePending(entities);
                RemovePendingNodeShapeResets(entities);
                return;
            }

            ApplyLocalNodeShapes(entities);
        }

        /// <summary>
        /// A node sent with a blank shape becomes a pending reset. A later node with a non-blank
        /// shape cancels an earlier pending reset for the same id.
        /// </summary>
        private void RegisterNodeShapeChanges(IEnumerable<MQEntity> entities)
        {
            lock (_nodeShapeResetLock)
            {
                foreach (var node in entities
                    .OfType<WCNode>()
                    .Where(IsExplicitNodeShapeChange))
                {
                    if (string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT))
                    {
                        _pendingNodeShapeResets.Add(node.m_id);
                    }
                    else
                    {
                        _pendingNodeShapeResets.Remove(node.m_id);
                    }
                }
            }
        }

        /// <summary>
        /// Non-blank node shapes are applied to the local model at once; blank ones wait for the
        /// echo through ApplyConfirmedNodeShapeResets.
        /// </summary>
        private void ApplyLocalNodeShapes(IEnumerable<MQEntity> entities)
        {
            foreach (var node in entities
                .OfType<WCNode>()
                .Where(IsExplicitNodeShapeChange)
                .Where(node => !string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT)))
            {
                _gisData.ApplyNodeShape(node);
            }
        }

        /// <summary>
        /// Undoes RegisterNodeShapeChanges for blank node shapes after a failed send.
        /// </summary>
        private void RemovePendingNodeShapeResets(IEnumerable<MQEntity> entities)
        {
            lock (_nodeShapeResetLock)
            {
                foreach (var node in entities
                    .OfType<WCNode>()
                    .Where(IsExplicitNodeShapeChange)
                    .Where(node => string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT)))
                {
                    _pendingNodeShapeResets.Remove(node.m_id);
                }
            }
        }

        /// <summary>
        /// Only this connector's own echoes confirm resets. Each pending node id in them is removed
        /// under the lock, and its shape is cleared after the lock is released; Distinct clears a
        /// node that appears twice only once.
        /// </summary>
        private void ApplyConfirmedNodeShapeResets(IEnumerable<TransmissionChangeSet> changeSets)
        {
            var confirmedNodeIds = new List<Guid>();
            lock (_nodeShapeResetLock)
            {
                foreach (var changeSet in changeSets.Where(IsOwnEcho))
                {
                    confirmedNodeIds.AddRange(changeSet.ReceivedObjects
                        .OfType<WCNode>()
                        .Select(node => node.m_id)
                        .Where(nodeId => _pendingNodeShapeResets.Contains(nodeId)));
                }
                foreach (var nodeId in confirmedNodeIds)
                {
                    _pendingNodeShapeResets.Remove(nodeId);
                }
            }

            foreach (var nodeId in confirmedNodeIds.Distinct())
            {
                _gisData.ClearNodeShape(nodeId);
            }
        }

        /// <summary>
        /// An explicit change is a node with an id, marked OnlyModified, whose shape field is
        /// flagged as modified.
        /// </summary>
        private static bool IsExplicitNodeShapeChange(WCNode node)
        {
            return node.m_id != Guid.Empty &&
                node.OnlyModified &&
                node.IsFieldModified(nameof(MQNode.OBJ_Shape_WKT));
        }

        public void SendDeletedEntities(IDictionary<Guid, EntityType> entities, MQTransaction transaction = null)
        {
            // More than 10 deletions use one batch message; 10 or fewer are sent one by one and
            // their results are not checked. Example: 10 go singly, 11 as a batch.
            if (entities.Count > 10)
            {
                _communicationService.SendDeleteEntitiesBatch(entities, transaction);
            }
            else
            {
                entities.ForEach(e => SendDeleteEntityMessage(e.Key, e.Value, transaction));
            }
        }

        /// <summary>
        /// Up to 10 attempts with a 500 ms pause after each failure, so up to about 5 seconds of
        /// pauses. The session is checked before each attempt, and false is returned once it is
        /// stale.
        /// </summary>
        private async Task<bool> SendModifiedEntitiesAsync(IEnumerable<MQEntity> modifiedEntites, int communicationGeneration)
        {
            int retryNumber = 0;
            while (retryNumber < 10)
            {
                if (!IsCommunicationSessionActive(communicationGeneration))
                {
                    return false;
                }

                if (!_communicationService.SendEntitiesBatch(modifiedEntites))
                {
                    retryNumber++;
                    await Task.Delay(500);
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        public SectionInspection GetInspection(Guid inspectionId)
        {
            return _gisData.GetInspection(inspectionId);
        }

        public Node GetNode(Guid nodeId)
        {
            return _gisData.GetNode(nodeId);
        }

        /// <summary>
        /// Handlers run synchronously in order on the thread that raised the event. An exception in
        /// one skips the rest and passes to the caller raising the event.
        /// </summary>
        protected virtual void RunExternalHandlers(object sender, MessageHandlerEventArgs e)
        {
            foreach (var handler in _externalHandlers)
            {
                handler(e.MessageParts, e.MqMessage);
            }
        }

        public IGisObject GetObjectByKey(string key, EntityType type)
        {
            // Returns the lookup result, which may be null.
            var node = _gisData.GetGisObject(key, type);
            if (node != null)
            {
                return node;
            }
            return null;
        }

        /// <summary>
        /// Only nodes and sections are resolved, by key within their own type; the result is the
        /// stored object with that key, which may not be the instance passed in. Other entity types
        /// give null.
        /// </summary>
        public IGisObject GetObjectByKey(IGisObject entity)
        {
            var node = entity as Node;
            if (node != null)
            {
                return GetObjectByKey(node.Key, EntityType.Node);
            }

            var section = entity as Section;
            if (section != null)
            {
                return GetObjectByKey(section.Key, EntityType.Section);
            }

            return null;
        }

        /// <summary>
        /// Copies the model's id into an entity that arrived with only a key; entities that are
        /// neither nodes nor sections are left alone.
        /// </summary>
        private void FillIdByKey(MQEntity entity)
        {
            if (entity is WCNode node)
            {
                var dbNode = _gisData.GetGisObject(node.OBJ_Key, EntityType.Node);
                if (dbNode != null)
                {
                    entity.m_id = dbNode.Id;
                }
            }
            else if (entity is WCSection section)
            {
                var dbSection = _gisData.GetGisObject(section.OBJ_Key, EntityType.Section);
                if (dbSection != null)
                {
                    entity.m_id = dbSection.Id;
                }
            }
        }

        internal IEnumerable<MQEntity> PrepareUpdateForReferencedShapes(List<MQEntity> entities)
        {
            // A new generator with the current options computes dependent shape changes against
            // the current model.
            var shapeGenerator = new ShapeGenerator(GeneratorOptions);
            shapeGenerator.CalculateChanges(_gisData, entities);
            return shapeGenerator.GetModifiedEntities();
        }

        internal IEnumerable<MQEntity> PrepareUpdateForReferencedShapes(MQEntity entity)
        {
            // Single-entity form of the overload above.
            var shapeGenerator = new ShapeGenerator(GeneratorOptions);
            shapeGenerator.CalculateChanges(_gisData, new List<MQEntity> { entity });
            return shapeGenerator.GetModifiedEntities();
        }

        private void OnSectionPageChangedInVX()
        {
            // Asset data is cleared first, raising VxLayerDataCleared, and then the page change
            // event follows.
            ClearVXData(true);
            SectionPageChangedInVX?.Invoke(this, EventArgs.Empty);
        }

        public void RequestSectionMeasurements(Guid inspectionId)
        {
            string command = "getSectionMeasurement";
            string subCommand = "SECINSP";
            // The request XML carries only the inspection id; measurements come back through
            // received transmissions.
            var mqMessage = XMLMessage.ForID(command, subCommand, inspectionId);
            _communicationService.SendMQRequest(command, subCommand, mqMessage.ToString());
        }

        public Task<Bitmap> RequestContractorLogoAsync()
        {
            var getLogoCompletionSource = new TaskCompletionSource<Bitmap>();
            var logoTask = getLogoCompletionSource.Task;

            EventHandler<ReceivedLogoEventArgs> handler = null;
            // A one-shot handler that unsubscribes itself and completes the task with the bitmap
            // built from the received bytes.
            handler = (sender, e) =>
            {
                _communicationService.ReceivedLogo -= handler;
                getLogoCompletionSource.TrySetResult(MQMessageUtil.BitmapFromByteArray(e.LogoBytes));
                getLogoCompletionSource = null;
            };

            // Subscribed before the request is sent, so a fast reply is not missed. The returned
            // task completes only when a logo arrives.
            _communicationService.ReceivedLogo += handler;
            _communicationService.SendMQRequest("getLogo");

            return logoTask;
        }

        public object HandleFeature(FeatureType type, MQTransaction transaction = null, params object[] featureParams)
        {
            // Passes the transaction through to FeaturesHandler.
            return _features.Handle(type, featureParams, transaction);
        }

        public object HandleFeature(FeatureType type, params object[] featureParams)
        {
            // Same as above but without a transaction.
            return _features.Handle(type, featureParams);
        }

        public void SendProjectPicture(string fileName, Bitmap bitmap)
        {
            // ImageConverter turns the bitmap into a byte array, which is sent as the binary
            // payload with the file name as subcommand.
            ImageConverter converter = new ImageConverter();
            var imageBytes = (byte[])converter.ConvertTo(bitmap, typeof(byte[]));
            _communicationService.SendMQRequest("projectPicture", fileName, null, imageBytes);
        }

        public void OnInspectionFilterChanged(object sender, FilterOptionEventArgs e)
        {
            // Stored on the model, which reads it when working out visible inspections.
            _gisData.SelectedInspectionFilter = e.SelectedOption;
        }

        public string GetTemplateCaption(string section, string v)
        {
            // Goes through the GisData type rather than the _gisData instance.
            return GisData.GetTemplateCaption(section, v);
        }

        public void CommitTransaction(MQTransaction transaction)
        {
            // Commits a transaction that earlier transactional sends and deletes joined.
            _communicationService.CommitTransaction(transaction);
        }

        /// <summary>
        /// Returns the backing message entity for sections, nodes, observations and inspections;
        /// any other object gives null.
        /// </summary>
        protected MQEntity GetMQEntity(IGisObject gisObject)
        {
            switch (gisObject)
            {
                case Section secodgisObject:
                    return secodgisObject?.Entity;
                case Node nodegisObject:
                    return nodegisObject?.Entity;
                case Observation obsgisObject:
                    return obsgisObject?.Entity;
                case SectionInspection gisInspection:
                    return gisInspection?.Entity;
                default:
                    return null;
            }
        }
    }
}
