/*
 * Holds one report row's section or node, its inspection and observations, plus parent and from/to
 * node links, and exposes accessors that turn missing entities into Guid.Empty, empty keys or zero
 * sort orders. ForSection, ForNode, FirstSectionInspectionWithInclination and
 * SelectedNodeInspectionObservation fill the fields through PrintingQueriesHelper or the project
 * database, then load observations by inspection key and copy IsStrang from the print settings.
 * Each loader returns at once when its object and inspection are already set, so the first fill
 * wins. CopyFirst likewise takes effect only once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class ReportObjectAndInspection
    {
        public SECTION m_section;
        public SECINSP m_sectionInspection;
        public SECOBS[] m_sectionObservationList;

        public NODE m_node;
        public NODINSP m_nodeInspection;
        public NODOBS[] m_nodeObservationList;

        public SECTION m_parentSection;
        public SECINSP m_parentSectionInspection;
        public List<SECINSP> m_parentSectionInspections;

        public NODE m_nodeFrom;
        public NODE m_nodeTo;
        public NODE m_parentNode;
        public NODINSP m_parentNodeInspection;
        /// <summary>
        /// Set by CopyFirst and never cleared in this class, so any later CopyFirst call does
        /// nothing.
        /// </summary>
        private bool copyFirstDone;
        /// <summary>
        /// When true, the key properties return the asset number instead of OBJ_Key. The loaders
        /// set it from printSettings.IsStrang, and CopyFirst copies it.
        /// </summary>
        public bool m_isStrang;


        public Guid SectionID => Section_ID(m_section);
        /// <summary>
        /// The parent section wins. Only when m_parentSection is null is m_parentNode used, and if
        /// both are null the result is Guid.Empty.
        /// </summary>
        public Guid ParentID => m_parentSection == null ? Node_ID(m_parentNode) : Section_ID(m_parentSection);
        public Guid NodeID => Node_ID(m_node);

        private Guid Section_ID(SECTION section)
        {
            // Mapping null to Guid.Empty lets reports read these IDs for rows that have no section
            // without checking for null first.
            return section != null ? section.OBJ_PK : Guid.Empty;
        }

        private Guid Node_ID(NODE node)
        {
            return node != null ? node.OBJ_PK : Guid.Empty;
        }

        public string SectionKey => Section_Key(m_section);
        public string ParentKey => m_parentSection == null ? Node_Key(m_parentNode) : Section_Key(m_parentSection);
        public string NodeKey => Node_Key(m_node);
        public string NodeFromKey => Node_Key(m_nodeFrom);
        public string NodeToKey => Node_Key(m_nodeTo);

        private string Section_Key(SECTION section)
        {
            // The key field is chosen per call from m_isStrang. That is why CopyFirst and the
            // loaders must set the flag before keys are read.
            return section != null ? (m_isStrang ? CoreLib.DataField(section.OBJ_AssetNumber) : CoreLib.DataField(section.OBJ_Key)) : string.Empty;

        }

        private string Node_Key(NODE node)
        {
            return node != null ? (m_isStrang ? CoreLib.DataField(node.OBJ_AssetNumber) : CoreLib.DataField(node.OBJ_Key)) : string.Empty;

        }

        public int SectionSortOrder => Section_SortOrder(m_section);
        public int ParentSortOrder => m_parentSection == null ? Node_SortOrder(m_parentNode) : Section_SortOrder(m_parentSection);
        public int NodeSortOrder => Node_SortOrder(m_node);
        public int NodeFromSortOrder => Node_SortOrder(m_nodeFrom);
        public int NodeToSortOrder => Node_SortOrder(m_nodeTo);

        private int Section_SortOrder(SECTION section)
        {
            // A missing section sorts as 0, so it is grouped with objects whose sort order is 0.
            return section != null ? CoreLib.DataField(section.OBJ_SortOrder) : 0;
        }

        private int Node_SortOrder(NODE node)
        {
            return node != null ? CoreLib.DataField(node.OBJ_SortOrder) : 0;
        }

        public Guid SectionInspectionID => SectionInspection_ID(m_sectionInspection);
        public Guid NodeInspectionID => NodeInspection_ID(m_nodeInspection);

        /// <summary>
        /// The branch depends on m_parentSection, not on the parent inspection. A parent section
        /// with a null m_parentSectionInspection yields Guid.Empty even when m_parentNodeInspection
        /// is set.
        /// </summary>
        public Guid ParentInspectionID => m_parentSection == null ? NodeInspection_ID(m_parentNodeInspection) : SectionInspection_ID(m_parentSectionInspection);

        private Guid SectionInspection_ID(SECINSP secinsp)
        {
            return secinsp != null ? secinsp.INS_PK : Guid.Empty;
        }

        private Guid NodeInspection_ID(NODINSP nodinsp)
        {
            return nodinsp != null ? nodinsp.INS_PK : Guid.Empty;
        }

        public Guid SectionInspectionTemplatePK => SectionInspection_TemplatePK(m_sectionInspection);
        public Guid NodeInspectionTemplatePK => NodeInspection_TemplatePK(m_nodeInspection);

        public Guid ParentInspectionTemplatePK => m_parentSection == null ? NodeInspection_TemplatePK(m_parentNodeInspection) : SectionInspection_TemplatePK(m_parentSectionInspection);

        private Guid SectionInspection_TemplatePK(SECINSP secinsp)
        {
            return secinsp != null ? CoreLib.DataField(secinsp.INS_Template_REF) : Guid.Empty;
        }

        private Guid NodeInspection_TemplatePK(NODINSP nodinsp)
        {
            return nodinsp != null ? CoreLib.DataField(nodinsp.INS_Template_REF) : Guid.Empty;
        }

        public Guid SectionInspectionCatalogPK => SectionInspection_CatalogPK(m_sectionInspection);
        public Guid NodeInspectionCatalogPK => NodeInspection_CatalogPK(m_nodeInspection);

        public Guid ParentInspectionCatalogPK => m_parentSection == null ? NodeInspection_CatalogPK(m_parentNodeInspection) : SectionInspection_CatalogPK(m_parentSectionInspection);

        private Guid SectionInspection_CatalogPK(SECINSP secinsp)
        {
            return secinsp != null ? CoreLib.DataField(secinsp.INS_Catalog_REF) : Guid.Empty;
        }

        private Guid NodeInspection_CatalogPK(NODINSP nodinsp)
        {
            return nodinsp != null ? CoreLib.DataField(nodinsp.INS_Catalog_REF) : Guid.Empty;
        }

        public Guid SectionInspectionJobID => SectionInspection_JobID(m_sectionInspection);
        public Guid NodeInspectionJobID => NodeInspection_JobID(m_nodeInspection);

        public Guid ParentInspectionJobID => m_parentSection == null ? NodeInspection_JobID(m_parentNodeInspection) : SectionInspection_JobID(m_parentSectionInspection);

        private Guid SectionInspection_JobID(SECINSP secinsp)
        {
            return secinsp != null ? CoreLib.DataField(secinsp.INS_Job_FK) : Guid.Empty;
        }

        private Guid NodeInspection_JobID(NODINSP nodinsp)
        {
            return nodinsp != null ? CoreLib.DataField(nodinsp.INS_Job_FK) : Guid.Empty;
        }


        /// <summary>
        /// Overwrites the section fields with blank entities and an empty observation array, and
        /// returns this for chaining. Because both m_section and m_sectionInspection are then
        /// non-null, a later ForSection returns immediately without querying.
        /// </summary>
        public ReportObjectAndInspection DummySection()
        {
            m_section = new SECTION();
            m_sectionInspection = new SECINSP();
            m_sectionObservationList = new SECOBS[] { };

            return this;
        }

        /// <summary>
        /// Does the same as DummySection for the node side, so a later ForNode or
        /// SelectedNodeInspectionObservation skips its lookup.
        /// </summary>
        public ReportObjectAndInspection DummyNode()
        {
            m_node = new NODE();
            m_nodeInspection = new NODINSP();
            m_nodeObservationList = new NODOBS[] { };

            return this;
        }

        /// <summary>
        /// Assigns the source's fields, so the observation arrays and parent inspection list are
        /// shared with the source, not copied. The parent node and parent node inspection are not
        /// copied and keep their current values.
        /// </summary>
        public void CopyFirst(ReportObjectAndInspection objectAndInspection)
        {
            if (copyFirstDone)
                return;

            m_section = objectAndInspection.m_section;
            m_sectionInspection = objectAndInspection.m_sectionInspection;
            m_sectionObservationList = objectAndInspection.m_sectionObservationList;

            m_node = objectAndInspection.m_node;
            m_nodeInspection = objectAndInspection.m_nodeInspection;
            m_nodeObservationList = objectAndInspection.m_nodeObservationList;

            m_parentSection = objectAndInspection.m_parentSection;
            m_parentSectionInspection = objectAndInspection.m_parentSectionInspection;
            m_parentSectionInspections = objectAndInspection.m_parentSectionInspections;

            m_nodeFrom = objectAndInspection.m_nodeFrom;
            m_nodeTo = objectAndInspection.m_nodeTo;
            m_isStrang = objectAndInspection.m_isStrang;

            copyFirstDone = true;
        }


        /// <summary>
        /// The source name is matched case-insensitively. Any source other than SECTION or
        /// INSPECTION, or a missing entity, yields null. The field lookup is delegated to a Section
        /// or SecInspection wrapper built on each call, and a null source throws on
        /// ToUpperInvariant.
        /// </summary>
        public object this[string source, string field]
        {
            get
            {
                switch (source.ToUpperInvariant())
                {
                    case "SECTION":
                        if (m_section == null)
                            return null;

                        return new Section(m_section)[field];

                    case "INSPECTION":
                        if (m_sectionInspection == null)
                            return null;

                        return new SecInspection(m_sectionInspection)[field];

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Puts inspections with no start date first. If x has no date and y has one, the result is
        /// -1. If neither has a date, the result is 0 (equal). If both have dates, the dates are
        /// compared. Neither argument may be null.
        /// </summary>
        public static int CompareInspectionStartDate(SECINSP sx, SECINSP sy)
        {
            var xDate = sx.INS_StartDate;
            var yDate = sy.INS_StartDate;

            if (!xDate.HasValue)
            {
                return yDate.HasValue ? -1 : 0;
            }
            
            return !yDate.HasValue ? 1 : xDate.Value.CompareTo(yDate.Value);
        }

        /// <summary>
        /// Resolves the inspection from sectionInsp or, failing that, by inspectionID. It then
        /// resolves its section and always hands the result, possibly nulls, to ForSectionFinal.
        /// </summary>
        public ReportObjectAndInspection ForSection(PrintSettings printSettings, MainObjectType seclatType, Guid inspectionID, SECINSP sectionInsp = null)
        {
            if (m_section != null && m_sectionInspection != null)
            {
                return this;
            }

            var sectionID = Guid.Empty;
            SECTION section = null;

            // With an empty ID and no inspection supplied, no query runs. ForSectionFinal then
            // receives nulls and builds a placeholder.
            if (inspectionID != Guid.Empty || sectionInsp != null)
            {
                if (sectionInsp == null)
                {
                    sectionInsp = PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                    {
                        return ctx.SECINSP.Where(ins => ins.INS_PK == inspectionID);
                    }, printSettings).FirstOrDefault();
                }
          
                if (sectionInsp != null)
                {
                    inspectionID = sectionInsp.INS_PK;
                    sectionID = sectionInsp.INS_Section_FK;
                    // Uses the inspection's loaded SECTION navigation property when present.
                    // Otherwise it issues a second query by INS_Section_FK.
                    section = sectionInsp.SECTION ?? PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                    {
                        return ctx.SECTION.Where(sec => sec.OBJ_PK == sectionID);
                    }, printSettings).FirstOrDefault();
                }                
            }
            
            return ForSectionFinal(printSettings, seclatType, section, sectionInsp);

        }

        private ReportObjectAndInspection ForSectionFinal(PrintSettings printSettings, MainObjectType seclatType,
            SECTION section, SECINSP sectionInsp)
        {
            // If either part is missing, both are replaced, so a found inspection whose section
            // could not be loaded is discarded too. The new inspection gets a fresh key and points
            // at the new section's fresh key.
            if (section == null || sectionInsp == null)
            {
                section = new SECTION()
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = printSettings.ProjectID
                };

                sectionInsp = new SECINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Section_FK = section.OBJ_PK
                };

                var job = printSettings.GetDefaultJob();
                if (job != null)
                {
                    // Lateral uses the job's default lateral template. Every other type uses the
                    // default section template. Without a default job, the template reference
                    // stays unset.
                    sectionInsp.INS_Template_REF = seclatType == MainObjectType.Lateral ? job.JOB_DefLateralTpl_REF : job.JOB_DefSectionTpl_REF;
                }
            }

            m_section = section;
            m_sectionInspection = sectionInsp;

            // Runs for placeholders too, querying observations by the newly generated INS_PK.
            m_sectionObservationList = PrintingQueriesHelper.GetSectionInspectionObservations(sectionInsp.INS_PK, printSettings);

            m_isStrang = printSettings.IsStrang;
            return this;
        }

        /// <summary>
        /// Picks a non-deleted inspection that has at least one non-deleted INC measurement,
        /// belongs to a non-deleted section of the requested type, and is not of type CLN. Unlike
        /// ForSection, it returns null when nothing matches instead of building a placeholder.
        /// </summary>
        public ReportObjectAndInspection FirstSectionInspectionWithInclination(PrintSettings printSettings, MainObjectType seclatType)
        {            
            if (m_section != null && m_sectionInspection != null)
            {
                return this;
            }
            
            var db = printSettings.ProjectDatabase;
            // Only Section maps to SEC. Lateral and any other type map to LAT.
            var secType = seclatType == MainObjectType.Section ? "SEC" : "LAT";
            var sectionAndInsp = db.ExecuteFunc(ctx =>
            {
                // This stays an IQueryable, so Contains below is composed into the inspection
                // query rather than run as a separate list.
                var inspectionFks =
                    from mes in ctx.SECMES
                    where mes.MES_Deleted == null && mes.MES_Type.Equals("INC")
                    select mes.MES_Inspection_FK;

                var inspection = ctx.SECINSP.FirstOrDefault(ins => ins.INS_Deleted == null && inspectionFks.Contains(ins.INS_PK)
                    && ins.SECTION.OBJ_Deleted == null && ins.SECTION.OBJ_Type == secType && ins.INS_Type != "CLN");

                // Both values are taken inside the same context call. With no match, the ?. yields
                // a null Section alongside the null Inspection.
                return new { Section = inspection?.SECTION, Inspection = inspection };
            });

            if (sectionAndInsp.Section == null || sectionAndInsp.Inspection == null)
            {
                return null;
            }

            return ForSectionFinal(printSettings,seclatType, sectionAndInsp.Section, sectionAndInsp.Inspection);
        }

        /// <summary>
        /// Mirrors ForSection for nodes, with the fallback placeholder built inline instead of in a
        /// shared helper.
        /// </summary>
        public ReportObjectAndInspection ForNode(PrintSettings printSettings, Guid inspectionID, NODINSP nodeInsp = null)
        {
            if (m_node != null && m_nodeInspection != null)
            {
                return this;
            }

            var nodeID = Guid.Empty;
            NODE node = null;

            if (inspectionID != Guid.Empty || nodeInsp != null)
            {
                if (nodeInsp == null)
                {
                    nodeInsp = PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                    {
                        return ctx.NODINSP.Where(ins => ins.INS_PK.Equals(inspectionID));

                    }, printSettings).FirstOrDefault();
                }
                
                if (nodeInsp != null)
                {
                    inspectionID = nodeInsp.INS_PK;
                    nodeID = nodeInsp.INS_Node_FK;
                    // Prefers the loaded NODE navigation property and otherwise queries by
                    // INS_Node_FK.
                    node = nodeInsp.NODE ?? PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                    {
                        return ctx.NODE.Where(nod => nod.OBJ_PK.Equals(nodeID));
                    }, printSettings).FirstOrDefault();
                }
            }

            m_node = node;
            m_nodeInspection = nodeInsp;

            // A node without an inspection, or an inspection without a node, is replaced wholesale
            // by a linked placeholder pair with fresh keys.
            if (m_node == null || m_nodeInspection == null)
            {
                m_node = new NODE()
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = printSettings.ProjectID
                };

                m_nodeInspection = new NODINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = m_node.OBJ_PK
                };

                var job = printSettings.GetDefaultJob();
                if (job != null)
                {
                    // Placeholders take the job's default node template. Without a default job,
                    // the template reference stays unset.
                    m_nodeInspection.INS_Template_REF = job.JOB_DefNodeTpl_REF;
                }
            }

            m_nodeObservationList = PrintingQueriesHelper.GetNodeInspectionObservations(m_nodeInspection.INS_PK, printSettings);
            m_isStrang = printSettings.IsStrang;

            return this;
        }

        /// <summary>
        /// Uses the first node among the print settings' current objects. Returns this unchanged
        /// when there is none, or when the node fields are already set.
        /// </summary>
        public ReportObjectAndInspection SelectedNodeInspectionObservation(PrintSettings printSettings)
        {
            if (m_node != null && m_nodeInspection != null)
            {
                return this;
            }
            
            // The ?. handles GetCurrentObject returning null, which is treated the same as having
            // no node selected.
            var choosenObject = printSettings.GetCurrentObject()?.FirstOrDefault(o => o.ObjectType == MainObjectType.Node);
            if (choosenObject == null)
            {
                return this;
            }

            // ToList materialises all inspections of the chosen node, so the V_INS_Completed
            // filter runs in memory on them. If none is completed, null is passed on.
            var choosenObservation = printSettings.ProjectDatabase
                .ExecuteFunc(context =>
                    context.NODINSP.Where(insp => insp.NODE.OBJ_PK == choosenObject.ID))
                .ToList()
                .FirstOrDefault(insp => insp.V_INS_Completed);

            // With Guid.Empty and a possibly null inspection, ForNode either uses the completed
            // inspection or builds a placeholder node.
            return ForNode(printSettings, Guid.Empty, choosenObservation);
        }
    }
}
