using System;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
  /// <summary>
  /// Message queue service; IDisposable, so owners must dispose it.
  /// </summary>
  public interface IVxMessagingService : IDisposable
  {
    /// <summary>
    /// Returns false when setup fails; check IsInitialized before sending.
    /// </summary>
    bool Initialize(params object[] parameters);
    void SendHeartbeat();
    bool ReceiveMessage(out MQMessage message);
    bool PublishMessage(MQMessage message);
    /// <summary>
    /// Retries up to 10 times, 10 ms apart, unless the caller sets other values; the result tells
    /// whether the send succeeded.
    /// </summary>
    bool SendMessage(MQMessage message, int maxRetries = 10, int retryDelayMs = 10);
    /// <summary>
    /// subcommand and payload default to null.
    /// </summary>
    MQMessage CreateMessage(string projectPK, string command, string subcommand = null, string payload = null);

    bool IsInitialized { get; }
    /// <summary>
    /// The port the publisher bound (the router's is the next); Initialize moves up from the one asked for when it is taken.
    /// </summary>
    int Port { get; }
    bool IsPublisherAvailable { get; }

    IMessageSerializer GetSerializer();
    IMessageFactory GetMessageFactory();
  }
}
