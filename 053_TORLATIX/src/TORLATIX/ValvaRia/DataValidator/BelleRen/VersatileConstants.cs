/*
 * Two enumerations with explicit values, each with Unknown as 0. NamedScopes lists section,
 * lateral and node scopes from inspections down to observation media, parts, entries and job
 * positions. RecordConditions lists relative record positions.
 */
using System.Security;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public enum NamedScopes { Unknown = 0, SectionInspections = 1, LateralInspections = 2, NodeInspections = 3, SectionInspectionObservations = 4, LateralInspectionObservations = 5, NodeInspectionObservations = 6, SectionInspectionObservationMedias = 7, LateralInspectionObservationMedias = 8, NodeInspectionObservationMedias = 9, NodeParts = 10, NodeEntries = 11, SectionJobPositions = 12, LateralJobPositions = 13, NodeJobPositions = 14 }

#pragma warning disable S101 // Types should be named in PascalCase
    public enum RecordConditions { Unknown = 0, Current = 1, First = 2, Last = 3, Next = 4, Previous = 5 }
#pragma warning restore S101 // Types should be named in PascalCase
}
