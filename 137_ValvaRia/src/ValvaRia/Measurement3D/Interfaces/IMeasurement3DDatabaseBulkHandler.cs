/*
 * Clears or bulk-sets node Z value lists from section keys and nullable node identifiers.
 */
using System;
using System.Collections.Generic;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IMeasurement3DDatabaseBulkHandler
    {
        void ClearNodeZValuesList();
        void BulkSetNodeZValuesList(List<Guid> sectionPkList, List<Guid?> sectionNodeIds);
    }
}
