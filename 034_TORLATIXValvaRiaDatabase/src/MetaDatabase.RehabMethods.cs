/*
 * Wraps the data layer's static lookups and the wrapper constructors for rehab attributes, method
 * groups, single methods, cost positions, work groups, work processes and the link rows between
 * them, all behind one error-reporting pattern. Each list or key lookup passes the shared m_entity
 * context to a static data-layer method. Every method, directly or through a New method, stores
 * its outcome in CurrentState and then calls DetectError with a label and its arguments, so
 * callers read CurrentState instead of catching exceptions. Wrapper objects get InstallCallBacks
 * before they are returned. REHABSUBGROUPS is the one composite query: it joins link rows in
 * memory to build a numbered list of one group's children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class MetaDatabase : Database
    {

#region REHABATTR

        // RehabAttribute functions

        public RehabAttr FindRehabAttrByPK(Guid pk)
        {
            // obj stays null if FindByPK or the wrapper constructor throws, so a failed lookup
            // returns null and the exception is held in CurrentState.
            RehabAttr obj = null;
            try
            {
                // FindByPK reads the row through m_entity, and the RehabAttr built around it
                // supplies its own ObjectState, which becomes the database's CurrentState on
                // success.
                obj = new RehabAttr(RehabAttr.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                // Callbacks go on only after the wrapper is fully built, and only on success,
                // because an exception skips straight to the catch.
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                // The exception is stored in an ObjectState instead of propagating, so the caller
                // learns of it only through CurrentState or the null result.
                CurrentState = new ObjectState(e);
            }
            // DetectError runs on both paths, after CurrentState is set, and receives the method
            // label plus the key so a failure can be reported together with its input.
            DetectError("FindRehabAttrByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a REHABATTR the caller already holds, without reading from m_entity; on failure it
        /// returns null and the exception stays in CurrentState.
        /// </summary>
        public RehabAttr NewRehabAttr(REHABATTR obj)
        {
            RehabAttr rh = null;
            try
            {
                rh = new RehabAttr(obj);
                CurrentState = rh.ObjectState;
                InstallCallBacks(rh);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewRehabAttr()", obj);
            return rh;
        }

        /// <summary>
        /// Every Cast overload forwards to the matching New method, so the argument's static type
        /// picks the wrapper class and the DetectError label at compile time.
        /// </summary>
        public RehabAttr Cast(REHABATTR obj)
        {
            return NewRehabAttr(obj);
        }

        /// <summary>
        /// Lists REATX rows, handing criteria, orderBy, skip and take unchanged to the data layer;
        /// what the empty-string and zero defaults mean is decided there.
        /// </summary>
        public REATX[] REATXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            REATX[] res = null;
            try
            {
                res = ReAtX.REATXS(m_entity, criteria, orderBy, skip, take);
                // The success state carries the row count: 12 rows give ObjectState(true, 12). A
                // null result from the data layer would throw here on Length and be recorded as an
                // error by the catch.
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("REATXS()", criteria, orderBy, skip, take);
            // res is null after a failure, so callers must check it or CurrentState before
            // iterating.
            return res;
        }

        /// <summary>
        /// Same lookup pattern as FindRehabAttrByPK, applied to the ReAtX rows that REATXS lists.
        /// </summary>
        public ReAtX FindReAtXByPK(Guid pk)
        {
            ReAtX obj = null;
            try
            {
                obj = new ReAtX(ReAtX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindReAtXByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Builds the ReAtX around an in-memory REATX without a database read; callbacks are
        /// installed only when construction succeeds.
        /// </summary>
        public ReAtX NewReAtX(REATX obj)
        {
            ReAtX rh = null;
            try
            {
                rh = new ReAtX(obj);
                CurrentState = rh.ObjectState;
                InstallCallBacks(rh);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewReAtX()", obj);
            return rh;
        }


        /// <summary>
        /// Goes through NewReAtX, so it shares its null-on-failure result and its DetectError
        /// label.
        /// </summary>
        public ReAtX Cast(REATX obj)
        {
            return NewReAtX(obj);
        }



#endregion

#region MethodGroup

        // MethodGroup functions

        public METHODGROUP[] METHODGROUPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Plain listing: unlike REHABSUBGROUPS, the filter and paging are applied by the data
            // layer and a failure leaves the result null.
            METHODGROUP[] res = null;
            try
            {
                res = MethodGroup.METHODGROUPS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("METHODGROUPS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Builds the ordered children of one method group: first the child groups reached through
        /// MGMGX link rows, then the single methods reached through MGSMX link rows. Unlike the
        /// other list methods it returns an empty array, not null, when something throws.
        /// </summary>
        public RehabSubGroups[] REHABSUBGROUPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // The list exists before the try, so a failure still yields an array, holding whatever
            // rows had been added before the throw.
            List<RehabSubGroups> rsg = new List<RehabSubGroups>();
            try
            {
                // The group key is read as the 36 characters after the first apostrophe in
                // criteria, so criteria must hold a quoted GUID in hyphenated form. With no
                // apostrophe IndexOf gives -1 and the slice starts at index 0; a string too short
                // for the slice, or text that is not a GUID, throws and the catch records the
                // error.
                object obj = Guid.Parse(criteria.Substring(criteria.IndexOf('\'') + 1, 36));
                // The parsed key is put back into filter text for both link tables, matching
                // parent links in MGMGX and method links in MGSMX.
                MGMGX[] group = MgMgX.MGMGXS(m_entity, "T0.MMX_Parent_FK = GUID '" + obj + "'", "", 0, 0);
                MGSMX[] method = MgSmX.MGSMXS(m_entity, "T0.MSX_MethodGroup_FK = GUID '" + obj + "'", "", 0, 0);
                // All method groups and all single methods are loaded unfiltered and the links are
                // matched against them in memory, so the work grows with the full table sizes
                // rather than with the number of children.
                METHODGROUP[] goup = MethodGroup.METHODGROUPS(m_entity, "", "", 0, 0);
                SINGLEMETHOD[] sngl = SingleMethod.SINGLEMETHODS(m_entity, "", "", 0, 0);
                // ct numbers the output across both loops from 1, so single methods continue the
                // sequence after the child groups. Example: two group links each matching one
                // group and three method links give SortOrder 1 and 2 to the groups and 3, 4 and 5
                // to the methods.
                int ct = 1;
                foreach (MGMGX mgmgx in group)
                {
                    // Each link adds every group whose MG_PK equals its child FK; a link with no
                    // matching group adds nothing, and two links to the same child add it twice.
                    foreach (METHODGROUP mg in goup.Where(gh => gh.MG_PK == mgmgx.MMX_Child_FK).ToArray())
                    {
                        rsg.Add(new RehabSubGroups()
                        {
                            PrimaryKey = mg.MG_PK,
                            Type = mg.MG_Type,
                            Text = mg.MG_Key,
                            SortOrder = ct++,
                        });
                    }
                }
                // The method loop runs after the group loop, which is what keeps single methods
                // behind child groups in SortOrder.
                foreach (MGSMX mgsmx in method)
                {
                    // Matched by SM_PK against the link's single-method FK; the order follows the
                    // MGSMX rows as the data layer returned them, since no orderBy was passed.
                    foreach (SINGLEMETHOD sm in sngl.Where(gi => gi.SM_PK == mgsmx.MSX_SingleMethod_FK).ToArray())
                    {
                        rsg.Add(new RehabSubGroups()
                        {
                            PrimaryKey = sm.SM_PK,
                            Type = sm.SM_Type,
                            Text = sm.SM_Key,
                            SortOrder = ct++,
                        });
                    }
                }
                // The count is of rows built, not of links read, so links without a matching group
                // or method lower it.
                CurrentState = new ObjectState(true, rsg.Count);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("REHABSUBGROUPS()", criteria, orderBy, skip, take);
            // ToArray runs after the catch, so the caller gets an array even when the key could
            // not be parsed.
            return rsg.ToArray();
        }


        /// <summary>
        /// Key lookup that returns the MethodGroup wrapper rather than the raw METHODGROUP row,
        /// with callbacks installed on success.
        /// </summary>
        public MethodGroup FindMethodGroupByPK(Guid pk)
        {
            MethodGroup obj = null;
            try
            {
                obj = new MethodGroup(MethodGroup.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindMethodGroupByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a METHODGROUP the caller supplies; nothing is read from m_entity.
        /// </summary>
        public MethodGroup NewMethodGroup(METHODGROUP obj)
        {
            MethodGroup mg = null;
            try
            {
                mg = new MethodGroup(obj);
                CurrentState = mg.ObjectState;
                InstallCallBacks(mg);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewMethodGroup()", obj);
            return mg;
        }

        /// <summary>
        /// Forwards to NewMethodGroup.
        /// </summary>
        public MethodGroup Cast(METHODGROUP obj)
        {
            return NewMethodGroup(obj);
        }



        // MgMgX functions

        public MGMGX[] MGMGXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists MGMGX link rows; REHABSUBGROUPS calls MgMgX.MGMGXS directly instead of this
            // method, so it does not set CurrentState or call DetectError for that read.
            MGMGX[] res = null;
            try
            {
                res = MgMgX.MGMGXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("MGMGXS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup for a single group-to-group link, following the shared FindByPK pattern.
        /// </summary>
        public MgMgX FindMgMgXByPK(Guid pk)
        {
            MgMgX obj = null;
            try
            {
                obj = new MgMgX(MgMgX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindMgMgXByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied MGMGX link without a database read.
        /// </summary>
        public MgMgX NewMgMgX(MGMGX obj)
        {
            MgMgX mx = null;
            try
            {
                mx = new MgMgX(obj);
                CurrentState = mx.ObjectState;
                InstallCallBacks(mx);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewMgMgX()", obj);
            return mx;
        }

        /// <summary>
        /// Forwards to NewMgMgX.
        /// </summary>
        public MgMgX Cast(MGMGX obj)
        {
            return NewMgMgX(obj);
        }


        // MgSmX functions

        public MGSMX[] MGSMXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists MGSMX link rows with the filter and paging passed through; null on failure.
            MGSMX[] res = null;
            try
            {
                res = MgSmX.MGSMXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("MGSMXS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup for one group-to-method link.
        /// </summary>
        public MgSmX FindMgSmXByPK(Guid pk)
        {
            MgSmX obj = null;
            try
            {
                obj = new MgSmX(MgSmX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindMgSmXByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied MGSMX; on failure returns null with the error in CurrentState.
        /// </summary>
        public MgSmX NewMgSmX(MGSMX obj)
        {
            MgSmX mx = null;
            try
            {
                mx = new MgSmX(obj);
                CurrentState = mx.ObjectState;
                InstallCallBacks(mx);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewMgSmX()", obj);
            return mx;
        }

        /// <summary>
        /// Forwards to NewMgSmX.
        /// </summary>
        public MgSmX Cast(MGSMX obj)
        {
            return NewMgSmX(obj);
        }


        // SmDgX functions

        public SMDGX[] SMDGXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists SMDGX rows through SmDgX.SMDGXS, recording the count or the exception.
            SMDGX[] res = null;
            try
            {
                res = SmDgX.SMDGXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("SMDGXS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup returning an SmDgX wrapper, null if the read or the wrap throws.
        /// </summary>
        public SmDgX FindSmDgXByPK(Guid pk)
        {
            SmDgX obj = null;
            try
            {
                obj = new SmDgX(SmDgX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindSmDgXByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied SMDGX row.
        /// </summary>
        public SmDgX NewSmDgX(SMDGX obj)
        {
            SmDgX sx = null;
            try
            {
                sx = new SmDgX(obj);
                CurrentState = sx.ObjectState;
                InstallCallBacks(sx);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewSmDgX()", obj);
            return sx;
        }

        /// <summary>
        /// Forwards to NewSmDgX.
        /// </summary>
        public SmDgX Cast(SMDGX obj)
        {
            return NewSmDgX(obj);
        }


#endregion

#region SINGLEMETHOD

        // SingleMethod functions

        public SINGLEMETHOD[] SINGLEMETHODS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists SINGLEMETHOD rows; REHABSUBGROUPS reads the same table directly and
            // unfiltered.
            SINGLEMETHOD[] res = null;
            try
            {
                res = SingleMethod.SINGLEMETHODS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("SINGLEMETHODS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup for one single method, returning the SingleMethod wrapper with callbacks
        /// installed.
        /// </summary>
        public SingleMethod FindSingleMethodByPK(Guid pk)
        {
            SingleMethod obj = null;
            try
            {
                obj = new SingleMethod(SingleMethod.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindSingleMethodByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied SINGLEMETHOD without touching m_entity.
        /// </summary>
        public SingleMethod NewSingleMethod(SINGLEMETHOD obj)
        {
            SingleMethod sm = null;
            try
            {
                sm = new SingleMethod(obj);
                CurrentState = sm.ObjectState;
                InstallCallBacks(sm);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewSingleMethod()", obj);
            return sm;
        }

        /// <summary>
        /// Forwards to NewSingleMethod.
        /// </summary>
        public SingleMethod Cast(SINGLEMETHOD obj)
        {
            return NewSingleMethod(obj);
        }


        // SmCpX functions (SINGLEMETHOD towards COSTPOSITION)

        public SMCPX[] SMCPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists SMCPX link rows, recording the row count or the exception in CurrentState.
            SMCPX[] res = null;
            try
            {
                res = SmCpX.SMCPXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("SMCPXS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup for one single-method-to-cost-position link.
        /// </summary>
        public SmCpX FindSmCpXByPK(Guid pk)
        {
            SmCpX obj = null;
            try
            {
                obj = new SmCpX(SmCpX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindSmCpXByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied SMCPX link.
        /// </summary>
        public SmCpX NewSmCpX(SMCPX obj)
        {
            SmCpX sm = null;
            try
            {
                sm = new SmCpX(obj);
                CurrentState = sm.ObjectState;
                InstallCallBacks(sm);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewSmCpX()", obj);
            return sm;
        }

        /// <summary>
        /// Forwards to NewSmCpX.
        /// </summary>
        public SmCpX Cast(SMCPX obj)
        {
            return NewSmCpX(obj);
        }

#endregion

#region COSTPOSITION

        // CostPosition functions

        public COSTPOS[] COSTPOSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists COSTPOS rows through CostPosition.COSTPOSS; the result is null on failure.
            COSTPOS[] res = null;
            try
            {
                res = CostPosition.COSTPOSS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("COSTPOSS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup for one cost position, with the same null-on-failure contract as the other
        /// lookups.
        /// </summary>
        public CostPosition FindCostPositionByPK(Guid pk)
        {
            CostPosition obj = null;
            try
            {
                obj = new CostPosition(CostPosition.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindCostPositionByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Wraps a caller-supplied COSTPOS row.
        /// </summary>
        public CostPosition NewCostPosition(COSTPOS obj)
        {
            CostPosition cp = null;
            try
            {
                cp = new CostPosition(obj);
                CurrentState = cp.ObjectState;
                InstallCallBacks(cp);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewCostPosition()", obj);
            return cp;
        }

        /// <summary>
        /// Forwards to NewCostPosition.
        /// </summary>
        public CostPosition Cast(COSTPOS obj)
        {
            return NewCostPosition(obj);
        }

#endregion

#region WORKGROUP

        // WorkGroup functions

        public WORKGROUP[] WORKGROUPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists WORKGROUP rows; the filter and paging go to the data layer as given.
            WORKGROUP[] res = null;
            try
            {
                res = WorkGroup.WORKGROUPS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("WORKGOUPS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Key lookup by primary key; FindWorkGroupByKey below is the lookup by key string.
        /// </summary>
        public WorkGroup FindWorkGroupByPK(Guid pk)
        {
            WorkGroup obj = null;
            try
            {
                obj = new WorkGroup(WorkGroup.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindWorkGroupByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Looks a work group up by its key string through WorkGroup.FindByKey; the key is also
        /// what DetectError receives.
        /// </summary>
        public WorkGroup FindWorkGroupByKey(string key)
        {
            WorkGroup obj = null;
            try
            {
                obj = new WorkGroup(WorkGroup.FindByKey(m_entity, key));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindWorkGroupByKey()", key);
            return obj;
        }

        /// <summary>
        /// Creates a work group from a key alone, defaulting to "&lt;New WorkGroup&gt;" when none
        /// is given; the string is handed to the WorkGroup constructor without a database read
        /// here.
        /// </summary>
        public WorkGroup NewWorkGroup(string key = "<New WorkGroup>")
        {
            WorkGroup wg = null;
            try
            {
                wg = new WorkGroup(key);
                CurrentState = wg.ObjectState;
                InstallCallBacks(wg);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewWorkGroup()", key);
            return wg;
        }

        /// <summary>
        /// Overload that wraps an existing WORKGROUP row; both NewWorkGroup overloads pass the
        /// label "NewWorkGroup()" to DetectError.
        /// </summary>
        public WorkGroup NewWorkGroup(WORKGROUP obj)
        {
            WorkGroup wg = null;
            try
            {
                wg = new WorkGroup(obj);
                CurrentState = wg.ObjectState;
                InstallCallBacks(wg);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewWorkGroup()", obj);
            return wg;
        }

        /// <summary>
        /// Forwards to the WORKGROUP overload of NewWorkGroup, not the key-string one.
        /// </summary>
        public WorkGroup Cast(WORKGROUP obj)
        {
            return NewWorkGroup(obj);
        }

        // WorkProcess functions

        public WORKPROC[] WORKPROCS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists WORKPROC rows through WorkProcess.WORKPROCS.
            WORKPROC[] res = null;
            try
            {
                res = WorkProcess.WORKPROCS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("WORKPROCS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Primary-key lookup for a work process, returning the WorkProcess wrapper.
        /// </summary>
        public WorkProcess FindWorkProcByPK(Guid pk)
        {
            WorkProcess obj = null;
            try
            {
                obj = new WorkProcess(WorkProcess.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindWorkProcByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Key-string lookup through WorkProcess.FindByKey.
        /// </summary>
        public WorkProcess FindWorkProcByKey(string key)
        {
            WorkProcess obj = null;
            try
            {
                obj = new WorkProcess(WorkProcess.FindByKey(m_entity, key));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindWorkProcessByKey()", key);
            return obj;
        }

        /// <summary>
        /// Creates a work process from a key alone, defaulting to "&lt;New WorkProc&gt;", with
        /// callbacks installed on success.
        /// </summary>
        public WorkProcess NewWorkProc(string key = "<New WorkProc>")
        {
            WorkProcess wp = null;
            try
            {
                wp = new WorkProcess(key);
                CurrentState = wp.ObjectState;
                InstallCallBacks(wp);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewWorkProc()", key);
            return wp;
        }

        /// <summary>
        /// Overload that wraps an existing WORKPROC row.
        /// </summary>
        public WorkProcess NewWorkProc(WORKPROC obj)
        {
            WorkProcess wp = null;
            try
            {
                wp = new WorkProcess(obj);
                CurrentState = wp.ObjectState;
                InstallCallBacks(wp);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("NewWorkProc()", obj);
            return wp;
        }

        /// <summary>
        /// Forwards to the WORKPROC overload of NewWorkProc.
        /// </summary>
        public WorkProcess Cast(WORKPROC obj)
        {
            return NewWorkProc(obj);
        }

        // WGWPX functions (WORKGROUP X WORKPROCESS)

        public WGWPX[] WGWPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Lists WGWPX rows; its DetectError label and arguments follow the same shape as the
            // other list methods.
            WGWPX[] res = null;
            try
            {
                res = WgWpX.WGWPXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, res.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("WGWPXS()", criteria, orderBy, skip, take);
            return res;
        }

        /// <summary>
        /// Primary-key lookup for a single work-group-to-work-process link.
        /// </summary>
        public WgWpX FindWgWpXByPK(Guid pk)
        {
            WgWpX obj = null;
            try
            {
                obj = new WgWpX(WgWpX.FindByPK(m_entity, pk));
                CurrentState = obj.ObjectState;
                InstallCallBacks(obj);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }
            DetectError("FindWgWpXByPK()", pk);
            return obj;
        }

#endregion

    }
}
