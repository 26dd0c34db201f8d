/*
 * Pairs two concurrent queues for one connection: the in queue carries messages received from the
 * network toward the application, and the out queue carries messages waiting to be sent. MQIO
 * fills the in queue and drains the out queue, while MQSocket does the reverse. Each pipe's Guid
 * ID is its key in MQSocket.
 */
using System;
using System.Collections.Concurrent;

namespace TORLATIX.ValvaRia.MQ;

public class MQPipe<T> where T : class
{
    public Guid ID { get; protected set; }

    protected ConcurrentQueue<T> m_inQueue;
    protected ConcurrentQueue<T> m_outQueue;

    /// <summary>
    /// A high water mark of zero or less turns off both full checks.
    /// </summary>
    protected int m_highWaterMark;
    protected int m_lowWaterMark;

    public MQPipe(int highWaterMark = 1000, int lowWaterMark = 100)
    {
        m_inQueue = new ConcurrentQueue<T>();
        m_outQueue = new ConcurrentQueue<T>();

        m_highWaterMark = highWaterMark;
        m_lowWaterMark = lowWaterMark;

        ID = Guid.NewGuid();
    }


    public int HighWaterMark
    {
        get => m_highWaterMark;
        set => m_highWaterMark = value;

    }

    public bool isInFull()
    {
        // With the default mark of 1000, the queue counts as full once it holds 1000 messages.
        return (m_highWaterMark > 0) && !(m_inQueue.Count < m_highWaterMark);
    }

    public bool isOutFull()
    {
        return (m_highWaterMark > 0) && !(m_outQueue.Count < m_highWaterMark);
    }

    public bool isInEmpty()
    {
        return m_inQueue.Count == 0;
    }

    public bool isOutEmpty()
    {
        return m_outQueue.Count == 0;
    }

    public T Peek_In()
    {
        var result = m_inQueue.TryPeek(out var t);
        if (result)
            return t;
        return null;
    }

    public T Peek_Out()
    {
        var result = m_outQueue.TryPeek(out var t);
        if (result)
            return t;

        return null;
    }

    public T Next_In()
    {
        // Returns null when the queue is empty, and also when another consumer dequeued first.
        if (isInEmpty())
            return null;


        var result = m_inQueue.TryDequeue(out var t);
        if (result)
            return t;
        return null;
    }

    public T Next_Out()
    {
        if (isOutEmpty())
            return null;



        var result = m_outQueue.TryDequeue(out var t);
        if (result)
            return t;

        return null;
    }

    /// <summary>
    /// Returns false without enqueuing when full, leaving the item with the caller.
    /// </summary>
    public bool Add_In(T t)
    {
        if (isInFull())
            return false;

        m_inQueue.Enqueue(t);
        return true;
    }

    public bool Add_Out(T t)
    {
        if (isOutFull())
            return false;

        m_outQueue.Enqueue(t);
        return true;
    }

}
