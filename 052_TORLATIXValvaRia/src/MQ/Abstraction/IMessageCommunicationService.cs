/*
 * Declares a disposable service that callers point at a host and port, start for a
 * ConnectedApplicationType, use to request or send data, and later stop or close. Received data
 * and state changes, such as phase starts and ends, a lost connection, or a VX project opening or
 * closing, reach callers through events. Each send method returns a bool and accepts an optional
 * MQTransaction, which CommitTransaction finishes.
 */
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface IMessageCommunicationService : IDisposable
{
    #region Delegates automatically invoked events
    event EventHandler<TransmissionFinishedEventArgs> TransmissionFinished;
    event EventHandler ConnectionLost;
    event EventHandler ReinitializeRequired;
    event EventHandler<RestrictionsLevelChangedArgs> RestrictionLevelChanged;
    event EventHandler ReinitializeGeoareaRequied;
    event EventHandler SectionPageChangedInVX;
    event EventHandler InitPhaseStarted;
    event EventHandler MessageReceivingPhaseStarted;
    event EventHandler InitPhaseCompleted;
    event EventHandler MessageReceivingPhaseCompleted;
    event EventHandler<ApplyMeasurementShapeToSectionEventArgs> ApplyMeasurementShapeToSection;
    event EventHandler<SelectedEntityEventArgs> EntitySelectedInVx;
    event EventHandler<ReceivedVisibleRowKeysEventArgs> ReceivedVisibleRowKeys;
    event EventHandler<ReceivedThemeEventArgs> ReceivedTheme;
    event EventHandler<ReceivedSectionMeasurementEventArgs> ReceivedSectionMeasurement;
    event EventHandler<ReceivedLogoEventArgs> ReceivedLogo;
    event EventHandler<BatchProcessingEventArgs> BatchProcessing;

    event EventHandler<MessageHandlerEventArgs> MessageReceived;
    event EventHandler<MessageHandlerEventArgs> VxProjectOpened;
    event EventHandler<MessageHandlerEventArgs> VxProjectClosed;
    #endregion
    event EventHandler<OptionsReceivedEventArgs> OptionsReceived;
    bool IsConnectedToVx { get; }
    string ApplicationId { get; set; }

    /// <summary>
    /// The port is nullable, so a host may be set without one.
    /// </summary>
    void SetConnectionData(System.Net.IPAddress host, int? port);

    /// <summary>
    /// When omitted, the timeout is default(TimeSpan), which is zero.
    /// </summary>
    void StartCommunication(ConnectedApplicationType applicationType, TimeSpan timeout = default);

    void StopCommunication();

    /// <summary>
    /// The flag defaults to true when omitted.
    /// </summary>
    void CloseConnections(bool killMessagingTask = true);

    #region Util methods
    void RequestAllValvaRiaVXData();

    void RequestVisibleSectionsAndConnected();

    void ReadRemediationMessages();

    void StopReadingRemediationMessages();

    bool SendModifyEntityMessage(MQEntity entity, MQTransaction transaction = null);

    bool SendEntitiesBatch(IEnumerable<MQEntity> entitiesBatch, MQTransaction transaction = null);
    /// <summary>
    /// Keys are entity Guids, so the dictionary holds each entity at most once, paired with its
    /// EntityType.
    /// </summary>
    bool SendDeleteEntitiesBatch(IDictionary<Guid, EntityType> entities, MQTransaction transaction = null);
    /// <summary>
    /// The command, objectType, payload and byteArray parameters mirror those of
    /// IMessageFactory.CreateStructuredMessage.
    /// </summary>
    bool SendMQRequest(string command, string objectType = null, string payload = null, byte[] byteArray = null, MQTransaction transaction = null);

    void CommitTransaction(MQTransaction transaction);
    #endregion
}
