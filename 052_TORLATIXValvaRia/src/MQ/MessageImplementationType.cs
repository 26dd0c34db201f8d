namespace TORLATIX.ValvaRia.MQ;

/// <summary>
/// This enumeration lists the implementations of <see cref="MQMessage"/>.
/// </summary>
public enum MessageImplementationType
{
    /// <summary>
    /// NetMQ is 0 and so the value when nothing is set.
    /// </summary>
    NetMQ,
    MQTT,
    NamedPipes,
}
