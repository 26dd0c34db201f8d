/*
 * Publisher socket that routes each outgoing message to the connections subscribed to its frame 0
 * topic. Subscribers send two-frame sub or unsub requests, which arrive in the pipes' in queues.
 * HandleSubscriptions must be called to apply them before Send sees new subscribers. Topics are
 * matched by exact string equality as dictionary keys.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TORLATIX.ValvaRia.MQ;

public class MQPublish : MQSocket
{
    /// <summary>
    /// Maps each topic to its subscribed connection IDs; a topic's list stays in the dictionary
    /// even after it becomes empty.
    /// </summary>
    protected ConcurrentDictionary<string, List<Guid>> m_subscriptions;

    /// <summary>
    /// When true, Send retries a full subscriber queue every millisecond until it has room; when
    /// false, that subscriber misses the message.
    /// </summary>
    public bool WaitAtBufferFull { get; set; }

    public MQPublish(MQContext context) : base(context)
    {
        m_subscriptions = new ConcurrentDictionary<string, List<Guid>>();
        WaitAtBufferFull = true;
    }

    public void HandleSubscriptions()
    {
        // Works on a snapshot of the keys; connections removed in the meantime fail TryGetValue
        // and are skipped.
        var connections = m_connections.Keys.ToList();

        for (var i = 0; i < connections.Count; i++)
        {
            var connectionId = connections[i];
            if (m_connections.TryGetValue(connectionId, out var queue))
            {
                if (queue.isInEmpty()) continue;
                while (true)
                {
                    var message = queue.Next_In();
                    if (message == null) break;

                    // Only two-frame requests, command then topic, are handled; other messages are
                    // dequeued and discarded.
                    if (message.frames.Count != 2) continue;

                    // message with valid frames count
                    var subMsg = message.frames[0].ToString();
                    var subscribeTo = message.frames[1].ToString();
                    if (!m_subscriptions.TryGetValue(subscribeTo, out var subscriptions))
                    {
                        subscriptions = new List<Guid>();
                        m_subscriptions[subscribeTo] = subscriptions;
                    }

                    // Removing first stops a repeated sub from adding the ID twice, and it makes
                    // every command other than sub act as an unsubscribe.
                    subscriptions.Remove(connectionId);

                    if (subMsg == "sub")
                    {
                        subscriptions.Add(connectionId);
                        // For topics containing HeartBeat, the request minus its command frame is
                        // published on that topic at once, which reaches the new subscriber too.
                        if (subscribeTo.Contains("HeartBeat"))
                        {
                            message.StripFrame0();
                            Send(message);
                        }
                    }
                }
            }
        }
    }

    public override SendResult Send(MQMessage mqmessage)
    {
        var subscribeFor = mqmessage.frames[0].ToString();

        if (m_subscriptions.TryGetValue(subscribeFor, out var subscriptions))
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited. The same
            // message instance is queued for every subscriber.
            for (var i = subscriptions.Count - 1; i >= 0; i--)
            {
                var connID = subscriptions[i];

                while(true)
                {
                    var res = Send(mqmessage, connID);
                    if (res == SendResult.Succeed)
                        break;
                    if (res == SendResult.FullQueue)
                    {
                        if (!WaitAtBufferFull)
                            break;
                        Thread.Sleep(1);
                    }
                    else if (res == SendResult.UnknownQueue)
                    {
                        subscriptions.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        // Reports Succeed even when nobody is subscribed or some subscribers were skipped.
        return SendResult.Succeed;
    }
}
