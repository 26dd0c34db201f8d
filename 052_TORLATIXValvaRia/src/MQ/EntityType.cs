/*
 * Lists entity kinds; DTOFactory maps every kind except Job to a new entity.
 */
namespace TORLATIX.ValvaRia.MQ;

public enum EntityType
{
    Section,
    SectionInspection,
    SectionObservation,
    Node,
    NodePart,
    NodeInspection,
    NodeObservation,
    Project,
    NodeEntry,
    GeoArea,
    JobPosition,
    Job,
    SectionMeasurement
}
