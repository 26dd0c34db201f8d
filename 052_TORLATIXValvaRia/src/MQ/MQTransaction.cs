/*
 * Collects request messages in the order they are added, exposed as the enumerable Requests,
 * alongside a public Batches map from Guid to int.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MQ
{
    public class MQTransaction
    {
        readonly List<MQMessage> requests = new List<MQMessage>();

        public readonly Dictionary<Guid, int> Batches = new Dictionary<Guid, int>();

        public IEnumerable<MQMessage> Requests => requests;

        public void Add(MQMessage request)
        {
            requests.Add(request);
        }
    }
}
