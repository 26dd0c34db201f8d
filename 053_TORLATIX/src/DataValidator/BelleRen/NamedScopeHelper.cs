/*
 * Maps each named scope type to a ScopeSqlDataProvider built from four SQL pieces: a join clause,
 * a filter condition, a sort expression and a list of key column names. GetNamedScopeDataProvider
 * is the only public entry; it dispatches to one private factory per scope, and each factory
 * creates a new provider on every call, so no state is shared between calls. Section and lateral
 * scopes read the same SECTION and SECINSP tables and differ only by whether OBJ_Type equals
 * 'LAT', while node scopes read NODE and NODINSP instead. Soft-deleted rows are left out by
 * requiring the Deleted columns to be NULL.
 */
using System;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using DataValidator.BelleRen;
using CalveFen.Validation.Ruleset;

namespace DataValidator.BelleRen
{
    /// <summary>
    /// Has no fields and only static members, so it is used without an instance.
    /// </summary>
    internal class NamedScopeHelper
    {
        /// <summary>
        /// Get the scope data provider based on the scope type
        /// </summary>
        /// <param name="scope">Scope type</param>
        public static ScopeSqlDataProvider GetNamedScopeDataProvider(NamedScopeTypes scope)
        {
            // Each listed scope has its own case; any value without a case, such as an enum member
            // added later or an integer cast to NamedScopeTypes, reaches the default branch and
            // throws.
            switch (scope)
            {
                case NamedScopeTypes.SECTION_INSPECTIONS:
                    return GetSectionInspections();
                case NamedScopeTypes.SECTION_INSPECTION_OBSERVATIONS:
                    return GetSectionInspectionObservations();
                case NamedScopeTypes.SECTION_INSPECTION_OBSERVATION_MEDIAS:
                    return GetSectionInspectionObservationMedias();
                case NamedScopeTypes.SECTION_JOB_POSITIONS:
                    return GetSectionJobPositions();
                case NamedScopeTypes.LATERAL_JOB_POSITIONS:
                    return GetLateralJobPositions();
                case NamedScopeTypes.NODE_JOB_POSITIONS:
                    return GetNodeJobPositions();
                case NamedScopeTypes.LATERAL_INSPECTIONS:
                    return GetLateralInspections();
                case NamedScopeTypes.LATERAL_INSPECTION_OBSERVATIONS:
                    return GetLateralInspectionObservations();
                case NamedScopeTypes.LATERAL_INSPECTION_OBSERVATION_MEDIAS:
                    return GetLateralInspectionObservationMedias();
                case NamedScopeTypes.NODE_INSPECTIONS:
                    return GetNodeInspections();
                case NamedScopeTypes.NODE_PARTS:
                    return GetNodeParts();
                case NamedScopeTypes.NODE_ENTRIES:
                    return GetNodeEntries();
                case NamedScopeTypes.NODE_INSPECTION_OBSERVATIONS:
                    return GetNodeInspectionObservations();
                case NamedScopeTypes.NODE_INSPECTION_OBSERVATION_MEDIAS:
                    return GetNodeInspectionObservationMedias();
                default:
                    // The exception carries the parameter name and the value that was passed, with
                    // null as its message.
                    throw new ArgumentOutOfRangeException(nameof(scope), scope, null);
            }
        }

        /// <summary>
        /// Get the scope data provider for section inspections.
        /// </summary>
        private static ScopeSqlDataProvider GetSectionInspections()
        {
            // An inner join, so a section with no inspection rows contributes no rows to this
            // scope.
            var scopeTables = $"SECTION JOIN SECINSP ON \"SECTION\".\"OBJ_PK\" = \"SECINSP\".\"INS_Section_FK\"";
            // The NOT test drops laterals, and because SQL treats NOT (NULL = 'LAT') as unknown,
            // sections whose OBJ_Type is NULL are dropped as well; inspections of type CLN are
            // excluded too.
            var scopeFilter =
                $"NOT \"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECTION\".\"OBJ_Deleted\" IS NULL AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECINSP\".\"INS_Type\"!='CLN'";
            // Rows follow the section's sort order, so inspections of one section keep no defined
            // order among themselves.
            var sortOrder = $"\"SECTION\".\"OBJ_SortOrder\"";
            // Key names are bare column names without a table prefix; the section key plus the
            // inspection key identify one row of the join.
            var primaryKeys = new string[] { "OBJ_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for section inspection observations.
        /// </summary>
        private static ScopeSqlDataProvider GetSectionInspectionObservations()
        {
            // Joins from observation up to section so that the OBJ_Type test can be applied to
            // observations.
            var scopeTables =
                $"SECOBS JOIN SECINSP ON \"SECOBS\".\"OBS_Inspection_FK\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            // Unlike GetSectionInspections, this filter checks neither SECTION.OBJ_Deleted nor
            // INS_Type, so observations of deleted sections or of CLN inspections stay in scope.
            var scopeFilter =
                $"NOT \"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECOBS\".\"OBS_Deleted\" IS NULL";
            var sortOrder = $"\"SECOBS\".\"OBS_SortOrder\"";
            // Each row is keyed by the observation and the inspection it belongs to.
            var primaryKeys = new string[] { "OBS_PK", "OBS_Inspection_FK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for section inspection observation multimedias.
        /// </summary>
        private static ScopeSqlDataProvider GetSectionInspectionObservationMedias()
        {
            // Chains media to observation, inspection and section; with inner joins, a media row
            // whose observation or inspection row is missing drops out.
            var scopeTables =
                $"SECOBSMM JOIN SECOBS ON \"SECOBSMM\".\"OMM_Observation_FK\" = \"SECOBS\".\"OBS_PK\" JOIN SECINSP ON \"SECOBS\".\"OBS_Inspection_FK\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            var scopeFilter =
                $"NOT \"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECOBS\".\"OBS_Deleted\" IS NULL AND \"SECOBSMM\".\"OMM_Deleted\" IS NULL";
            var sortOrder = $"\"SECOBSMM\".\"OMM_SortOrder\"";
            // Besides the two media keys, the list names OBJ_Key, INS_StartDate and OBS_Distance,
            // whose prefixes match the joined section, inspection and observation tables.
            var primaryKeys = new string[] { "OMM_PK", "OMM_Observation_FK", "OBJ_Key", "INS_StartDate", "OBS_Distance" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for section job positions.
        /// </summary>
        private static ScopeSqlDataProvider GetSectionJobPositions()
        {
            // Job positions reach their inspection through POS_Inspection_REF, and the section
            // join supplies OBJ_Type for the non-lateral test.
            var scopeTables =
                $"JOBPOS JOIN SECINSP ON \"JOBPOS\".\"POS_Inspection_REF\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            var scopeFilter =
                $"NOT \"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"JOBPOS\".\"POS_Deleted\" IS NULL";
            // Positions are ordered by distance rather than by a sort-order column.
            var sortOrder = $"\"JOBPOS\".\"POS_Distance\"";
            var primaryKeys = new string[] { "POS_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for lateral job positions.
        /// </summary>
        private static ScopeSqlDataProvider GetLateralJobPositions()
        {
            // Same join as GetSectionJobPositions; only the filter differs.
            var scopeTables =
                $"JOBPOS JOIN SECINSP ON \"JOBPOS\".\"POS_Inspection_REF\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            // Keeps only sections whose OBJ_Type is 'LAT'. This is the complement of the section
            // job position filter, except that rows with a NULL OBJ_Type appear in neither scope.
            var scopeFilter =
                $"\"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"JOBPOS\".\"POS_Deleted\" IS NULL";
            var sortOrder = $"\"JOBPOS\".\"POS_Distance\"";
            var primaryKeys = new string[] { "POS_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node job positions.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeJobPositions()
        {
            // Uses the same POS_Inspection_REF column as the section scopes, but joins it to
            // NODINSP instead of SECINSP.
            var scopeTables =
                $"JOBPOS JOIN NODINSP ON \"JOBPOS\".\"POS_Inspection_REF\" = \"NODINSP\".\"INS_PK\" JOIN NODE ON \"NODINSP\".\"INS_Node_FK\" = \"NODE\".\"OBJ_PK\"";
            // No type test applies here, and NODE.OBJ_Deleted is not checked.
            var scopeFilter =
                $"\"NODINSP\".\"INS_Deleted\" IS NULL AND \"JOBPOS\".\"POS_Deleted\" IS NULL";
            var sortOrder = $"\"JOBPOS\".\"POS_Distance\"";

            var primaryKeys = new string[] { "POS_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for lateral inspections.
        /// </summary>
        private static ScopeSqlDataProvider GetLateralInspections()
        {
            // Same tables, sort order and keys as GetSectionInspections; only the OBJ_Type test is
            // reversed to select laterals.
            var scopeTables =
                $"SECTION JOIN SECINSP ON \"SECTION\".\"OBJ_PK\" = \"SECINSP\".\"INS_Section_FK\"";
            var scopeFilter =
                $"\"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECTION\".\"OBJ_Deleted\" IS NULL AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECINSP\".\"INS_Type\"!='CLN'";
            var sortOrder = $"\"SECTION\".\"OBJ_SortOrder\"";
            var primaryKeys = new string[] { "OBJ_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for lateral inspection observations.
        /// </summary>
        private static ScopeSqlDataProvider GetLateralInspectionObservations()
        {
            // Same join as GetSectionInspectionObservations; only the filter differs.
            var scopeTables =
                $"SECOBS JOIN SECINSP ON \"SECOBS\".\"OBS_Inspection_FK\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            // As in the section observation scope, section deletion and inspection type are not
            // checked here.
            var scopeFilter =
                $"\"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECOBS\".\"OBS_Deleted\" IS NULL";
            var sortOrder = $"\"SECOBS\".\"OBS_SortOrder\"";
            var primaryKeys = new string[] { "OBS_PK", "OBS_Inspection_FK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for lateral inspection observation multimedias.
        /// </summary>
        private static ScopeSqlDataProvider GetLateralInspectionObservationMedias()
        {
            // Same four-table chain as the section media scope, filtered to laterals.
            var scopeTables =
                $"SECOBSMM JOIN SECOBS ON \"SECOBSMM\".\"OMM_Observation_FK\" = \"SECOBS\".\"OBS_PK\" JOIN SECINSP ON \"SECOBS\".\"OBS_Inspection_FK\" = \"SECINSP\".\"INS_PK\" JOIN SECTION ON \"SECINSP\".\"INS_Section_FK\" = \"SECTION\".\"OBJ_PK\"";
            var scopeFilter =
                $"\"SECTION\".\"OBJ_Type\" = 'LAT' AND \"SECINSP\".\"INS_Deleted\" IS NULL AND \"SECOBS\".\"OBS_Deleted\" IS NULL AND \"SECOBSMM\".\"OMM_Deleted\" IS NULL";
            var sortOrder = $"\"SECOBSMM\".\"OMM_SortOrder\"";
            // Uses the same five key names as the section and node media scopes.
            var primaryKeys = new string[] { "OMM_PK", "OMM_Observation_FK", "OBJ_Key", "INS_StartDate", "OBS_Distance" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node inspections.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeInspections()
        {
            // Node counterpart of the inspection scopes, giving one row per pair of node and
            // inspection.
            var scopeTables =
                $"NODE JOIN NODINSP ON \"NODE\".\"OBJ_PK\" = \"NODINSP\".\"INS_Node_FK\"";
            // Excludes deleted nodes, deleted inspections and CLN inspections, with no OBJ_Type
            // test.
            var scopeFilter =
                $"\"NODE\".\"OBJ_Deleted\" IS NULL AND \"NODINSP\".\"INS_Deleted\" IS NULL AND \"NODINSP\".\"INS_Type\"!='CLN'";
            var sortOrder = $"\"NODE\".\"OBJ_SortOrder\"";
            var primaryKeys = new string[] { "OBJ_PK", "INS_PK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node parts.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeParts()
        {
            // NODPART is joined to NODE, not to NODINSP, so each part repeats once per inspection
            // of its node: a node with 2 inspections and 3 parts yields 6 rows.
            var scopeTables =
                $"NODE JOIN NODINSP ON \"NODE\".\"OBJ_PK\" = \"NODINSP\".\"INS_Node_FK\" JOIN NODPART ON \"NODE\".\"OBJ_PK\" = \"NODPART\".\"NOP_Node_FK\"";
            // Inspection deletion and type are not checked, so parts also pair with deleted or CLN
            // inspections of their node.
            var scopeFilter =
                $"\"NODE\".\"OBJ_Deleted\" IS NULL AND \"NODPART\".\"NOP_Deleted\" IS NULL";
            var sortOrder = $"\"NODPART\".\"NOP_SortOrder\"";
            // INS_PK sets apart the copies of one part produced by the join above, and NOP_Node_FK
            // records the node they share.
            var primaryKeys = new string[] { "NOP_PK", "INS_PK", "NOP_Node_FK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node entries.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeEntries()
        {
            // Same shape as GetNodeParts: a node with 2 inspections and 4 entries yields 8 rows,
            // told apart by NOE_PK together with INS_PK.
            var scopeTables =
                $"NODE JOIN NODINSP ON \"NODE\".\"OBJ_PK\" = \"NODINSP\".\"INS_Node_FK\" JOIN NODENTRY ON \"NODE\".\"OBJ_PK\" = \"NODENTRY\".\"NOE_Node_FK\"";
            // As with node parts, neither INS_Deleted nor INS_Type is checked.
            var scopeFilter =
                $"\"NODE\".\"OBJ_Deleted\" IS NULL AND \"NODENTRY\".\"NOE_Deleted\" IS NULL";
            var sortOrder = $"\"NODENTRY\".\"NOE_SortOrder\"";
            var primaryKeys = new string[] { "NOE_PK", "INS_PK", "NOE_Node_FK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node inspection observations.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeInspectionObservations()
        {
            // Observations reach NODE through NODINSP; the NODE join filters out observations
            // whose inspection has no matching node row.
            var scopeTables =
                $"NODOBS JOIN NODINSP ON \"NODOBS\".\"OBS_Inspection_FK\" = \"NODINSP\".\"INS_PK\" JOIN NODE ON \"NODINSP\".\"INS_Node_FK\" = \"NODE\".\"OBJ_PK\"";
            // NODE.OBJ_Deleted is not checked, so observations of deleted nodes stay in scope.
            var scopeFilter =
                $"\"NODINSP\".\"INS_Deleted\" IS NULL AND \"NODOBS\".\"OBS_Deleted\" IS NULL";
            var sortOrder = $"\"NODOBS\".\"OBS_SortOrder\"";
            var primaryKeys = new string[] { "OBS_PK", "OBS_Inspection_FK" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }

        /// <summary>
        /// Get the scope data provider for node inspection observation multimedias.
        /// </summary>
        private static ScopeSqlDataProvider GetNodeInspectionObservationMedias()
        {
            // Chains node media to observation, inspection and node, the node counterpart of the
            // section media chain.
            var scopeTables =
                $"NODOBSMM JOIN NODOBS ON \"NODOBSMM\".\"OMM_Observation_FK\" = \"NODOBS\".\"OBS_PK\" JOIN NODINSP ON \"NODOBS\".\"OBS_Inspection_FK\" = \"NODINSP\".\"INS_PK\" JOIN NODE ON \"NODINSP\".\"INS_Node_FK\" = \"NODE\".\"OBJ_PK\"";
            // Filters the same three Deleted columns as the section media scopes, with no OBJ_Type
            // test.
            var scopeFilter =
                $"\"NODINSP\".\"INS_Deleted\" IS NULL AND \"NODOBS\".\"OBS_Deleted\" IS NULL AND \"NODOBSMM\".\"OMM_Deleted\" IS NULL";
            var sortOrder = $"\"NODOBSMM\".\"OMM_SortOrder\"";
            // The key list repeats the five names used by the section and lateral media scopes.
            var primaryKeys = new string[] { "OMM_PK", "OMM_Observation_FK", "OBJ_Key", "INS_StartDate", "OBS_Distance" };

            return new ScopeSqlDataProvider(scopeTables, scopeFilter, sortOrder, primaryKeys);
        }
    }
}
