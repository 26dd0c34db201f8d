/*
 * Builds named custom filters as VxFilterCustomQuery objects, each pairing an Entity Framework
 * IQueryable with, for item-level results, a SQL condition fragment in ConditionsString that
 * refers to the quoted "SECTION" or "NODE" table. GetFilterCustomQueryByName picks a builder by
 * CustomQueryName. Each builder checks the generic T first, so SECINSP or NODINSP callers get
 * inspection rows, and otherwise uses rootTable to choose between section and node rows. Some
 * inspection-level results leave ConditionsString unset. The three Ignore builders also read the
 * current project's section, lateral or node template through WCProject.CurrentProject.
 */
using TORLATIX.Tech.CS.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF.DataV2;
using TORLATIX.ValvaRia.Database.Filter;
using System.Data.Entity;


namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public static partial class VxFilterCustomQueryProvider
    {
        /// <summary>
        /// Entry point for every custom filter: T selects inspection-level or item-level results,
        /// rootTable matters only to the builders that receive it, and parameterValue is used only
        /// by SectionUpstreamDownstream.
        /// </summary>
        public static VxFilterCustomQuery GetFilterCustomQueryByName<T>(WCUSEREntities entity, string rootTable, VXFilterQueryDefinition queryDefinition, string parameterValue = null)
        {
            // The switch compares names ordinally and is case-sensitive, so the CustomQueryName
            // text must match a case label exactly.
            switch (queryDefinition.CustomQueryName)
            {
                case "SectionUpstreamDownstream":
                    return SectionUpstreamDownstreamQuery<T>(parameterValue, entity);
                case "IgnoreNodesWithNoObservationsAndParts":
                    return IgnoreNodesWithNoObservationsAndPartsQuery<T>(entity);
                case "IgnoreLateralsWithNoObservations":
                    return IgnoreLateralsWithNoObservationsQuery<T>(entity);
                case "IgnoreSectionsWithNoObservations":
                    return IgnoreSectionsWithNoObservationQuery<T>(entity);
                case "InspectionComplededQuery":
                    // This builder takes the first condition's Value, so this query definition
                    // needs at least one condition.
                    return InspectionComplededQuery<T>(entity, rootTable, queryDefinition.Conditions[0].Value);
                case "WithCoordinates":
                    return WithCoordinates<T>(entity, rootTable);
                case "MissingCoordinates":
                    return MissingCoordinates<T>(entity, rootTable);
                case "ModifiedCoordinates":
                    return ModifiedCoordinates<T>(entity, rootTable);
            }
            // An unknown name gives null rather than an exception, so callers must check the
            // result.
            return null;
        }

        /// <summary>
        /// Selects the sections that start or end at the node whose OBJ_Key equals parameterValue.
        /// </summary>
        private static VxFilterCustomQuery SectionUpstreamDownstreamQuery<T>(string parameterValue, WCUSEREntities entity)
        {
            // At inspection level the node key is not used: the filter returns every non-deleted
            // section inspection and sets no ConditionsString.
            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "SectionUpstreamDownstream",
                    Query = entity.SECINSP.Where(x => x.INS_Deleted == null)
                };

            // Single quotes in the key are doubled so that it can sit inside the SQL string
            // literal; for example, the key O'Brien becomes 'O''Brien'. The fragment joins each
            // section to its from-node and its to-node and unions the two key lookups.
            string con = string.Format(" \"SECTION\".\"OBJ_PK\" in ( select \"s1\".\"OBJ_PK\" from \"SECTION\" \"s1\"  join \"NODE\" \"n1\" on \"s1\".\"OBJ_FromNode_REF\" = \"n1\".\"OBJ_PK\"  where \"n1\".\"OBJ_Key\" = '{0}'  union  select \"s2\".\"OBJ_PK\" from \"SECTION\" \"s2\"  join \"NODE\" \"n2\" on \"s2\".\"OBJ_ToNode_REF\" = \"n2\".\"OBJ_PK\"  where \"n2\".\"OBJ_Key\" = '{0}' ) ", parameterValue.Replace("'", "''"));
            // The entity query builds the same two lookups, from-node and to-node, and also
            // requires the section and the node to be non-deleted. Concat keeps duplicate keys, so
            // a section whose two ends both carry the key appears twice in the subquery, and
            // Contains still matches it once.
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Section,
                Name = "SectionUpstreamDownstream",
                Query = entity.SECTION.Where(sec => (from section in entity.SECTION
                                                     join upstream in entity.NODE on section.OBJ_FromNode_REF equals upstream.OBJ_PK
                                                     where (section.OBJ_Deleted == null && upstream.OBJ_Deleted == null) && upstream.OBJ_Key == parameterValue
                                                     select section.OBJ_PK
                                      ).Concat
                                      (from section in entity.SECTION
                                       join downstream in entity.NODE on section.OBJ_ToNode_REF equals downstream.OBJ_PK
                                       where (section.OBJ_Deleted == null && downstream.OBJ_Deleted == null) && downstream.OBJ_Key == parameterValue
                                       select section.OBJ_PK
                                       ).Contains(sec.OBJ_PK)),
                ConditionsString = con
            };
        }

        /// <summary>
        /// Selects the inspections whose completed flag (INS_Control bit 2) is as the condition value
        /// says ("True" or "1": completed, anything else: not completed), and at item level the
        /// non-deleted sections (rootTable "SECTION") or nodes that have such an inspection.
        /// </summary>
        private static VxFilterCustomQuery InspectionComplededQuery<T>(WCUSEREntities entity, string rootTable, string value)
        {
            // Only bit 2 of INS_Control is tested, and null is read as 0. For example, INS_Control
            // 6 gives 6 & 2 = 2, which matches wanted = 2; null gives 0, which matches wanted = 0.
            const long completedFlag = 2;
            // A null or unrecognised value is read as not completed.
            bool completed = string.Equals(value, VxFilter.TRUE, StringComparison.OrdinalIgnoreCase) || value == "1";
            long wanted = completed ? completedFlag : 0;
            // This SQL fragment mirrors the lambda's test. The item-level branches put it inside
            // an EXISTS subquery that aliases the inspection table as INSP.
            string flagCondition = string.Format(" (COALESCE(\"INSP\".\"INS_Control\", 0) & {0}) = {1} ", completedFlag, wanted);

            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "InspectionComplededQuery",
                    Query = entity.SECINSP.Where(x => x.INS_Deleted == null && ((x.INS_Control ?? 0) & completedFlag) == wanted)
                };
            if (typeof(T) == typeof(NODINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Node,
                    Name = "InspectionComplededQuery",
                    Query = entity.NODINSP.Where(x => x.INS_Deleted == null && ((x.INS_Control ?? 0) & completedFlag) == wanted)
                };

            // Any rootTable other than "SECTION", including null, falls through to the node query.
            if (rootTable == "SECTION")
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "InspectionComplededQuery",
                    Query = entity.SECTION.Where(section => section.OBJ_Deleted == null && section.SECINSP.Any(x => x.INS_Deleted == null && ((x.INS_Control ?? 0) & completedFlag) == wanted)),
                    ConditionsString = " EXISTS(SELECT NULL FROM SECINSP INSP WHERE \"SECTION\".\"OBJ_PK\" = \"INSP\".\"INS_Section_FK\" AND \"INSP\".\"INS_Deleted\" IS NULL AND" + flagCondition + ") "
                };

            // Nodes are linked to their inspections through INS_Node_FK in an explicit subquery,
            // while sections use the SECINSP navigation property.
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Node,
                Name = "InspectionComplededQuery",
                Query = entity.NODE.Where(node => node.OBJ_Deleted == null && entity.NODINSP.Any(x => x.INS_Node_FK == node.OBJ_PK && x.INS_Deleted == null && ((x.INS_Control ?? 0) & completedFlag) == wanted)),
                ConditionsString = " EXISTS(SELECT NULL FROM NODINSP INSP WHERE \"NODE\".\"OBJ_PK\" = \"INSP\".\"INS_Node_FK\" AND \"INSP\".\"INS_Deleted\" IS NULL AND" + flagCondition + ") "
            };
        }

        /// <summary>
        /// Keeps nodes that have a non-deleted inspection in which bit 1024 of INS_Control is clear
        /// and bit 2 is set. When the node template matches the checked name, a node whose
        /// OBJ_DataState is "1" is kept as well.
        /// </summary>
        private static VxFilterCustomQuery IgnoreNodesWithNoObservationsAndPartsQuery<T>(WCUSEREntities entity)
        {

            // The null-conditional makes a missing node template count as not matching, so the
            // extra DataState rule is not applied.
            bool isHaddms = WCProject.CurrentProject.CurrentTemplateNode?.Name == "DDMS_CD535";
            // At inspection level each inspection is tested on its own bits. For example,
            // INS_Control 2 passes ((2 & 1024) = 0 and (2 & 2) = 2), while 1026 fails because bit
            // 1024 is set.
            if (typeof(T) == typeof(NODINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Node,
                    Name = "IgnoreNodesWithNoObservationsAndParts",
                    Query = entity.NODINSP.Where(insp =>
                        insp.NODE.OBJ_Deleted == null
                        && insp.INS_Deleted == null
                        &&
                        (
                            isHaddms && insp.NODE.OBJ_DataState == "1"
                            ||
                            (insp.INS_Control & 1024) == 0 && (insp.INS_Control & 2) > 0
                        )
                    ),
                    ConditionsString = isHaddms ? @" (EXISTS(SELECT NULL FROM NODINSP INSP WHERE ""NODE"".""OBJ_PK"" = ""INSP"".""INS_Node_FK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Control"" & 2 > 0))  OR ""NODE"".""OBJ_DataState"" = 1 "
                    : @" (EXISTS(SELECT NULL FROM NODINSP INSP WHERE ""NODE"".""OBJ_PK"" = ""INSP"".""INS_Node_FK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Control"" & 2 > 0)) "
                };

            // At node level one qualifying inspection is enough to keep the node. The
            // ConditionsString chosen below adds the DataState alternative only when the template
            // matches.
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Node,
                Name = "IgnoreNodesWithNoObservationsAndParts",
                Query = entity.NODE.Where(node =>
                   node.OBJ_Deleted == null &&
                    (isHaddms && node.OBJ_DataState == "1"
                    ||
                    node.NODINSP.Any(t => t.INS_Deleted == null && (t.INS_Control & 1024) == 0 && (t.INS_Control & 2) > 0)
                    )
                ),
                ConditionsString = isHaddms ? @" (EXISTS(SELECT NULL FROM NODINSP INSP WHERE ""NODE"".""OBJ_PK"" = ""INSP"".""INS_Node_FK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Control"" & 2 > 0))  OR ""NODE"".""OBJ_DataState"" = 1 "
                    : @" (EXISTS(SELECT NULL FROM NODINSP INSP WHERE ""NODE"".""OBJ_PK"" = ""INSP"".""INS_Node_FK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Control"" & 2 > 0)) "
            };
        }
        /// <summary>
        /// Keeps laterals, meaning sections whose OBJ_Type is "LAT", that have a non-deleted
        /// inspection with bit 1024 of INS_Control clear and at least one non-deleted observation.
        /// </summary>
        private static VxFilterCustomQuery IgnoreLateralsWithNoObservationsQuery<T>(WCUSEREntities entity)
        {

            // Unlike the node filter, this reads the lateral template.
            bool isHaddms = WCProject.CurrentProject.CurrentTemplateLateral?.Name == "DDMS_CD535";
            // In the inspection-level query the section must be a non-deleted lateral. If the
            // DataState alternative matches, the inspection's own deletion, control bits and
            // observations are not checked.
            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Lateral,
                    Name = "IgnoreLateralsWithNoObservations",
                    Query = entity.SECINSP.Where(insp =>
                        insp.SECTION.OBJ_Type == "LAT"
                        && insp.SECTION.OBJ_Deleted == null
                        && ((isHaddms && insp.SECTION.OBJ_DataState == "1")
                        || (insp.INS_Deleted == null
                        && ((insp.INS_Control & 1024) == 0)
                        && insp.SECOBS.Any(x => x.OBS_Deleted == null)))),
                    ConditionsString = isHaddms ? @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"")  OR ""SECTION"".""OBJ_DataState"" = 1 "
                    : @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"") "
                };

            // At item level a lateral is kept when any one of its inspections qualifies. The SQL
            // fragment expresses the same test as an EXISTS over SECINSP and SECOBS, joined
            // through OBS_Inspection_FK.
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Lateral,
                Name = "IgnoreLateralsWithNoObservations",
                Query = entity.SECTION.Where(section =>
                        section.OBJ_Type == "LAT"
                        && section.OBJ_Deleted == null
                        && (isHaddms && section.OBJ_DataState == "1"
                        || section.SECINSP.Any(insp =>
                        insp.INS_Deleted == null
                        && ((insp.INS_Control & 1024) == 0)
                        && insp.SECOBS.Any(x => x.OBS_Deleted == null)))
        ),
                ConditionsString = isHaddms ? @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"")  OR ""SECTION"".""OBJ_DataState"" = 1 "
                    : @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"") "
            };
        }
        /// <summary>
        /// Mirrors the lateral filter for every section whose OBJ_Type is not "LAT", and reads the
        /// section template instead of the lateral one.
        /// </summary>
        private static VxFilterCustomQuery IgnoreSectionsWithNoObservationQuery<T>(WCUSEREntities entity)
        {

            bool isHaddms = WCProject.CurrentProject.CurrentTemplateSection?.Name == "DDMS_CD535";
            // As with laterals, a matching DataState on the parent section keeps the inspection
            // without testing its own fields.
            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "IgnoreSectionsWithNoObservations",
                    Query = entity.SECINSP.Where(insp =>
                        insp.SECTION.OBJ_Type != "LAT"
                        && insp.SECTION.OBJ_Deleted == null
                        && ((isHaddms && insp.SECTION.OBJ_DataState == "1")
                        || (insp.INS_Deleted == null
                        && ((insp.INS_Control & 1024) == 0)
                        && insp.SECOBS.Any(x => x.OBS_Deleted == null)))
                    ),
                    ConditionsString = isHaddms ? @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"")  OR ""SECTION"".""OBJ_DataState"" = 1 "
                    : @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"") "
                };

            // A section is kept when it is non-deleted and not a lateral, and either has a
            // qualifying inspection or, when the section template matches, has OBJ_DataState "1".
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Section,
                Name = "IgnoreSectionsWithNoObservations",
                Query = entity.SECTION.Where(section =>
                    section.OBJ_Type != "LAT"
                    && section.OBJ_Deleted == null
                    && (isHaddms && section.OBJ_DataState == "1"
                    ||
                    section.SECINSP.Any(insp =>
                        insp.INS_Deleted == null
                        && ((insp.INS_Control & 1024) == 0)
                        && insp.SECOBS.Any(x => x.OBS_Deleted == null)))
                ),
                ConditionsString = isHaddms ? @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"")  OR ""SECTION"".""OBJ_DataState"" = 1 "
                    : @" EXISTS(SELECT OBS_PK FROM SECINSP INSP, SECOBS OBS WHERE ""OBS"".""OBS_Deleted"" IS NULL AND ""OBS"".""OBS_Inspection_FK"" = ""INSP"".""INS_PK""  AND ""INSP"".""INS_Deleted"" IS NULL AND ((""INSP"".""INS_Control"" & 1024) == 0) AND ""INSP"".""INS_Section_FK"" = ""SECTION"".""OBJ_PK"") "
            };
        }

        /// <summary>
        /// The coordinate filters act only on items; at inspection level they simply return every
        /// non-deleted inspection and set no ConditionsString.
        /// </summary>
        private static VxFilterCustomQuery WithCoordinates<T>(WCUSEREntities entity, string rootTable)
        {
            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "WithCoordinates",
                    Query = entity.SECINSP.Where(x => x.INS_Deleted == null)
                };
            if (typeof(T) == typeof(NODINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Node,
                    Name = "WithCoordinates",
                    Query = entity.NODINSP.Where(x => x.INS_Deleted == null)
                };


            // Any rootTable other than "SECTION" is treated as a node query.
            if (rootTable == "SECTION")
            {
                IQueryable<SECTION> sectionQuery = null;

                // For sections, any non-null shape counts as having coordinates.
                sectionQuery = entity.SECTION.Where(section => section.OBJ_Shape_WKT != null && section.OBJ_Deleted == null);

                string con = " (\"SECTION\".\"OBJ_Shape_WKT\" IS NOT NULL) ";

                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "WithCoordinates",
                    Query = sectionQuery,
                    ConditionsString = con
                };

            }

            IQueryable<NODE> nodeQuery = null;
            string conditionsString = string.Empty;

            // For nodes, the WKT point at all-zero coordinates also counts as missing, so only
            // nodes with a real position are kept.
            nodeQuery = entity.NODE.Where(node => (node.OBJ_Shape_WKT != null && node.OBJ_Shape_WKT != @"POINT ZM(0 0 0 0)" && node.OBJ_Deleted == null));
            // NOT LIKE with no wildcard characters acts as a plain inequality on the text,
            // matching the lambda's != test.
            conditionsString = @" (""NODE"".""OBJ_Shape_WKT"" IS NOT NULL AND ""NODE"".""OBJ_Shape_WKT"" NOT LIKE 'POINT ZM(0 0 0 0)' ) ";



            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Node,
                Name = "WithCoordinates",
                Query = nodeQuery,
                ConditionsString = conditionsString
            };
        }

        /// <summary>
        /// This is the complement of WithCoordinates for sections only.
        /// </summary>
        private static VxFilterCustomQuery MissingCoordinates<T>(WCUSEREntities entity, string rootTable)
        {
            if (typeof(T) == typeof(SECINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "MissingCoordinates",
                    Query = entity.SECINSP.Where(x => x.INS_Deleted == null)
                };
            if (typeof(T) == typeof(NODINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Node,
                    Name = "MissingCoordinates",
                    Query = entity.NODINSP.Where(x => x.INS_Deleted == null)
                };

            if (rootTable == "SECTION")
            {

                IQueryable<SECTION> sectionQuery = null;
                sectionQuery = entity.SECTION.Where(section => section.OBJ_Shape_WKT == null && section.OBJ_Deleted == null);
                string cond = " (\"SECTION\".\"OBJ_Shape_WKT\" IS NULL) ";

                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Section,
                    Name = "MissingCoordinates",
                    Query = sectionQuery,
                    ConditionsString = cond
                };
            }

            IQueryable<NODE> nodeQuery = null;
            string conditionsString = string.Empty;
            // A node whose shape is the all-zero point is not null, so it is returned by neither
            // this filter nor WithCoordinates.
            nodeQuery = entity.NODE.Where(node => (node.OBJ_Shape_WKT == null && node.OBJ_Deleted == null));
            conditionsString = @" (""NODE"".""OBJ_Shape_WKT"" IS NULL ) ";

            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Node,
                Name = "MissingCoordinates",
                Query = nodeQuery,
                ConditionsString = conditionsString
            };
        }
        /// <summary>
        /// Selects nodes whose OBJ_Control has bit 512 set. Only NODINSP gets an inspection-level
        /// result; every other T and every rootTable get the node query.
        /// </summary>
        private static VxFilterCustomQuery ModifiedCoordinates<T>(WCUSEREntities entity, string rootTable)
        {
            if (typeof(T) == typeof(NODINSP))
                return new VxFilterCustomQuery()
                {
                    Type = SewerItemType.Node,
                    Name = "ModifiedCoordinates",
                    Query = entity.NODINSP.Where(x => x.INS_Deleted == null)
                };

            // Runs on the same entity context before the node query is composed and returned.
            ImportedGeometryMetadataStore.UpdateNodeImportedGeometryModifiedFlag(entity);
            // The null check comes first, so that .Value is only read when OBJ_Control is present.
            // For example, 513 & 512 = 512 is kept, while 1024 & 512 = 0 is not.
            var query = entity.NODE.Where(t => t.OBJ_Control != null &&
                            ((t.OBJ_Control.Value & 512L) == 512L) && t.OBJ_Deleted == null);
            // The SQL condition requires the 512 bit, like the entity query.
            string cond = $" ((\"NODE\".\"OBJ_Control\" & 512) = 512 ) ";
            return new VxFilterCustomQuery()
            {
                Type = SewerItemType.Node,
                Name = "ModifiedCoordinates",
                Query = query,
                ConditionsString =cond
            };
        }
    }
}
