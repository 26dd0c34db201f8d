/*
 * Fetches a single node model by its Guid key.
 */
using System;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface INodeRepository
    {
        Node GetNode(Guid nodePk);
    }
}
