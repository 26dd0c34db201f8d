/*
 * Builds in-memory overviews of a job: for each job variant, a list of its job positions together
 * with data from the section or node object each position refers to. CreateJobOverview finds the
 * JOB row and wraps it in a JobOverview, which creates and caches one JobVariantOverview per
 * variant on request. Building a variant overview runs LoadData at once. LoadData reads column
 * layouts from two template views and queries the variant's positions, creating a
 * JobVariantPosition and a JobVariantMethodPositions for each. While the static flag is false, it
 * then batch-loads their objects, work process and group names in PositionsLoadObjects.
 * JobVariantPosition exposes its data as numbered slots filled by property name through
 * PropertyCallAdapterProvider, while JobVariantMethodPositions uses fixed named properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
    public class WOMJobOverview
    {
        /// <summary>
        /// Selects where object entities are loaded. When true, each position constructor queries
        /// its own section or node. When false, as set here, the constructors only record the
        /// object key and LoadData loads all objects in one batch through PositionsLoadObjects.
        /// </summary>
        private static bool JobVariantPositionsLoadObjects = false;

        /// <summary>
        /// Falls back to the current project when none is passed and returns null when no JOB has
        /// the key. The project is used only for this lookup; the variant overviews created later
        /// query WCProject.CurrentProject.
        /// </summary>
        public static WOMJobOverview.JobOverview CreateJobOverview(Guid jobPk, WCProject wcProject = null)
        {
            if (wcProject == null)
                wcProject = WCProject.CurrentProject;

            var job = wcProject.UserDatabase.Entity.JOB.Where(t => t.JOB_PK == jobPk).FirstOrDefault();
            if (job == null)
            {
                return null;
            }

            return CreateJobOverview(job);
        }

        /// <summary>
        /// Only wraps the row; no variant data is loaded until GetJobVariantOverview is called.
        /// </summary>
        public static WOMJobOverview.JobOverview CreateJobOverview(JOB job)
        {
            var jobOverview = new WOMJobOverview.JobOverview(job);
            return jobOverview;
        }

        /// <summary>
        /// Per-job cache of variant overviews, so one JobOverview builds each variant's overview
        /// once and siblings found by GetAllOtherJobVariants share the same instances.
        /// </summary>
        public class JobOverview
        {
            private JOB m_job;
            /// <summary>
            /// Searched linearly by variant key; entries are only ever added here.
            /// </summary>
            private List<WOMJobOverview.JobVariantOverview> m_jobVariantOverviews = new List<JobVariantOverview>();

            public JobOverview(JOB job)
            {
                m_job = job;
            }

            /// <summary>
            /// Returns the cached overview for the variant's JV_PK or builds one. Building runs all
            /// of LoadData's queries in the constructor, so the first call per variant is the
            /// expensive one. A null variant is rejected with an exception.
            /// </summary>
            public JobVariantOverview GetJobVariantOverview(JOBVAR jobVar)
            {
                if (jobVar == null)
                {
                    throw new NullReferenceException("jobVar required");
                }

                var jobVarOverview = m_jobVariantOverviews.Where(t => t.JobVariantPk == jobVar.JV_PK).FirstOrDefault();

                if (jobVarOverview == null)
                {
                    jobVarOverview = new JobVariantOverview(this, jobVar);
                    m_jobVariantOverviews.Add(jobVarOverview);
                }

                return jobVarOverview;
            }

            /// <summary>
            /// Loads the JOBVAR row by key first; an unknown key yields null, which the other
            /// overload rejects with a NullReferenceException.
            /// </summary>
            public JobVariantOverview GetJobVariantOverview(Guid jobVarPk)
            {
                var jobVar = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => { return context.JOBVAR.Where(t => t.JV_PK == jobVarPk).FirstOrDefault(); });
                return GetJobVariantOverview(jobVar);
            }
        }

        /// <summary>
        /// Holds one job variant's positions in two shapes, plus the template columns that decide
        /// which values go into each position's numbered slots.
        /// </summary>
        public class JobVariantOverview
        {
            /// <summary>
            /// One grid column from the template: the user column, its optional value list, and
            /// flags telling FillObjectValues which entity to read PropertyName from.
            /// </summary>
            internal class TemplateCol
            {
                public TemplateValueList ValueList;
                public USRCOL TemplateUsrCol;
                public bool IsMainObject;
                public bool IsUpperNode;
                public bool IsLowerNode;
                public bool IsLocation;
                public bool isJobPos;
                public string PropertyName = "";

                public TemplateCol(USRCOL usrCol, TemplateValueList valueList)
                {
                    TemplateUsrCol = usrCol;
                    ValueList = valueList;
                }

                /// <summary>
                /// Maps a stored value to its display text. The value-list item is found by Key
                /// first, then by InternalKey, and the first entry of its Value items is returned,
                /// which is null when that list is empty. Values with no matching item come back
                /// unchanged.
                /// </summary>
                public string GetDisplayValue(string value)
                {
                    var item = ValueList.Items.Where(t => t.Key == value).FirstOrDefault();
                    if (item == null)
                        item = ValueList.Items.Where(t => t.InternalKey == value).FirstOrDefault();

                    if (item != null)
                    {
                        return item.Value.Items.FirstOrDefault()?.Value;
                    }

                    return value;
                }
            }

            private bool m_isDataLoaded;
            private JOBVAR m_jobVariant;
            private JobOverview m_jobOverview;
            /// <summary>
            /// Object-side columns from the grid_s view; their order is the ObjVal slot order, so
            /// column 1 goes to ObjVal1.
            /// </summary>
            private List<TemplateCol> m_templateSection = new List<TemplateCol>();
            /// <summary>
            /// Position-side columns from the grid_job_position view; their order is the JobPosVal
            /// slot order.
            /// </summary>
            private List<TemplateCol> m_templateJobPos = new List<TemplateCol>();
            /// <summary>
            /// Both position lists get one entry per queried job position, in POS_Distance order,
            /// built from the same row.
            /// </summary>
            private List<JobVariantPosition> m_positions = new List<JobVariantPosition>();
            private List<JobVariantMethodPositions> m_methodPositions = new List<JobVariantMethodPositions>();

            /// <summary>
            /// Loads everything at construction, so an overview is ready once built; Name starts as
            /// the variant key.
            /// </summary>
            public JobVariantOverview(JobOverview jobOverview, JOBVAR jobVar)
            {
                m_jobOverview = jobOverview;
                m_jobVariant = jobVar;

                this.Name = m_jobVariant.JV_Key;
                LoadData();
            }

            public string Name { get; set; } = null;

            public Guid JobVariantPk { get { return m_jobVariant.JV_PK; } }

            /// <summary>
            /// Throws InvalidOperationException when the variant has no job reference, because of
            /// the Value access.
            /// </summary>
            public Guid JobPk { get { return m_jobVariant.JV_Job_FK.Value; } }

            /// <summary>
            /// Called from the constructor. Builds the two column lists, reads invoice names,
            /// creates the positions and, while JobVariantPositionsLoadObjects is false, loads
            /// their objects in one batch. The column lists must be complete before
            /// PositionsLoadObjects runs, because it fills the slots from them.
            /// </summary>
            private void LoadData()
            {
                if (m_isDataLoaded)
                    return;

                var template = WCProject.CurrentProject.CurrentTemplateSection;
                // Only visible columns of the grid_s view are taken, in view order.
                foreach (var col in template.Views.FirstOrDefault(view => view.Name == "grid_s").Columns.Where(t => t.IsVisible()))
                {
                    var templateColumn = col.ToUserColumn(template);
                    var hasColumnItem = true;
                    // Columns bound to sort order, flow direction, V_OBJ_HAS flags, work status or
                    // GAEB status get no slot. Matching is by substring on the trimmed upper-case
                    // name, so for example OBJ_SORTORDER is skipped.
                    var boundCol = templateColumn.COL_Bound_Column.ToUpperInvariant().Trim();
                    if (boundCol.Contains("SORTORDER"))
                        hasColumnItem = false;
                    else if (boundCol.Contains("FLOWDIR"))
                        hasColumnItem = false;
                    else if (boundCol.Contains("V_OBJ_HAS"))
                        hasColumnItem = false;
                    else if (boundCol.Contains("WORKSTATUS"))
                        hasColumnItem = false;
                    else if (boundCol.Contains("GAEBSTATUS"))
                        hasColumnItem = false;

                    if (hasColumnItem)
                    {
                        // A value list is attached only when the column names a data source; a
                        // list name not found in the template leaves it null.
                        var valueList = String.IsNullOrEmpty(templateColumn.COL_DataSource) ? null : template.ValueLists.FirstOrDefault(t => t.Name == templateColumn.COL_DataSource);

                        var sectionCol = new TemplateCol(templateColumn, valueList);

                        var prop = templateColumn.COL_Bound_Column.Trim();
                        // Upper-casing makes these marker tests case-insensitive, so
                        // obj_FromNode_REF also counts as an upper node column.
                        sectionCol.IsLocation = prop.ToUpperInvariant().Contains("_LOCATION");
                        sectionCol.IsUpperNode = prop.ToUpperInvariant().Contains("_FROMNODE");
                        sectionCol.IsLowerNode = prop.ToUpperInvariant().Contains("_TONODE");
                        // For a dotted binding only the part after the first dot is kept as the
                        // property name, and such a column is not a main-object column. An
                        // undotted column without any of the three markers reads from the
                        // position's own section or node.
                        if (prop.Contains("."))
                        {
                            var referenceTable = prop.Substring(0, prop.IndexOf(".") - 1).Trim().ToUpperInvariant();
                            prop = prop.Substring(prop.IndexOf(".") + 1);
                        }
                        else if (!sectionCol.IsLocation && !sectionCol.IsUpperNode && !sectionCol.IsLowerNode)
                        {
                            sectionCol.IsMainObject = true;
                        }

                        // Reference columns are redirected to the key of the referenced row, which
                        // FillObjectValues reads from the matching entity. Example:
                        // OBJ_FromNode_REF is an upper-node column ending in _REF, so its
                        // PropertyName becomes OBJ_Key and the slot shows the upper node's key.
                        // EndsWith here is case-sensitive.
                        if (prop.EndsWith("_REF") || prop.EndsWith("_FK"))
                        {
                            if (sectionCol.IsLocation)
                                prop = "LOC_Key";
                            else if (sectionCol.IsUpperNode || sectionCol.IsLowerNode)
                                prop = "OBJ_Key";
                        }

                        sectionCol.PropertyName = prop;

                        m_templateSection.Add(sectionCol);
                    }
                }

                // V_POS_INVOICENAME is always taken, even when hidden; other columns must be
                // visible and bound to neither a STATUS nor a V_POS_ name. PropertyName keeps the
                // untrimmed bound name, which is read from JOBPOS or, for the invoice column,
                // replaced by the invoice name in FillJobPosValues.
                template.Views.FirstOrDefault(view => view.Name == "grid_job_position").Columns.Where(col => col.GetBoundColumn().ToUpperInvariant() == "V_POS_INVOICENAME" || (col.IsVisible() && (!(col.GetBoundColumn().ToUpperInvariant().Contains("STATUS")) && !(col.GetBoundColumn().ToUpperInvariant().Contains("V_POS_"))))).Select(col => col.ToUserColumn(template)).ForEach(t =>
                {
                    var valueList = String.IsNullOrEmpty(t.COL_DataSource) ? null : template.ValueLists.FirstOrDefault(x => x.Name == t.COL_DataSource);

                    m_templateJobPos.Add(new TemplateCol(t, valueList) { isJobPos = true, PropertyName = t.COL_Bound_Column });
                });

                // Invoice names for job positions are read once up front, keyed by job position
                // key, instead of per position.
                Dictionary<Guid, string> invoicePosValues = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                {
                    return GetJobPosInvoiceNames(context.JOBINVPOS, context.JOBINVOICE);
                });

                // Only undeleted positions of this variant that reference a single method are
                // listed, ordered by POS_Distance. The list is materialized before the loop.
                foreach (var method in WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS.Where(t => t.POS_JobVariant_FK == m_jobVariant.JV_PK && t.POS_Deleted == null && t.POS_SingleMethod_REF != null).OrderBy(t => t.POS_Distance).ToList()))
                {
                    // A position with no invoice gets null, as TryGetValue leaves the out value at
                    // its default.
                    invoicePosValues.TryGetValue(method.POS_PK, out string invoiceName);
                    m_positions.Add(new JobVariantPosition(this, method, invoiceName));
                    m_methodPositions.Add(new JobVariantMethodPositions(this, method, invoiceName));
                }

                // With the flag false the constructors only stored object keys, so sections, nodes
                // and slot values are loaded here for all positions together.
                if (!JobVariantPositionsLoadObjects)
                {
                    PositionsLoadObjects(m_positions);
                }
            }

            /// <summary>
            /// Joins invoice positions to invoices on the invoice key, then drops rows deleted on
            /// either side and rows without a job position reference, mapping each job position key
            /// to an invoice key. The parameters are IEnumerable, so the join runs in memory over
            /// the enumerated rows. A job position on several invoices keeps the first invoice in
            /// enumeration order; null input gives an empty dictionary.
            /// </summary>
            internal static Dictionary<Guid, string> GetJobPosInvoiceNames(IEnumerable<JOBINVPOS> invoicePositions, IEnumerable<JOBINVOICE> invoices)
            {
                if (invoicePositions == null || invoices == null)
                    return new Dictionary<Guid, string>();

                return invoicePositions.Join(invoices, invoicePos => invoicePos.POS_JobInvoice_FK, invoice => invoice.JI_PK, (invoicePos, invoice) => new { invoicePos, invoice }).Where(a => a.invoicePos.POS_JobPos_REF.HasValue && !a.invoicePos.POS_Deleted.HasValue && !a.invoice.JI_Deleted.HasValue).Select(a => new { JobPosPK = a.invoicePos.POS_JobPos_REF.Value, InvoiceName = a.invoice.JI_Key }).GroupBy(t => t.JobPosPK).ToDictionary(t => t.Key, t => t.First().InvoiceName);
            }

            /// <summary>
            /// Batch-loads object data for the given positions and fills their slots; matching
            /// method positions of the whole variant are updated too. Objects must be attached
            /// before the slots are filled, and FillJobPosValues must run before the name lookups
            /// because it installs the work process and group delegates they use.
            /// </summary>
            private void PositionsLoadObjects(IEnumerable<WOMJobOverview.JobVariantPosition> positions)
            {
                // Undeleted work processes and groups are fetched once from the meta database as
                // key pairs and reused for all positions.
                var workProcessQuery = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC.Where(t => t.WP_Deleted == null);
                var workProcess = workProcessQuery.Select(t => new { WP_PK = t.WP_PK, WP_Key = t.WP_Key }).ToArray();

                var workGroupQuery = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null);
                var workGroups = workGroupQuery.Select(t => new { WG_PK = t.WG_PK, WG_Key = t.WG_Key }).ToArray();

                // Method rows are undeleted job positions with an item number and no single-method
                // reference, taken from the whole database rather than this variant. They are
                // matched to method positions by item number below.
                var methods = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_SingleMethod_REF == null && t.POS_Deleted == null && !String.IsNullOrEmpty(t.POS_ItemNo)).ToArray();

                // Positions without an object reference keep ObjectPrimaryKey at Guid.Empty, so
                // that value can also appear here.
                var listPks = positions.Select(t => t.ObjectPrimaryKey).Distinct().ToArray();

                SECTION[] objSections = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                {
                    return context.SECTION.Where(t => listPks.Contains(t.OBJ_PK)).ToArray();
                });

                // Collects the distinct node keys referenced as upper or lower node by the loaded
                // sections, so all end nodes come from one query.
                Guid[] relSecNodePks = objSections.Where(t => t.OBJ_FromNode_REF.HasValue).Select(t => t.OBJ_FromNode_REF.Value).Union(objSections.Where(x => x.OBJ_ToNode_REF.HasValue).Select(x => x.OBJ_ToNode_REF.Value)).Distinct().ToArray();
                NODE[] relSecNodes = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.Where(t => relSecNodePks.Contains(t.OBJ_PK)).ToArray());

                // Pairs each section with its end nodes. Location is always null in this path, so
                // positions keep the object's own street and location columns get no entity.
                var objSectionsWithNodes = objSections.Select(itemSec => new
                {
                    Section = itemSec,
                    UpperNode = itemSec.OBJ_FromNode_REF.HasValue ? relSecNodes.FirstOrDefault(x => x.OBJ_PK == itemSec.OBJ_FromNode_REF) : null,
                    LowerNode = itemSec.OBJ_ToNode_REF.HasValue ? relSecNodes.FirstOrDefault(x => x.OBJ_PK == itemSec.OBJ_ToNode_REF) : null,
                    Location = (LOCATION)null,
                }).ToArray();

                // Positions whose object is a node rather than a section are found by querying
                // NODE with the same keys.
                var objNodesWithLocation = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.Where(t => listPks.Contains(t.OBJ_PK)).Select(t => new { Node = t, Location = (LOCATION)null }).ToArray());

                // Both queries that captured listPks have already run through ToArray, so clearing
                // it does not change their results.
                System.Array.Clear(listPks, 0, listPks.Length);

                foreach (var section in objSectionsWithNodes)
                {
                    // Every position on this section gets the section and its end nodes. Method
                    // positions on the same object are updated from the full variant list, not
                    // only from the given positions.
                    positions.Where(t => t.ObjectPrimaryKey == section.Section.OBJ_PK).AsParallel().ForAll(t => t.LoadObject(section.Section, section.Location, section.UpperNode, section.LowerNode));
                    m_methodPositions.Where(t => t.ObjectPrimaryKey == section.Section.OBJ_PK).AsParallel().ForAll(t => t.LoadObject(section.Section, section.Location, section.UpperNode, section.LowerNode));
                }

                System.Array.Clear(objSectionsWithNodes, 0, objSectionsWithNodes.Length);

                foreach (var node in objNodesWithLocation)
                {
                    // Positions on nodes are handled the same way through the node-only overload.
                    positions.Where(t => t.ObjectPrimaryKey == node.Node.OBJ_PK).AsParallel().ForAll(t => t.LoadObject(node.Node, node.Location));
                    m_methodPositions.Where(t => t.ObjectPrimaryKey == node.Node.OBJ_PK).AsParallel().ForAll(t => t.LoadObject(node.Node, node.Location));
                }

                System.Array.Clear(objNodesWithLocation, 0, objNodesWithLocation.Length);

                // Position slots are filled before object slots. FillJobPosValues also resets and
                // recomputes PosSum and installs the work process and group accessors.
                positions.ForEach(t => t.FillJobPosValues(m_templateJobPos));
                positions.ForEach(t => t.FillObjectValues(m_templateSection));

                workProcess.ForEach(workProc =>
                {
                    // Matches each position's work process Guid from its JobPosVal slot and
                    // overwrites that slot with the process key text. After that the getter
                    // returns null because the slot no longer holds a Guid. Positions whose
                    // template has no work process column have no getter and are skipped.
                    positions.Where(x => x.GetWorkProcessRef?.Invoke() == workProc.WP_PK).ForEach(x => x.SetWorkProcess(workProc.WP_Key));
                });

                workGroups.ForEach(workGroup =>
                {
                    positions.Where(x => x.GetWorkGroupRef?.Invoke() == workGroup.WG_PK).ForEach(x => x.SetWorkGroup(workGroup.WG_Key));
                });

                foreach (var method in methods)
                {
                    // When several method rows share an item number, the last one in fetched order
                    // ends up in Method, since the outer loop runs sequentially.
                    m_methodPositions.Where(t => t.JobPosItemNo == method.POS_ItemNo).AsParallel().ForAll(t => t.Method = method);
                }

                workProcess.ForEach(workProc =>
                {
                    // Method positions take their process and group names straight from their
                    // JOBPOS references, not from template slots.
                    m_methodPositions.Where(x => x.WorkProc_REF == workProc.WP_PK).ForEach(x => x.ProcessName = workProc.WP_Key);
                });
                workGroups.ForEach(workGroup =>
                {
                    m_methodPositions.Where(x => x.WorkGroup_REF == workGroup.WG_PK).ForEach(x => x.GroupName = workGroup.WG_Key);
                });

                // For each object touched, the total is summed over all positions of the variant
                // on that object, not just the given ones. Example: two positions on one section
                // with POS_Total1 of 10 and 5.5 both get ObjValSum 15.5.
                foreach (var item in positions.GroupBy(t => t.ObjectPrimaryKey))
                {
                    var sum = m_positions.Where(t => t.ObjectPrimaryKey == item.Key).Sum(t => t.PosSum);
                    m_positions.Where(t => t.ObjectPrimaryKey == item.Key).AsParallel().ForEach(t => t.ObjValSum = sum);
                }
            }

            public List<JobVariantPosition> Positions { get { return m_positions; } }

            public List<JobVariantMethodPositions> MethodPositions { get { return m_methodPositions; } }

            /// <summary>
            /// Section columns come first, then position columns. Example: with 3 section and 2
            /// position columns, entries 0 to 2 describe ObjVal1 to ObjVal3 and entries 3 and 4
            /// describe JobPosVal1 and JobPosVal2.
            /// </summary>
            public USRCOL[] TemplateColumns
            {
                get
                {
                    var userCol = new USRCOL[m_templateJobPos.Count + m_templateSection.Count];
                    var i = 0;
                    foreach (var col in m_templateSection)
                    {
                        userCol[i] = col.TemplateUsrCol;
                        i++;
                    }

                    foreach (var col in m_templateJobPos)
                    {
                        userCol[i] = col.TemplateUsrCol;
                        i++;
                    }

                    return userCol;
                }
            }

            /// <summary>
            /// Adds one position for a JOBPOS row, taking its invoice name from V_POS_InvoiceName.
            /// PositionsLoadObjects then loads its object and slots, re-reading work processes,
            /// groups and method rows and recomputing the total for every position on that object.
            /// No method position is added, and true is returned in every case.
            /// </summary>
            public bool InsertFromJOBPOS(JOBPOS jobPos)
            {
                var overview = new JobVariantPosition(this, jobPos, jobPos.V_POS_InvoiceName);

                this.m_positions.Add(overview);

                PositionsLoadObjects(new JobVariantPosition[] { overview });

                return true;
            }

            public void RefreshPosition(JobVariantPosition jobVarPos)
            {
                if (jobVarPos == null)
                    return;

                // Reloads from the entities the position already holds; only work process and
                // group names are queried again.
                // The slots are then refilled, and the object total is recomputed for every
                // position on the same object.
                if (jobVarPos.IsNode)
                    jobVarPos.LoadObject(jobVarPos.Node, jobVarPos.Location);
                else if (jobVarPos.Section != null)
                    jobVarPos.LoadObject(jobVarPos.Section, jobVarPos.Location, jobVarPos.SectionUpperNode, jobVarPos.SectionLowerNode);

                jobVarPos.FillJobPosValues(m_templateJobPos);

                // FillJobPosValues has just put the work process Guid back into its slot, so the
                // getter can read it again. When no undeleted process has that key, the slot keeps
                // the Guid.
                var workProcRef = jobVarPos.GetWorkProcessRef?.Invoke();
                var workProcKey = workProcRef == null ? null : WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC.Where(t => t.WP_Deleted == null && t.WP_PK == workProcRef).Select(t => t.WP_Key).FirstOrDefault();
                if (workProcKey != null)
                    jobVarPos.SetWorkProcess(workProcKey);

                var workGroupRef = jobVarPos.GetWorkGroupRef?.Invoke();
                var workGroupKey = workGroupRef == null ? null : WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null && t.WG_PK == workGroupRef).Select(t => t.WG_Key).FirstOrDefault();
                if (workGroupKey != null)
                    jobVarPos.SetWorkGroup(workGroupKey);

                jobVarPos.FillObjectValues(m_templateSection);

                // Recomputes the shared total for every position on the same object, using this
                // position's fresh PosSum.
                var sum = m_positions.Where(t => t.ObjectPrimaryKey == jobVarPos.ObjectPrimaryKey).Sum(t => t.PosSum);
                m_positions.Where(t => t.ObjectPrimaryKey == jobVarPos.ObjectPrimaryKey).AsParallel().ForEach(t => t.ObjValSum = sum);
            }

            public void RefreshPosition(Guid jobPosPk)
            {
                // An unknown key finds no position, and the call then does nothing.
                RefreshPosition(m_positions.Where(t => t.JobPos.POS_PK == jobPosPk).FirstOrDefault());
            }

            /// <summary>
            /// Get all other job variants except this job variant
            /// </summary>
            /// <returns>Other job variant overview</returns>
            public List<JobVariantOverview> GetAllOtherJobVariants()
            {
                var jobVariants = new List<JobVariantOverview>();

                // A variant without a job reference has no siblings and gets an empty list.
                if (m_jobVariant.JV_Job_FK != null)
                {
                    foreach (var jobVar in WCProject.CurrentProject.UserDatabase.Entity.JOBVAR.Where(t => t.JV_Job_FK != null && t.JV_Job_FK.Value == m_jobVariant.JV_Job_FK.Value && t.JV_Deleted == null && t.JV_PK != m_jobVariant.JV_PK).ToList())
                    {
                        // Goes through the JobOverview cache, so an already built sibling is
                        // reused and a new one is built, with all its queries, only once.
                        jobVariants.Add(m_jobOverview.GetJobVariantOverview(jobVar));
                    }
                }

                return jobVariants;
            }
        }

        /// <summary>
        /// Flat view of one job position with its object data copied into named properties. When
        /// Method is set, number and text come from the matched method row instead of the position.
        /// </summary>
        public class JobVariantMethodPositions
        {
            private JobVariantOverview m_jobVarOverview;
            private JOBPOS m_jobPos;

            public JobVariantMethodPositions(JobVariantOverview jobVarOverview, JOBPOS jobPos, string invoiceName)
            {
                IsSection = false;
                IsLateral = false;
                IsNode = false;

                JobPosItemNo = jobPos.POS_ItemNo;
                InvoiceName = invoiceName;
                m_jobPos = jobPos;
                m_jobVarOverview = jobVarOverview;

                // Without an object reference the position keeps empty object data and Guid.Empty
                // as key.
                if (m_jobPos.POS_Object_REF.HasValue)
                {
                    this.ObjectPrimaryKey = m_jobPos.POS_Object_REF.Value;
                    LoadObject();
                }
            }

            /// <summary>
            /// Requires POS_Object_REF to have a value, else the Value access throws. With
            /// JobVariantPositionsLoadObjects false it only sets the key; otherwise it queries
            /// SECTION first and falls back to NODE by the same key.
            /// </summary>
            public void LoadObject()
            {
                this.ObjectPrimaryKey = m_jobPos.POS_Object_REF.Value;

                if (WOMJobOverview.JobVariantPositionsLoadObjects)
                {
                    var objSection = WCProject.CurrentProject.UserDatabase.Entity.SECTION.Where(t => t.OBJ_PK == m_jobPos.POS_Object_REF).FirstOrDefault();
                    if (objSection != null)
                    {
                        this.LoadObject(objSection);
                    }
                    else
                    {
                        var objNode = WCProject.CurrentProject.UserDatabase.Entity.NODE.Where(t => t.OBJ_PK == m_jobPos.POS_Object_REF).FirstOrDefault();

                        LoadObject(objNode);
                    }
                }
            }

            /// <summary>
            /// Copies section data, with a missing length or size becoming 0 and the sort order
            /// becoming ObjectNumber. A given location's street name replaces the section's street,
            /// and end node names are set only for nodes passed in. OBJ_Type LAT marks a lateral,
            /// any other type a section.
            /// </summary>
            public void LoadObject(SECTION obj, LOCATION location = null, NODE upperNode = null, NODE lowerNode = null)
            {
                this.ObjectPrimaryKey = obj.OBJ_PK;
                this.ObjectLength = (!obj.OBJ_Length.HasValue ? (decimal)0 : obj.OBJ_Length.Value);
                this.ObjectMaterial = obj.OBJ_Material;
                this.ObjectName = obj.OBJ_Key;
                this.ObjectNumber = Convert.ToString(obj.OBJ_SortOrder);
                this.ObjectSize = (!obj.OBJ_Size1.HasValue ? (decimal)0 : obj.OBJ_Size1.Value);
                this.Street = obj.OBJ_Street;
                if (upperNode != null)
                    this.UpperNode = upperNode.OBJ_Key;
                if (lowerNode != null)
                    this.LowerNode = lowerNode.OBJ_Key;

                if (location != null)
                {
                    this.Street = location.LOC_StreetName;
                }

                if (obj.OBJ_Type == "LAT")
                {
                    this.IsLateral = true;
                }
                else
                    this.IsSection = true;
            }

            /// <summary>
            /// Copies node data into the same properties: depth to invert fills ObjectLength and
            /// OBJ_Number fills ObjectNumber, with missing numbers becoming 0.
            /// </summary>
            public void LoadObject(NODE obj, LOCATION location = null)
            {
                this.ObjectPrimaryKey = obj.OBJ_PK;
                this.ObjectLength = (!obj.OBJ_DepthToInvert.HasValue ? (decimal)0 : obj.OBJ_DepthToInvert.Value);
                this.ObjectMaterial = obj.OBJ_Material;
                this.ObjectName = obj.OBJ_Key;
                this.ObjectNumber = Convert.ToString(obj.OBJ_Number);
                this.ObjectSize = (!obj.OBJ_Size1.HasValue ? (decimal)0 : obj.OBJ_Size1.Value);
                this.Street = obj.OBJ_Street;

                if (location != null)
                {
                    this.Street = location.LOC_StreetName;
                }

                this.IsNode = true;
            }

            /// <summary>
            /// Method row matched by item number in PositionsLoadObjects; null until then, or when
            /// no row matches.
            /// </summary>
            public JOBPOS Method { get; set; } = null;

            public Guid? WorkProc_REF => m_jobPos.POS_WorkProc_REF;
            public Guid? WorkGroup_REF => m_jobPos.POS_WorkGroup_REF;

            public string JobPosItemNo { get; set; }

            public int? MethodShortNumber { get { return (Method != null ? Method.POS_Number : m_jobPos.POS_Number); } }

            public string MethodNumber { get { return (Method != null ? Method.POS_ItemNo : m_jobPos.POS_ItemNo); } }

            public string MethodText { get { return (Method != null ? Method.POS_Text1 : m_jobPos.POS_Text1); } }

            public Guid ObjectPrimaryKey { get; private set; }

            public string GAEBStatus { get { return (m_jobPos.POS_GAEBStatus); } }

            public string WORKStatus { get { return (m_jobPos.POS_WorkStatus); } }

            /// <summary>
            /// Done unless the GAEB status is empty, 0 or 1; for example 2, or any other non-empty
            /// text, counts as done.
            /// </summary>
            public bool Done
            {
                get
                {
                    var done = true;
                    if (string.IsNullOrEmpty(m_jobPos.POS_GAEBStatus))
                        done = false;
                    else if (m_jobPos.POS_GAEBStatus == "0")
                        done = false;
                    else if (m_jobPos.POS_GAEBStatus == "1")
                        done = false;

                    return done;
                }
            }

            public bool IsSection { get; private set; }

            public bool IsLateral { get; private set; }

            public bool IsNode { get; private set; }

            /// <summary>
            /// Set once by the constructor; a non-empty value means the position is on an invoice.
            /// </summary>
            public string InvoiceName { get; private set; } = null;

            public bool IsAttachedToInvoice
            {
                get
                {
                    return !string.IsNullOrEmpty(InvoiceName);
                }
            }

            public string ObjectNumber { get; private set; } = null;

            public string Street { get; private set; } = null;

            public string ObjectName { get; private set; } = null;

            public string UpperNode { get; private set; } = null;

            public string LowerNode { get; private set; } = null;

            public decimal ObjectLength { get; private set; }

            public decimal ObjectSize { get; private set; }

            public string ObjectMaterial { get; private set; } = null;

            public string ProcessName { get; set; } = null;

            public string GroupName { get; set; } = null;

            public DateTime PositionDate { get; private set; }

            public decimal? PositionDistance { get { return m_jobPos.POS_Distance; } }

            public decimal? PositionQuantity1 { get { return m_jobPos.POS_Quantity1; } }

            public decimal? PositionQuantity2 { get { return m_jobPos.POS_Quantity2; } }

            public decimal? PositionQuantity3 { get { return m_jobPos.POS_Quantity3; } }

            public string PositionUnit { get { return m_jobPos.POS_Unit; } }

            public decimal? PositionPrice1 { get { return m_jobPos.POS_Price1; } }
            public decimal? PositionPrice2 { get { return m_jobPos.POS_Price2; } }
            public decimal? PositionPrice3 { get { return m_jobPos.POS_Price3; } }

            public decimal? PositionTotal1 { get { return m_jobPos.POS_Total1; } }
            public decimal? PositionTotal2 { get { return m_jobPos.POS_Total2; } }
            public decimal? PositionTotal3 { get { return m_jobPos.POS_Total3; } }
        }

        /// <summary>
        /// Grid row for one job position. It keeps the JOBPOS row and its object entities and
        /// copies template column values into the numbered JobPosVal and ObjVal slots, 19 of each
        /// kind, where slot i holds column i of the matching template list.
        /// </summary>
        public class JobVariantPosition
        {
            private JobVariantOverview m_jobVarOverview;
            private JOBPOS m_jobPos;
            private SECTION m_section;
            private NODE m_node;
            private LOCATION m_location;
            private NODE m_upperNode;
            private NODE m_lowerNode;

            /// <summary>
            /// The invoice name is taken as given and marked as known, so Invoice returns it
            /// without a query.
            /// </summary>
            public JobVariantPosition(JobVariantOverview jobVarOverview, JOBPOS jobPos, string invoiceName)
            {
                IsSection = false;
                IsLateral = false;
                IsNode = false;
                PosSumProperty = string.Empty;
                PosSum = (decimal)0;
                this._invoiceName = invoiceName;
                _invoiceNameQueried = true;
                m_jobPos = jobPos;
                m_jobVarOverview = jobVarOverview;

                if (m_jobPos.POS_Object_REF.HasValue)
                {
                    this.ObjectPrimaryKey = m_jobPos.POS_Object_REF.Value;
                    LoadObject();
                }
            }

            /// <summary>
            /// Requires POS_Object_REF. With the load flag false only the key is set; otherwise the
            /// section is queried, then the node, and the one found is attached.
            /// </summary>
            public void LoadObject()
            {
                this.ObjectPrimaryKey = m_jobPos.POS_Object_REF.Value;

                if (WOMJobOverview.JobVariantPositionsLoadObjects)
                {
                    m_section = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION.Where(t => t.OBJ_PK == m_jobPos.POS_Object_REF).FirstOrDefault());
                    if (m_section != null)
                    {
                        LoadObject(m_section);
                    }
                    else
                    {
                        m_node = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.Where(t => t.OBJ_PK == m_jobPos.POS_Object_REF).FirstOrDefault());

                        LoadObject(m_node);
                    }
                }
            }

            /// <summary>
            /// Attaches the section, its location and its end nodes for FillObjectValues; the kind
            /// flags come from OBJ_Type as in JobVariantMethodPositions.
            /// </summary>
            public void LoadObject(SECTION obj, LOCATION location = null, NODE upperNode = null, NODE lowerNode = null)
            {
                m_section = obj;
                m_location = location;
                m_upperNode = upperNode;
                m_lowerNode = lowerNode;

                if (m_section.OBJ_Type == "LAT")
                {
                    this.IsLateral = true;
                }
                else
                    this.IsSection = true;
            }

            /// <summary>
            /// Attaches a node, so main-object columns are read from it instead of from a section.
            /// </summary>
            public void LoadObject(NODE obj, LOCATION location = null)
            {
                m_node = obj;
                m_location = location;
                this.IsNode = true;
            }

            /// <summary>
            /// Writes template column i into ObjVal i. Main-object columns read from the node when
            /// IsNode, else from the section, while location and end-node columns read from their
            /// entities. Any exception while reading is swallowed, leaving the value null, and a
            /// column with a data source gets its display text. Nothing is written when no entity
            /// is attached, so slots keep earlier values.
            /// </summary>
            internal void FillObjectValues(List<JobVariantOverview.TemplateCol> templateCols)
            {
                if (m_node == null && m_section == null && m_location == null && m_lowerNode == null && m_upperNode == null)
                    return;

                for (int i = 1; i <= templateCols.Count; i++)
                {
                    var col = templateCols[i - 1];
                    object val = null;
                    try
                    {
                        if (col.IsMainObject && IsNode)
                        {
                            val = PropertyCallAdapterProvider<NODE>.GetInstance(col.PropertyName)?.InvokeGet(m_node);
                        }
                        else if (col.IsMainObject)
                        {
                            val = PropertyCallAdapterProvider<SECTION>.GetInstance(col.PropertyName).InvokeGet(m_section);
                        }
                        else if (col.IsLocation)
                        {
                            val = PropertyCallAdapterProvider<LOCATION>.GetInstance(col.PropertyName).InvokeGet(m_location);
                        }
                        else if (col.IsUpperNode)
                        {
                            val = PropertyCallAdapterProvider<NODE>.GetInstance(col.PropertyName).InvokeGet(m_upperNode);
                        }
                        else if (col.IsLowerNode)
                        {
                            val = PropertyCallAdapterProvider<NODE>.GetInstance(col.PropertyName).InvokeGet(m_lowerNode);
                        }
                    }
                    catch
                    {

                    }
                    // The slot is found by name, so column i can only land in one of the declared
                    // ObjVal properties.
                    var propertyAdapter = PropertyCallAdapterProvider<JobVariantPosition>.GetInstance("ObjVal" + i);
                    if (!string.IsNullOrEmpty(col.TemplateUsrCol.COL_DataSource))
                    {
                        // Convert.ToString turns null into an empty string, so a null value is
                        // looked up as an empty key. The value keeps its original type unless the
                        // display text differs from its text form.
                        var newVal = col.GetDisplayValue(Convert.ToString(val));
                        if (newVal != Convert.ToString(val))
                            val = newVal;
                    }

                    propertyAdapter.InvokeSet(this, val);
                }
            }

            internal string PosSumProperty { get; set; }

            internal decimal PosSum { get; set; }

            /// <summary>
            /// Writes template column i of JOBPOS into JobPosVal i and rebuilds PosSum from the
            /// POS_Total1 column, where a null total adds nothing. The invoice column shows the
            /// name given to the constructor instead of the entity value. Work group and process
            /// columns get getter and setter delegates bound to their slot, which
            /// PositionsLoadObjects and RefreshPosition use to swap the Guid for a key name.
            /// </summary>
            internal void FillJobPosValues(List<JobVariantOverview.TemplateCol> templateCols)
            {
                PosSum = 0;
                for (int i = 1; i <= templateCols.Count; i++)
                {
                    var col = templateCols[i - 1];
                    var val = PropertyCallAdapterProvider<JOBPOS>.GetInstance(col.PropertyName).InvokeGet(m_jobPos);

                    var pName = "JobPosVal" + i;
                    var propertyAdapter = PropertyCallAdapterProvider<JobVariantPosition>.GetInstance(pName);
                    if (col.PropertyName == "V_POS_InvoiceName")
                    {
                        val = _invoiceName;
                    }
                    propertyAdapter.InvokeSet(this, val);
                    if (col.PropertyName == "POS_Total1")
                    {
                        PosSumProperty = pName;
                        if (val != null)
                            PosSum += (decimal)val;
                    }

                    if (col.PropertyName == "POS_WorkGroup_REF")
                    {
                        // pName is declared inside the loop, so each delegate keeps its own slot
                        // name. The getter returns null once the slot holds a name rather than a
                        // Guid.
                        GetWorkGroupRef = () => { return PropertyCallAdapterProvider<JobVariantPosition>.GetInstance(pName).InvokeGet(this) as Guid?; };
                        SetWorkGroup = (workGroupName) => { PropertyCallAdapterProvider<JobVariantPosition>.GetInstance(pName).InvokeSet(this, workGroupName); };
                    }
                    else if (col.PropertyName == "POS_WorkProc_REF")
                    {
                        GetWorkProcessRef = () => { return PropertyCallAdapterProvider<JobVariantPosition>.GetInstance(pName).InvokeGet(this) as Guid?; };
                        SetWorkProcess = (workProcName) => { PropertyCallAdapterProvider<JobVariantPosition>.GetInstance(pName).InvokeSet(this, workProcName); };
                    }
                }
            }

            public Guid ObjectPrimaryKey { get; private set; }

            public bool IsSection { get; private set; }

            public bool IsLateral { get; private set; }

            public bool IsNode { get; private set; }

            /// <summary>
            /// These delegates stay null when the template has no work group or process column; the
            /// getters are invoked with ?. so such positions are skipped.
            /// </summary>
            public Action<string> SetWorkGroup = null;

            public Action<string> SetWorkProcess = null;

            public Func<Guid?> GetWorkGroupRef = null;

            public Func<Guid?> GetWorkProcessRef = null;

            private bool _invoiceNameQueried = false;
            private string _invoiceName = null;

            /// <summary>
            /// Returns the cached name once it is known. Otherwise a detached entity is looked up
            /// through its first undeleted invoice position and that invoice's key, while an
            /// attached one reads V_POS_InvoiceName. The result is cached even when null.
            /// </summary>
            public string Invoice
            {
                get
                {
                    if (!_invoiceNameQueried)
                    {
                        if (m_jobPos.EntityState == System.Data.Entity.EntityState.Detached)
                        {
                            _invoiceName = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                            {
                                Guid? jobInvPosPk = context.JOBINVPOS.Where(inv => inv.POS_JobPos_REF == m_jobPos.POS_PK && inv.POS_Deleted == null).FirstOrDefault()?.POS_JobInvoice_FK;
                                if (jobInvPosPk == null)
                                    return null;

                                var jobParPos = context.JOBINVOICE.Where(t => t.JI_PK == jobInvPosPk).FirstOrDefault();

                                return jobParPos?.JI_Key;
                            });
                        }
                        else
                        {
                            _invoiceName = m_jobPos.V_POS_InvoiceName;
                        }
                        _invoiceNameQueried = true;
                    }
                    return _invoiceName;
                }
            }

            public SECTION Section { get { return m_section; } set { m_section = value; } }
            public NODE Node { get { return m_node; } set { m_node = value; } }
            public JOBPOS JobPos { get { return m_jobPos; } }

            public LOCATION Location { get { return m_location; } }

            public NODE SectionUpperNode { get { return m_upperNode; } }

            public NODE SectionLowerNode { get { return m_lowerNode; } }

            public object ObjVal1 { get; set; } = null;

            public object ObjVal2 { get; set; } = null;

            public object ObjVal3 { get; set; } = null;

            public object ObjVal4 { get; set; } = null;

            public object ObjVal5 { get; set; } = null;

            public object ObjVal6 { get; set; } = null;

            public object ObjVal7 { get; set; } = null;

            public object ObjVal8 { get; set; } = null;

            public object ObjVal9 { get; set; } = null;

            public object ObjVal10 { get; set; } = null;

            public object ObjVal11 { get; set; } = null;

            public object ObjVal12 { get; set; } = null;

            public object ObjVal13 { get; set; } = null;

            public object ObjVal14 { get; set; } = null;

            public object ObjVal15 { get; set; } = null;

            public object ObjVal16 { get; set; } = null;

            public object ObjVal17 { get; set; } = null;

            public object ObjVal18 { get; set; } = null;

            public object ObjVal19 { get; set; } = null;

            /// <summary>
            /// Total of PosSum over all positions of the variant on the same object, set by
            /// JobVariantOverview.
            /// </summary>
            public object ObjValSum { get; set; } = null;

            public object JobPosVal1 { get; set; } = null;

            public object JobPosVal2 { get; set; } = null;

            public object JobPosVal3 { get; set; } = null;

            public object JobPosVal4 { get; set; } = null;

            public object JobPosVal5 { get; set; } = null;

            public object JobPosVal6 { get; set; } = null;

            public object JobPosVal7 { get; set; } = null;

            public object JobPosVal8 { get; set; } = null;

            public object JobPosVal9 { get; set; } = null;

            public object JobPosVal10 { get; set; } = null;

            public object JobPosVal11 { get; set; } = null;

            public object JobPosVal12 { get; set; } = null;

            public object JobPosVal13 { get; set; } = null;

            public object JobPosVal14 { get; set; } = null;

            public object JobPosVal15 { get; set; } = null;

            public object JobPosVal16 { get; set; } = null;

            public object JobPosVal17 { get; set; } = null;

            public object JobPosVal18 { get; set; } = null;

            public object JobPosVal19 { get; set; } = null;

        }
    }
}
