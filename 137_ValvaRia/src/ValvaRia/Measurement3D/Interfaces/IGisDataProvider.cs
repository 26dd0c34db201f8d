/*
 * Supplies GIS geometry to the measurement workflow as vectors and points. It covers section,
 * inspection and lateral-parent directions, lateral offsets, section starting points, and an
 * inspection line shape built from observations.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IGisDataProvider
    {
        bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset);
        Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK);
        Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK);
        /// <summary>
        /// The node key is nullable, so a direction can be requested without naming a node.
        /// </summary>
        Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk);
        bool IsLateralOnLateral(Guid lateralPk);
        bool TryGetSectionStartingPoint(Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint);
        ILineShape GetInspectionShapeBasedOnObervations(Guid sectionPk, Point3D startingPoint, Vector3D startingDirection);
    }
}
