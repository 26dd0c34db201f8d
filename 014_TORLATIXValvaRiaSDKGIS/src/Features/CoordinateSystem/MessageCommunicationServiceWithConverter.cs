/*
 * Wraps another message communication service so that vector shape strings on MQ entities are
 * translated between the storage and working coordinate systems at the boundary. Incoming entities
 * are converted in place when the inner service reports a finished transmission, and only then are
 * this wrapper's own TransmissionFinished subscribers called. Outgoing modify and batch sends
 * convert each entity's shape with ConvertBack, call the inner send, and then put the captured
 * original strings back, so callers keep their working-system shapes. Every other member forwards
 * straight to the inner service, and with a null converter the sending and receiving paths forward
 * unchanged as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS.Logging;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem;

/// <summary>
/// Decorates an <see cref="IMessageCommunicationService"/> with SDK shape conversion.
/// </summary>
/// <remarks>
/// Inbound vector shapes are converted to the working coordinate system before the transmission
/// finished event is forwarded. Outbound vector shapes are converted back only for the duration
/// of the send call.
/// </remarks>
public class MessageCommunicationServiceWithConverter : IMessageCommunicationService
{
    /// <summary>
    /// One logger shared by all instances, used only to record per-entity conversion failures.
    /// </summary>
    private static readonly ILogger _logger = Logger.Get<MessageCommunicationServiceWithConverter>();
    /// <summary>
    /// Owned by this wrapper: the constructor subscribes to its TransmissionFinished, and Dispose
    /// both unsubscribes and disposes it.
    /// </summary>
    private readonly IMessageCommunicationService _innerService;
    /// <summary>
    /// Null disables shape conversion; the receive handler and both send paths then forward to the
    /// inner service unchanged.
    /// </summary>
    private readonly ICoordinateSystemConverter? _converter;
    /// <summary>
    /// Handlers for this wrapper's TransmissionFinished, kept apart from the inner event so they
    /// run only after incoming shapes are converted.
    /// </summary>
    private EventHandler<TransmissionFinishedEventArgs>? _transmissionFinished;

    public MessageCommunicationServiceWithConverter(
        IMessageCommunicationService innerService,
        ICoordinateSystemConverter? converter)
    {
        _innerService = innerService ?? throw new ArgumentNullException(nameof(innerService));
        _converter = converter;
        // Every inner transmission passes through OnInnerTransmissionFinished from construction
        // until Dispose removes this subscription.
        _innerService.TransmissionFinished += OnInnerTransmissionFinished;
    }

    public bool IsConnectedToVx => _innerService.IsConnectedToVx;

    /// <summary>
    /// Gets or sets the application identifier.
    /// </summary>
    public string ApplicationId
    {
        get => _innerService.ApplicationId;
        set => _innerService.ApplicationId = value;
    }

    /// <summary>
    /// Raised after transmitted objects have been materialized and zero or more inbound vector
    /// shapes have been converted. A failed per-entity conversion is logged and leaves that shape
    /// unmodified.
    /// </summary>
    public event EventHandler<TransmissionFinishedEventArgs>? TransmissionFinished
    {
        // Handlers are stored locally rather than attached to the inner service, which would hand
        // them unconverted objects.
        add => _transmissionFinished += value;
        remove => _transmissionFinished -= value;
    }

    /// <summary>
    /// Converts the received objects in place, so the same event args instance reaches subscribers
    /// with working-system shapes; the sender passed on is this wrapper, not the inner service.
    /// </summary>
    private void OnInnerTransmissionFinished(object? sender, TransmissionFinishedEventArgs e)
    {
        if (_converter != null)
        {
            ConvertIncomingShapes(e.ReceivedObjects);
        }

        _transmissionFinished?.Invoke(this, e);
    }

    /// <summary>
    /// This and the following events are attached directly to the inner service, so their handlers
    /// receive whatever it raises, with no coordinate conversion.
    /// </summary>
    public event EventHandler? ConnectionLost
    {
        add => _innerService.ConnectionLost += value;
        remove => _innerService.ConnectionLost -= value;
    }

    public event EventHandler? ReinitializeRequired
    {
        add => _innerService.ReinitializeRequired += value;
        remove => _innerService.ReinitializeRequired -= value;
    }

    public event EventHandler<RestrictionsLevelChangedArgs>? RestrictionLevelChanged
    {
        add => _innerService.RestrictionLevelChanged += value;
        remove => _innerService.RestrictionLevelChanged -= value;
    }

    public event EventHandler? ReinitializeGeoareaRequied
    {
        add => _innerService.ReinitializeGeoareaRequied += value;
        remove => _innerService.ReinitializeGeoareaRequied -= value;
    }

    public event EventHandler? SectionPageChangedInVX
    {
        add => _innerService.SectionPageChangedInVX += value;
        remove => _innerService.SectionPageChangedInVX -= value;
    }

    public event EventHandler? InitPhaseStarted
    {
        add => _innerService.InitPhaseStarted += value;
        remove => _innerService.InitPhaseStarted -= value;
    }

    public event EventHandler? MessageReceivingPhaseStarted
    {
        add => _innerService.MessageReceivingPhaseStarted += value;
        remove => _innerService.MessageReceivingPhaseStarted -= value;
    }

    public event EventHandler? InitPhaseCompleted
    {
        add => _innerService.InitPhaseCompleted += value;
        remove => _innerService.InitPhaseCompleted -= value;
    }

    public event EventHandler? MessageReceivingPhaseCompleted
    {
        add => _innerService.MessageReceivingPhaseCompleted += value;
        remove => _innerService.MessageReceivingPhaseCompleted -= value;
    }

    public event EventHandler<TORLATIX.ValvaRia.MQ.Model.ApplyMeasurementShapeToSectionEventArgs>? ApplyMeasurementShapeToSection
    {
        add => _innerService.ApplyMeasurementShapeToSection += value;
        remove => _innerService.ApplyMeasurementShapeToSection -= value;
    }

    public event EventHandler<SelectedEntityEventArgs>? EntitySelectedInVx
    {
        add => _innerService.EntitySelectedInVx += value;
        remove => _innerService.EntitySelectedInVx -= value;
    }

    public event EventHandler<ReceivedVisibleRowKeysEventArgs>? ReceivedVisibleRowKeys
    {
        add => _innerService.ReceivedVisibleRowKeys += value;
        remove => _innerService.ReceivedVisibleRowKeys -= value;
    }

    public event EventHandler<ReceivedThemeEventArgs>? ReceivedTheme
    {
        add => _innerService.ReceivedTheme += value;
        remove => _innerService.ReceivedTheme -= value;
    }

    public event EventHandler<ReceivedSectionMeasurementEventArgs>? ReceivedSectionMeasurement
    {
        add => _innerService.ReceivedSectionMeasurement += value;
        remove => _innerService.ReceivedSectionMeasurement -= value;
    }

    public event EventHandler<ReceivedLogoEventArgs>? ReceivedLogo
    {
        add => _innerService.ReceivedLogo += value;
        remove => _innerService.ReceivedLogo -= value;
    }

    public event EventHandler<BatchProcessingEventArgs>? BatchProcessing
    {
        add => _innerService.BatchProcessing += value;
        remove => _innerService.BatchProcessing -= value;
    }

    public event EventHandler<MessageHandlerEventArgs>? MessageReceived
    {
        add => _innerService.MessageReceived += value;
        remove => _innerService.MessageReceived -= value;
    }

    public event EventHandler<MessageHandlerEventArgs>? VxProjectOpened
    {
        add => _innerService.VxProjectOpened += value;
        remove => _innerService.VxProjectOpened -= value;
    }

    public event EventHandler<MessageHandlerEventArgs>? VxProjectClosed
    {
        add => _innerService.VxProjectClosed += value;
        remove => _innerService.VxProjectClosed -= value;
    }

    public event EventHandler<OptionsReceivedEventArgs>? OptionsReceived
    {
        add => _innerService.OptionsReceived += value;
        remove => _innerService.OptionsReceived -= value;
    }

    public bool SendModifyEntityMessage(MQEntity entity, MQTransaction? transaction = null)
    {
        // With a converter, the shape is converted only around the inner send call and then
        // restored on the caller's entity; without one, the call is passed straight through.
        return _converter != null
            ? SendWithTemporaryShapeConversion(entity, () => _innerService.SendModifyEntityMessage(entity, transaction))
            : _innerService.SendModifyEntityMessage(entity, transaction);
    }

    /// <summary>
    /// Converts a batch for the inner service and restores the original shape objects afterwards.
    /// </summary>
    public bool SendEntitiesBatch(IEnumerable<MQEntity>? entitiesBatch, MQTransaction? transaction = null)
    {
        // A null batch is passed through as is, leaving its handling to the inner service.
        if (_converter == null || entitiesBatch == null)
        {
            return _innerService.SendEntitiesBatch(entitiesBatch, transaction);
        }

        // Copying the sequence once fixes the entity order: shapes are stored, converted, sent and
        // restored by the same index, and a lazily built sequence is not enumerated a second time.
        var originalEntities = new List<MQEntity>(entitiesBatch);
        // Captured before any conversion so the finally block can undo it.
        var originalShapes = StoreOriginalShapes(originalEntities);

        try
        {
            // Conversion errors are not caught here: a failing entity ends the loop before the
            // inner send, and the finally block still restores every stored shape.
            foreach (var entity in originalEntities)
            {
                ApplyOutgoingShapeConversion(entity);
            }

            // The inner service receives the copied list, not the caller's sequence.
            return _innerService.SendEntitiesBatch(originalEntities, transaction);
        }
        finally
        {
            // Runs even when the inner send throws, so the caller's entities get their original
            // shapes back in every case.
            RestoreOriginalShapes(originalEntities, originalShapes);
        }
    }

    /// <summary>
    /// The remaining methods forward to the inner service without touching coordinates;
    /// SendDeleteEntitiesBatch carries only ids and types, and SendMQRequest passes its payload
    /// unchanged.
    /// </summary>
    public void SetConnectionData(IPAddress host, int? port)
    {
        _innerService.SetConnectionData(host, port);
    }

    public void StartCommunication(ConnectedApplicationType applicationType, TimeSpan timeout = default)
    {
        _innerService.StartCommunication(applicationType, timeout);
    }

    public void StopCommunication()
    {
        _innerService.StopCommunication();
    }

    public void CloseConnections(bool killMessagingTask = true)
    {
        _innerService.CloseConnections(killMessagingTask);
    }

    public void RequestAllValvaRiaVXData()
    {
        _innerService.RequestAllValvaRiaVXData();
    }

    public void RequestVisibleSectionsAndConnected()
    {
        _innerService.RequestVisibleSectionsAndConnected();
    }

    public void ReadRemediationMessages()
    {
        _innerService.ReadRemediationMessages();
    }

    public void StopReadingRemediationMessages()
    {
        _innerService.StopReadingRemediationMessages();
    }

    public bool SendDeleteEntitiesBatch(IDictionary<Guid, EntityType>? entities, MQTransaction? transaction = null)
    {
        return _innerService.SendDeleteEntitiesBatch(entities, transaction);
    }

    public bool SendMQRequest(string command, string? objectType = null, string? payload = null, byte[]? byteArray = null, MQTransaction? transaction = null)
    {
        return _innerService.SendMQRequest(command, objectType, payload, byteArray, transaction);
    }

    public void CommitTransaction(MQTransaction transaction)
    {
        _innerService.CommitTransaction(transaction);
    }

    /// <summary>
    /// Converts vector shapes in entities received from the communication service.
    /// Non-MQ entities and entities without vector shapes are left unchanged.
    /// </summary>
    private void ConvertIncomingShapes(List<WCEntity>? receivedObjects)
    {
        // A null list means nothing to convert; the caller still notifies subscribers afterwards.
        if (receivedObjects == null)
        {
            return;
        }

        foreach (var receivedObject in receivedObjects)
        {
            // Only MQEntity instances are converted; other received objects are left as they are.
            if (receivedObject is not MQEntity entity)
            {
                continue;
            }

            // Each entity has its own try block, so one bad shape is logged and the rest of the
            // list is still converted.
            try
            {
                // The null-forgiving operator relies on the caller having checked _converter
                // first.
                ConvertShape(entity, _converter!.Convert);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, $"Coordinate conversion failed for incoming entity {entity.m_id}. Shape left unmodified.");
            }
        }
    }

    /// <summary>
    /// Converts the shape only for the duration of the supplied send operation, then restores the
    /// original full vector shape object on the caller's entity.
    /// </summary>
    private bool SendWithTemporaryShapeConversion(MQEntity entity, Func<bool> send)
    {
        // Captured before conversion; a null or empty value means there is nothing to convert or
        // restore.
        var originalShape = entity.GetShape();

        try
        {
            try
            {
                // Example: a shape of POINT(0 0) whose ConvertBack result is POINT(10 20) is
                // replaced by POINT(10 20) for the send, and the finally block writes POINT(0 0)
                // back.
                ApplyOutgoingShapeConversion(entity);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, $"Coordinate back-conversion failed for outgoing entity {entity.m_id}. Sending with original shape.");
                // Resets the entity to the captured shape, and the send below still goes ahead
                // with it.
                entity.SetShape(originalShape);
            }

            // The send's result is returned even though the finally block runs afterwards to
            // restore the shape.
            return send();
        }
        finally
        {
            // Skipped for an empty original, since ConvertShape leaves such an entity untouched.
            if (!string.IsNullOrEmpty(originalShape))
            {
                entity.SetShape(originalShape);
            }
        }
    }

    private void ApplyOutgoingShapeConversion(MQEntity entity)
    {
        // Shared by both outgoing paths; they reach it only when a converter is present.
        ConvertShape(entity, _converter!.ConvertBack);
    }

    /// <summary>
    /// Captures each object's complete vector shape so batch conversion can be temporary even when
    /// serialization happens inside the inner synchronous send call.
    /// </summary>
    private static List<string?> StoreOriginalShapes(List<MQEntity> entities)
    {
        // Pre-sized list whose index i holds the shape of entities[i]; null or empty entries mean
        // that entity had no shape.
        var originalShapes = new List<string?>(entities.Count);
        foreach (var entity in entities)
        {
            originalShapes.Add(entity.GetShape());
        }

        return originalShapes;
    }

    private static void RestoreOriginalShapes(List<MQEntity> entities, List<string?> originalShapes)
    {
        // Relies on both lists having the same length and order, as StoreOriginalShapes builds
        // them from the same list.
        for (int i = 0; i < entities.Count; i++)
        {
            var originalShape = originalShapes[i];
            // Entities without an original shape were never changed by ConvertShape, so they are
            // skipped.
            if (!string.IsNullOrEmpty(originalShape))
            {
                entities[i].SetShape(originalShape);
            }
        }
    }

    /// <summary>
    /// Applies the provided transformation to an entity's vector shape.
    /// Missing shapes, empty results and unchanged return values are no-ops.
    /// </summary>
    private static void ConvertShape(MQEntity entity, Func<string, string?> convertFunc)
    {
        var original = entity.GetShape();
        // An entity with no shape has nothing to convert.
        if (string.IsNullOrEmpty(original))
        {
            return;
        }

        // A null or empty result leaves the shape as it was rather than erasing it; the converter
        // contract uses null when either coordinate system is unknown or conversion fails.
        var converted = convertFunc(original);
        if (string.IsNullOrEmpty(converted))
        {
            return;
        }

        // Writing only on a real change avoids a needless SetShape when both systems give the same
        // text.
        if (converted != original)
        {
            entity.SetShape(converted);
        }
    }

    public void Dispose()
    {
        // Unsubscribing first stops further conversions and notifications before the inner service
        // is disposed.
        _innerService.TransmissionFinished -= OnInnerTransmissionFinished;
        _innerService.Dispose();
    }
}
