using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Features.JoinSections;
using TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature;
using TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Net;
using BatchProcessingEventArgs = TORLATIX.ValvaRia.MQ.Model.BatchProcessingEventArgs;
using SelectedEntityEventArgs = TORLATIX.ValvaRia.MQ.Model.SelectedEntityEventArgs;

namespace TORLATIX.ValvaRia.SDK.GIS;

/// <summary>
/// Main contract between the map side and ValvaRia VX. It is disposable, so the owner ends the
/// connection and releases resources by disposing it.
/// </summary>
public interface IVxConnector : IGisData, IDisposable
{
    /// <summary>
    /// Whether to arrange the connectivity between inspections, sections and manholes when data is loaded.
    /// Warning! Changing while sdk.GIS data is synced results in an some unexpected data-driven events which might lead to original ValvaRia VX dataset alternations.
    /// Change state in the situation where sdk.GIS is used as a visualization layer only.
    /// </summary>
    public bool ArrangeTopology { get; set; }

    /// <summary>
    /// Indicates whether connection to ValvaRia VX server is open(started) or closed (closed means communication has been stopped )
    /// </summary>
    bool IsConnected { get; }

    /// <summary>
    /// Indicates whether it is Viewer module of ValvaRiaVX
    /// </summary>
    bool IsViewerMode { get; set; }

    /// <summary>
    /// LayerFieldsPovider contains the data for fields visible on the map
    /// </summary>
    LayerFieldsProvider LayerFieldsPovider { get; }

    /// <summary>
    /// Contains data from ValvaRia VX
    /// </summary>
    Project Project { get; }

    /// <summary>
    /// ValvaRia VX Server name readonly from outside the class, should be initialize with <see cref="SetConnectionData(IPAddress, int?)"/>
    /// </summary>
    string? ServerName { get; set; }

    /// <summary>
    /// The inspection date range currently visible.
    /// </summary>
    DateRangeModel VisibleInspecationDateRange { get; }

    /// <summary>
    /// The options in effect for generation.
    /// </summary>
    GeneratorOptions GeneratorOptions { get; }

    #region events

    /// <summary>
    /// capturing batch processing phases - start , end
    /// </summary>
    event EventHandler<BatchProcessingEventArgs>? BatchProcessing;

    /// <summary>
    /// Event is fired before the topology is arranged. Allows for modification of the dataset before the topology is arranged.
    /// </summary>
    event EventHandler<BeforeArrangeTopologyEventArgs>? BeforeArrangeTopology;
    /// <summary>
    /// Raised when the connection to ValvaRia VX is lost.
    /// </summary>
    event EventHandler? ConnectionLost;
    /// <summary>
    /// Fired on delete message. No entities are removed though. 
    /// </summary>
    public event EventHandler<DeletedEntitiesEventArgs>? DeletedEntites;
    /// <summary>
    /// Raised when an entity is selected in ValvaRia VX.
    /// </summary>
    event EventHandler<SelectedEntityEventArgs>? EntitySelectedInVx;

    /// <summary>
    /// Handles the of the initial data transfer from ValvaRia VX to the VxConnector when first connecting.
    /// Initial data transfer can slow down after all initial data is transferred (messages without data - when user is making changes in VX)
    /// </summary>
    event EventHandler? InitPhaseCompleted;

    /// <summary>
    /// Handles the start of the initial data transfer from ValvaRia VX to the VxConnector when first connecting.
    /// Recommended to react by displaying progress bar.
    /// </summary>
    event EventHandler? InitPhaseStarted;

    /// <summary>
    /// First slower phase of data connection where VxConnector receives all user made changes since VxConnector last connected to ValvaRia VX instance.
    /// </summary>
    event EventHandler? MessageReceivingPhaseCompleted;
    /// <summary>
    /// Second faster phase of data connection where VxConnector reacts at given user changes within VX. The phase is unlimited in time except 
    /// the moment when user initiate new connection (disconnect/connect or sdk.GIS restart). The first phase occurs after each connection start.
    /// </summary>
    event EventHandler? MessageReceivingPhaseStarted;

    /// <summary>
    /// ValvaRia VX theme has changed
    /// </summary>
    event EventHandler<ReceivedThemeEventArgs>? ReceivedTheme;
    /// <summary>
    /// ValvaRia VX rows of current theme which are displayed on current page in VX has changed
    /// </summary>
    event EventHandler<ReceivedVisibleRowKeysEventArgs>? ReceivedVisibleRowKeys;
    /// <summary>
    /// GeoArea has been changed in ValvaRia VX and data needs to be reinitialized.
    /// </summary>
    event EventHandler ReinitializeGeoareaRequired;
    /// <summary>
    /// Required connection restart in order to obtain fresh data from ValvaRia VX. 
    /// </summary>
    event EventHandler ReinitializeRequired;
    /// <summary>
    /// ValvaRia VX section page has changed
    /// </summary>
    event EventHandler? SectionPageChangedInVX;
    /// <summary>
    /// Occurs when section measurment profile added or updated via the <see cref="RequestVisibleSectionsAndConnected"/>
    /// </summary>
    event EventHandler<ReceivedSectionMeasurementEventArgs>? SectionMeasurementAdded;

    /// <summary>
    /// The event indicates that data in SDK.GIS has been compiled in batch.
    /// This event can be used to indicate the results of e.g. 'ArrangeTopology' method
    /// However it may be invoked at other instances not only in connection with 'ArrangeTopology'
    /// </summary>
    event EventHandler<UpdateReadyEventArgs>? UpdateReady;
    /// <summary>
    /// Raised when the VX data is cleared.
    /// </summary>
    event EventHandler? VxDataCleared;
    #region VxLayerDataCleared
    /// <summary>
    /// Fires when data is cleared <b>due to the change of measurement teams</b> in <see cref="ProjectSettingsChangedEventArgs.Sender"/> which are not equal to [All]
    /// </summary>
    event EventHandler? VxLayerDataCleared; 
    #endregion

    #endregion

    /// <summary>
    /// When assetsDataOnly is true, only asset data is cleared.
    /// </summary>
    void ClearVXData(bool assetsDataOnly = false);

    /// <summary>
    /// Commits a transaction that was passed to earlier send calls.
    /// </summary>
    void CommitTransaction(MQTransaction transaction);

    /// <summary>
    /// The upstream flag chooses the direction of the search from the given entity.
    /// </summary>
    List<IGisObject> GetConnectedEntites(IGisObject entity, bool upstream);

    /// <summary>
    /// Return class responsible for fetching fields of particular object from dictionary.
    /// </summary>
    /// <returns></returns>
    VxGridDataProvider GetGridDataProvider();

    /// <summary>
    /// Return instrumented inspection entity object.
    /// </summary>
    /// <param name="inspectionId">The inspection id</param>
    /// <returns></returns>
    SectionInspection GetInspection(Guid inspectionId);

    /// <summary>
    /// Return instrumented Node object
    /// </summary>
    /// <param name="nodeId"></param>
    Node? GetNode(Guid nodeId);

    /// <summary>
    /// Return instrumented entity object.
    /// </summary>
    /// <param name="entity">The regular entity.</param>
    /// <returns></returns>
    IGisObject? GetObjectByKey(IGisObject entity);

    /// <summary>
    /// Return instrumented entity object.
    /// </summary>
    /// <param name="key">The entity id in string</param>
    /// <param name="type">The type of the entity.</param>
    /// <returns></returns>
    IGisObject? GetObjectByKey(string key, EntityType type);

    /// <summary>
    /// Returns a proper caption for a fields group in the grids (combobox).
    /// The captions are retrieved from the translation mechanism.
    /// </summary>
    /// <param name="section"></param>
    /// <param name="v"></param>
    /// <returns></returns>
    string GetTemplateCaption(string section, string v);

    /// <summary>
    /// Retrieve packages with changed and deleted entities.
    /// </summary>
    /// <returns></returns>
    DataPackage GetUpdated();

    /// <summary>
    /// The first lists objects of the type that have no shape. The second also includes objects
    /// whose shape is zero.
    /// </summary>
    List<IGisObject> GisObjectsWithoutShape(EntityType type);
    List<IGisObject> GisObjectsWithoutOrZeroShape(EntityType type);

    /// <summary>
    /// Entry point for the features listed in FeatureType. The parameters and return value depend
    /// on the feature type.
    /// </summary>
    object? HandleFeature(FeatureType type, MQTransaction? transaction = null, params object[] featureParams);
    /// <summary>
    /// Same as the overload above, but without a transaction.
    /// </summary>
    object? HandleFeature(FeatureType type, params object[] featureParams);
     
    /// <summary>
    /// Handles the change of the inspection filter settings (<see cref="FilterOptions"/>).
    /// </summary>
    void OnInspectionFilterChanged(object? sender, FilterOptionEventArgs e);

    /// <summary>
    /// Read messages from remediation json files is specified folder.
    /// </summary>
    void ReadRemediationMessages();

    /// <summary>
    /// Registers one time action when specific communication message appears.
    /// Action is always executed no matter what the message is.
    /// </summary>
    /// <param name="handler"></param>
    void RegisterCommunicationHandler(Action<string[], MQMessage> handler);

    /// <summary>
    /// Request ValvaRia VX for certain section measurement
    /// </summary>
    /// <param name="inspectionId">inspection id of measurement to request</param>
    void RequestSectionMeasurements(Guid inspectionId);

    /// <summary>
    /// Initiates sending of rows which are currently displayed in active VX theme
    /// </summary>
    void RequestVisibleRowsKeys();

    /// <summary>
    /// Reset shape to initial state
    /// </summary>
    /// <param name="type">The type of the entity</param>
    /// <param name="id">The id of the entity.</param>
    void ResetShape(EntityType type, Guid id);

    /// <summary>
    /// Reset shape to initial state
    /// </summary>
    /// <param name="type">The type of the entity</param>
    /// <param name="idsToReset">The ids collection to reset.</param>
    void ResetShape(EntityType type, IEnumerable<Guid> idsToReset);

    /// <summary>
    /// Sends a prepared batch of updates to ValvaRia VX.
    /// </summary>
    void SendBatchToValvaRiaVX(UpdateBatch batch);

    /// <summary>
    /// Only for internal communication purposes. Do not use.
    /// </summary>
    /// <param name="command"></param>
    /// <param name="subCommand"></param>
    /// <param name="data"></param>
    void SendCustomMessage(string command, string subCommand, string data);

    /// <summary>
    /// Sends delete message for a specified entity. Entity in ValvaRia VX is <b>not</b> deleted!
    /// </summary>
    /// <param name="id">of deleted entity</param>
    /// <param name="entityType">type of deleted entity</param>
    bool SendDeleteEntityMessage(Guid id, EntityType entityType, MQTransaction? transaction = null);

    /// <summary>
    /// Sends information about deleted entities. ValvaRia VX does not create any actual deletions.
    /// Entity is simply removed from current running instance of SDK.GIS.
    /// </summary>
    /// <param name="entities">Collection containing entity id (key) and entity type (value)</param>
    void SendDeletedEntities(IDictionary<Guid, EntityType> entities, MQTransaction? transaction = null);
    /// <summary>
    /// Sends information to ValvaRia VX that user is seeking particular objects (according to given ids). 
    /// </summary>
    /// <param name="objectType">Object type user is looking for</param>
    /// <param name="ids">List of entity ids user is looking for</param>
    void SendFilterMessage(string objectType, List<string> ids);


    /// <summary>
    /// Sends the request to join sections to ValvaRia VX.
    /// </summary>
    void SendJoinPipesMessage(JoinSectionsMessage message);
    /// <summary>
    /// Only for internal communication purposes. Do not use.
    /// </summary>
    /// <param name="message"></param>
    void SendRecalculateCoordinatesMessage(object message);

    /// <summary>
    /// Sends field values describing measurement progress for the given entity type.
    /// </summary>
    void SendMeasurementProgressToValvaRiaVX(EntityType type, Dictionary<string, object> fieldsValues);

    /// <summary>
    /// Sends current selection made in sdk.GIS layer to ValvaRia VX
    /// </summary>
    /// <param name="entity"></param>
    void SendSelectEntityMessage(IGisObject entity);

    /// <summary>
    /// Sends the request to split a section to ValvaRia VX.
    /// </summary>
    void SendSplitPipeMessage(SplitSectionMessage message);

    /// <summary>
    /// Sends ValvaRia instructions for inverting direction of pipe
    /// </summary>
    void SendInvertPipesDirectionMessage(IEnumerable<Guid> idsToInvert);

    /// <summary>
    /// Changes theme
    /// </summary>
    /// <param name="theme"></param>
    /// <param name="themeName"></param>
    void SendTheme(string theme, string themeName);

    /// <summary>
    /// Sends the given data to the ValvaRia VX.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="fieldsValues"></param>
    /// <param name="transaction">Optional transaction. If given should be committed via <see cref="CommitTransaction"/> method afterwards</param>
    void SendToValvaRiaVX(EntityType type, Dictionary<string, object> fieldsValues, MQTransaction? transaction = null);

    /// <summary>
    /// Sets connection parameters to ValvaRia VX
    /// </summary>
    /// <param name="mQIp"></param>
    /// <param name="mQPort"></param>
    void SetConnectionData(IPAddress mQIp, int? mQPort);

    /// <summary>
    /// The default timeout is TimeSpan.Zero. How that is handled is up to the implementation.
    /// </summary>
    void StartCommunication(TimeSpan timeout = default);

    /// <summary>
    /// Terminate communication with MQ Server and all threads. Clears all the data.
    /// </summary>
    void StopCommunication();

    /// <summary>
    /// Stop reading messages from remediation json folder.
    /// </summary>
    void StopReadingRemediationMessages();

    /// <summary>
    /// Transforms all given gis objects (sections, manholes, inspections, observations, etc.) by given matrix 3D.
    /// This method can be slow if given list is large.
    /// </summary>
    /// <param name="itemsToTransform"></param>
    /// <param name="matrix3D"></param>
    /// <param name="changeSource"></param>
    void TransfromConnected(
        List<IGisObject> itemsToTransform,
        Matrix3D matrix3D,
        string? changeSource = null);

    /// <summary>
    /// Sets the new epsg to the <see cref="VxConnector.Project"/> and calls the recalculation.
    /// </summary>
    /// <param name="coordinateSystem"></param>
    void UpdateProjectCoordinateSystem(string coordinateSystem);
}
