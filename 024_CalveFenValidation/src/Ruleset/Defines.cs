/*
 * Enumerations used by rules: comparison operators, named scopes covering inspection, observation,
 * media, part, entry and job-position records, and record positions (current, first, last, next,
 * previous).
 */
namespace CalveFen.Validation.Ruleset;

public enum CompareTypes
{
    STARTSWITH, ENDSWITH,
    EMPTY, NOTEMPTY, EQUALS, NOT,
    GRATER, GRATEREQUALS, LOWER, LOWEREQUALS, RANGE,
    IN, NOTIN, LEN,
    FILEEXISTS,
    BITON,
    CONTAINS
}

public enum NamedScopeTypes { Unknown, SectionInspections, LateralInspections, NodeInspections, SectionInspectionObservations, LateralInspectionObservations, NodeInspectionObservations, SectionInspectionObservationMedias, LateralInspectionObservationMedias, NodeInspectionObservationMedias, NodeParts, NodeEntries, SectionJobPositions, LateralJobPositions, NodeJobPositions }
public enum RecordConditions { Unknown, Current, First, Last, Next, Previous }
