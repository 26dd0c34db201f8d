/*
 * Base class for every socket type. It keeps the connection pipes that MQIO registers, keyed by
 * pipe ID, and offers non-blocking Send and Receive over them. Without a target, both walk a
 * snapshot of connection IDs and consume one ID per attempt, so successive calls spread across
 * connections. The ID used last is kept in m_lastGuid for subclasses that reply or route.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TORLATIX.ValvaRia.MQ;

public abstract class MQSocket
{
    public enum SendResult
    {
        Succeed,
        FullQueue,
        UnknownQueue
    }

    public enum ReceiveResult
    {
        Succeed,
        EmptyQueue,
        UnknownQueue
    }

    protected ConcurrentDictionary<Guid, MQPipe<MQMessage>> m_connections;
    /// <summary>
    /// Snapshot of connection IDs still to be tried for reading; it is refilled from m_connections
    /// only when empty.
    /// </summary>
    protected List<Guid> m_fairRead;
    protected List<Guid> m_fairWrite;

    /// <summary>
    /// Set by every successful Send or Receive that picks its own connection.
    /// </summary>
    protected Guid m_lastGuid;
    protected MQContext m_context;

    public MQSocket(MQContext context)
    {
        m_connections = new ConcurrentDictionary<Guid, MQPipe<MQMessage>>();
        m_fairRead = new List<Guid>();
        m_fairWrite = new List<Guid>();
        m_context = context;
    }

    /// <summary>
    /// Retries only on FullQueue, sleeping sleepTime ms between tries; UnknownQueue is returned at
    /// once.
    /// </summary>
    public SendResult Send_Retry(MQMessage mqmessage, int sleepTime = 1)
    {
        while(true)
        {
            var res = Send(mqmessage);
            if (res != SendResult.FullQueue)
                return res;
            Thread.Sleep(sleepTime);
        }
    }

    /// <summary>
    /// With connections A, B and C, the snapshot is taken once and IDs are popped from the end, so
    /// three sends go to C, B, then A, and the next send takes a new snapshot. A full or vanished
    /// connection also uses up its ID. FullQueue means no remaining ID accepted the message;
    /// UnknownQueue means there are no connections at all.
    /// </summary>
    public virtual SendResult Send(MQMessage mqmessage)
    {
        if (m_fairWrite.Count == 0)
            m_fairWrite = m_connections.Keys.ToList();

        if (m_fairWrite.Count == 0)
            return SendResult.UnknownQueue;

        while(m_fairWrite.Count > 0)
        {
            var last = m_fairWrite.Count - 1;
            var id = m_fairWrite[last];
            m_fairWrite.RemoveAt(last);

            var res = Send(mqmessage, id);
            if (res == SendResult.Succeed)
            {
                m_lastGuid = id;
                return SendResult.Succeed;
            }
        }

        return SendResult.FullQueue;
    }

    /// <summary>
    /// Enqueues to one connection's out queue, or returns UnknownQueue if that pipe has been
    /// removed, for example after MQIO closed its socket.
    /// </summary>
    protected SendResult Send(MQMessage mqmessage, Guid connectionID)
    {
        if (m_connections.TryGetValue(connectionID, out var queue))
        {
            if (queue.isOutFull())
                return SendResult.FullQueue;
           
            queue.Add_Out(mqmessage);
            return SendResult.Succeed;
        }
        return SendResult.UnknownQueue;
    }

    /// <summary>
    /// Uses the same rotation as Send, over the in queues; returns EmptyQueue when every remaining
    /// connection in the snapshot had nothing to read.
    /// </summary>
    public virtual ReceiveResult Receive(out MQMessage mqmessage)
    {
        mqmessage = null;

        if (m_fairRead.Count == 0)
            m_fairRead = m_connections.Keys.ToList();

        if (m_fairRead.Count == 0)
            return ReceiveResult.UnknownQueue;

        while (m_fairRead.Count > 0)
        {
            var last = m_fairRead.Count - 1;
            var id = m_fairRead[last];
            m_fairRead.RemoveAt(last);

            var res = Receive(out mqmessage, id);
            if(res == ReceiveResult.Succeed)
            {
                m_lastGuid = id;
                return ReceiveResult.Succeed;
            }
        }

        return ReceiveResult.EmptyQueue;

    }

    protected ReceiveResult Receive(out MQMessage mqmessage, Guid connectionID)
    {
        mqmessage = null;
        if (m_connections.TryGetValue(connectionID, out var queue))
        {
            if (queue.isInEmpty())
                return ReceiveResult.EmptyQueue;
            mqmessage = queue.Next_In();

            return ReceiveResult.Succeed;
        }
        return ReceiveResult.UnknownQueue;
    }

    public void Connect(string tcpID)
    {
        m_context.Connect(tcpID, this);
    }

    public void Bind(string tcpID)
    {
        m_context.Bind(tcpID, this);
    }

    // Only for internal use
    internal void AddConnection(MQPipe<MQMessage> mqpipe)
    {
        // Called by MQIO for each connected or accepted socket; the pipe ID becomes that
        // connection's key.
        m_connections.TryAdd(mqpipe.ID, mqpipe);
    }

    /// <summary>
    /// Called from MQIO's CloseSocket; TryRemove makes removing an absent ID harmless.
    /// </summary>
    internal void RemoveConnection(MQPipe<MQMessage> mqPipe)
    {
        m_connections.TryRemove(mqPipe.ID, out var removedConnection);
    }
}
