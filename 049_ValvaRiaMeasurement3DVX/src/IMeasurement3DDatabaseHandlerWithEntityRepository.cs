/*
 * Combines the measurement database handler with the measurement, section, inspection and node
 * repositories, and adds lookups that return raw entity types (NODE, SECOBS, SECINSP, SECMES,
 * SECTION) by primary key.
 */
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using System;

namespace ValvaRia.Measurement3D.VX
{
    public interface IMeasurement3DDatabaseHandlerWithEntityRepository : IMeasurement3DDatabaseHandler, IMeasurementRepository, ISectionRepository, IInspectionRepository, INodeRepository
    {
        NODE GetNodeEntity(Guid nodePk);
        SECOBS[] GetObservations(Guid sectionPK);
        SECINSP GetInspection(Guid inspectionPK);
        SECMES GetLastForwardMeasurement(Guid measurementPK);
        SECTION GetSectionEntity(Guid SectionPK);
    }
}
