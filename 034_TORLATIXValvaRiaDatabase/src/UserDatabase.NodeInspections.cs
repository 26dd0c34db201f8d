/*
 * Exposes the node-side business objects as instance members of UserDatabase: node buildings,
 * statistics, reports, inspections, observations and observation MM entries. Each member runs the
 * static finder or constructor of a business type against the shared m_entity inside a try. On
 * success it copies the resulting ObjectState into CurrentState and installs callbacks on the
 * wrapper; any exception becomes an ObjectState built from it, and DetectError then runs with the
 * member's label and arguments. Each call overwrites CurrentState, so a caller must read it before
 * the next call. The seekFirst overloads search first and let DetectDeleted decide whether a fresh
 * object replaces the result, and the Cast overloads forward to the matching New member.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database, IDisposable
    {
        #region NodeBuilding
        #region Get

        #region FindByNodeAndTypeAndKey(...)
        /// <summary>
        /// Returns a specific node building based on node and type and key
        /// </summary>
        /// <param name="node">The node guid</param>
        /// <param name="type">The type</param>
        /// <param name="key">The key</param>
        public NodeBuilding FindNodeBuildingByNodeAndTypeAndKey(Guid node, String type, String key)
        {
            // ans stays null when the finder or the NodeBuilding constructor throws. If only
            // InstallCallBacks throws, the built object is still returned while CurrentState holds
            // the exception.
            NodeBuilding ans = null;
            try
            {
                // The finder's result goes straight into the wrapper with no null check here, so
                // what happens when nothing matches node, type and key is decided inside
                // NodeBuilding.
                ans = new NodeBuilding(NodeBuilding.FindByNodeAndTypeAndKey(m_entity, node, type, key));
                // CurrentState takes the wrapper's own ObjectState rather than a fixed success
                // value, so whatever status the wrapper computed is what DetectError and later
                // callers see.
                CurrentState = ans.ObjectState;
                // Callbacks are installed only after CurrentState is set. If this throws, the
                // catch replaces that state with the exception.
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // Runs after the try/catch on both the success and the failure path, with the
            // arguments boxed into an object array.
            DetectError("FindNodeBuildingByNodeAndTypeAndKey()", new object[] { node, type, key });
            return ans;
        }

        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new node building
        /// </summary>
        /// <param name="key">The key of the new node building</param>
        /// <param name="type">The type of the new node building</param>
        /// <returns>The created node building</returns>
        public NodeBuilding NewNodeBuilding(String key = "New Node Building", String type = "UKN")
        {
            NodeBuilding ans = null;
            try
            {
                // With no arguments the building gets the key "New Node Building" and the type
                // "UKN". No node is attached and nothing is searched.
                ans = new NodeBuilding(key, type);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // The label is shared by every NewNodeBuilding overload; only the argument array tells
            // the calls apart.
            DetectError("NewNodeBuilding()", new object[] { key, type });
            return ans;
        }
        /// <summary>
        /// Creates a node building with the given node and key and type
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="type">The type</param>
        /// <param name="node">The node</param>
        /// <param name="seekFirst">If false then a new node building will be created else first a search is done and if not found then a new one is created</param>
        /// <returns>The newly created node building</returns>
        public NodeBuilding NewNodeBuilding(String key, String type, Guid node, bool seekFirst)
        {
            NodeBuilding ans = null;
            try
            {
                // With seekFirst false nothing is searched, so ans is still null when it reaches
                // DetectDeleted.
                if (seekFirst)
                    ans = new NodeBuilding(NodeBuilding.FindByNodeAndTypeAndKey(m_entity, node, type, key));
                // When DetectDeleted returns false, the searched object (or the null) is replaced
                // by a new building made from key and type only; the node guid takes part only in
                // the search. When it returns true, ans is kept as is, and a null kept here makes
                // the next line throw into the catch.
                if (!DetectDeleted("NewNodeBuilding()", ans))
                    ans = new NodeBuilding(key, type);
                // For a kept search result this is the found object's state; for a replacement it
                // is the new object's state.
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // seekFirst is reported too, so a failure can be told apart as coming from the search
            // branch or the plain-create branch.
            DetectError("NewNodeBuilding()", new object[] { key, type, node, seekFirst });
            return ans;
        }
        /// <summary>
        /// Wraps an existing NODBLDG row instead of searching or creating one; Cast(NODBLDG) routes
        /// here.
        /// </summary>
        public NodeBuilding NewNodeBuilding(NODBLDG obj)
        {
            NodeBuilding ans = null;
            try
            {
                // The row is handed to the wrapper constructor. Whether it is copied or referenced
                // depends on NodeBuilding.
                ans = new NodeBuilding(obj);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeBuilding()", new object[] { obj });
            return ans;
        }
        /// <summary>
        /// Picked by overload resolution on the argument's static type. It adds nothing beyond
        /// NewNodeBuilding(NODBLDG).
        /// </summary>
        public NodeBuilding Cast(NODBLDG obj) { return NewNodeBuilding(obj); }
        #endregion
        #endregion

        #region NodeStatistics
        #region Get
        /// <summary>
        /// Returns an array of all statistics
        /// </summary>
        public NODSTAT[] NODSTATS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NODSTAT[] ans = null;
            try
            {
                // criteria, orderBy, skip and take go through unchanged to
                // NodeStatistics.NODSTATS. Their defaults are two empty strings and two zeros, and
                // their meaning is decided there.
                ans = NodeStatistics.NODSTATS(m_entity, criteria, orderBy, skip, take);
                // The success state carries the row count: a query returning 12 rows stores
                // ObjectState(true, 12). A null array makes ans.Length throw, which the catch
                // turns into an error state.
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // The paging and filter arguments are reported so a failing query can be reproduced
            // from the error output.
            DetectError("NODSTATS()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }

        #region FindByPK(...)
        /// <summary>
        /// Returns a specific statistics based on its guid
        /// </summary>
        /// <param name="pk">The statistics PK guid</param>
        public NodeStatistics FindNodeStatisticsByPK(Guid pk)
        {
            NodeStatistics ans = null;
            try
            {
                // Looks up by primary key through the static finder and wraps the result,
                // following the same state and callback steps as the other Find members.
                ans = new NodeStatistics(NodeStatistics.FindByPK(m_entity, pk));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeStatisticsByPK()", new object[] { pk });
            return ans;
        }

        #endregion

        #region FindByType(...)
        /// <summary>
        /// Returns a specific statistics based on its type
        /// </summary>
        /// <param name="type">The type</param>
        public NodeStatistics FindNodeStatisticsByType(String type)
        {
            NodeStatistics ans = null;
            try
            {
                // Searches by type alone. FindNodeStatisticsByInspectionAndType narrows the same
                // kind of search to one inspection.
                ans = new NodeStatistics(NodeStatistics.FindByType(m_entity, type));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeStatisticsByType()", new object[] { type });
            return ans;
        }

        #endregion
        #region FindByTypeAndInspection(...)
        /// <summary>
        /// Works the same as FindByType but on a given inspection
        /// </summary>
        /// <param name="inspection">The inspection</param>
        /// <param name="type">The type</param>
        public NodeStatistics FindNodeStatisticsByInspectionAndType(System.Guid inspection, string type)
        {
            NodeStatistics ans = null;
            try
            {
                // The finder receives inspection before type, matching this method's own parameter
                // order. The private search-first NewNodeStatistics uses the same finder.
                ans = new NodeStatistics(NodeStatistics.FindByInspectionAndType(m_entity, inspection, type));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeStatisticsByInspectionAndType()", new object[] { inspection, type });
            return ans;
        }

        #endregion


        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new statistics
        /// </summary>
        /// <param name="type">The type of the new statistics</param>
        /// <returns>The created statistics</returns>
        public NodeStatistics NewNodeStatistics(String type = "UKN")
        {
            NodeStatistics ans = null;
            try
            {
                // ans is still null here on every call, so DetectDeleted is always asked about
                // null. Only a false answer builds the statistics object; a true answer leaves ans
                // null and the next line throws into the catch.
                if (!DetectDeleted("NewNodeStatistics()", ans))
                    ans = new NodeStatistics(type);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeStatistics()", new object[] { type });
            return ans;
        }
        /// <summary>
        /// Wraps an existing NODSTAT row; Cast(NODSTAT) routes here.
        /// </summary>
        public NodeStatistics NewNodeStatistics(NODSTAT obj)
        {
            NodeStatistics ans = null;
            try
            {
                ans = new NodeStatistics(obj);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeStatistics()", new object[] { obj });
            return ans;
        }
        /// <summary>
        /// Private, so only UserDatabase members can ask for the search-first path for statistics.
        /// The steps match the public NewNodeBuilding search-first overload.
        /// </summary>
        private NodeStatistics NewNodeStatistics(String type, Guid inspection, bool seekFirst)
        {
            NodeStatistics ans = null;
            try
            {
                // The inspection guid is used only by this search; a replacement built after
                // DetectDeleted gets the type alone.
                if (seekFirst)
                    ans = new NodeStatistics(NodeStatistics.FindByInspectionAndType(m_entity, inspection, type));
                if (!DetectDeleted("NewNodeStatistics()", ans))
                    ans = new NodeStatistics(type);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeStatistics()", new object[] { type, inspection, seekFirst });
            return ans;
        }
        /// <summary>
        /// Chosen by overload resolution for NODSTAT arguments and simply forwards.
        /// </summary>
        public NodeStatistics Cast(NODSTAT obj) { return NewNodeStatistics(obj); }

        #endregion
        #endregion

        #region NodeReport
        #region Get
        /// <summary>
        /// Returns an array of all reports
        /// </summary>
        public NODREP[] NODREPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NODREP[] ans = null;
            try
            {
                // Filtering, ordering and paging are all done by NodeReport.NODREPS; this member
                // only records state around it.
                ans = NodeReport.NODREPS(m_entity, criteria, orderBy, skip, take);
                // Stores the number of report rows, e.g. ObjectState(true, 0) for an empty result.
                // That is still a success state.
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODREPS()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }
        /// <summary>
        /// Returns a COLLECTION of navigator objects of this class
        /// </summary>
        public NavigatorObjects[] NODREPNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Reuses NODREPS, so CurrentState and DetectError reflect that query and this member
            // adds no state of its own. The null-conditional operator turns a failed query (null
            // array) into a null result. Each row becomes one NavigatorObjects whose Value is its
            // REP_PK, so three rows give three entries in the same order.
            NavigatorObjects[] ans = NODREPS(criteria, orderBy, skip, take)
                                    ?.Select(r => new NavigatorObjects { Value = r.REP_PK }).ToArray();
            return ans;
        }

        #region FindByPK(...)
        /// <summary>
        /// Returns a specific report based on its guid
        /// </summary>
        /// <param name="pk">The report PK guid</param>
        public NodeReport FindNodeReportByPK(Guid pk)
        {
            NodeReport ans = null;
            try
            {
                // Looks up by primary key and wraps the result; a lookup exception leaves ans
                // null.
                ans = new NodeReport(NodeReport.FindByPK(m_entity, pk));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeReportByPK()", new object[] { pk });
            return ans;
        }

        #endregion

        #region FindByMethodAndTypeAndDate(...)
        /// <summary>
        /// Returns a specific report based on its method and type and date
        /// </summary>
        /// <param name="method">The method</param>
        /// <param name="type">The type</param>
        /// <param name="date">The date</param>
        public NodeReport FindNodeReportByMethodAndTypeAndDate(String method, String type, DateTime? date)
        {
            NodeReport ans = null;
            try
            {
                // A null date is passed to the finder as is. How a null date is matched is decided
                // inside NodeReport.
                ans = new NodeReport(NodeReport.FindByMethodAndTypeAndDate(m_entity, method, type, date));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeReportByMethodAndTypeAndDate()", new object[] { method, type, date });
            return ans;
        }

        #endregion

        #region FindByNodeAndMethodAndTypeAndDate(...)
        /// <summary>
        /// Works the same as FindByMethodAndTypeAndDate but on a given node
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="method">The method</param>
        /// <param name="type">The type</param>
        /// <param name="date">The date</param>
        public NodeReport FindNodeReportByNodeAndMethodAndTypeAndDate(Guid node, String method, String type, DateTime? date)
        {
            NodeReport ans = null;
            try
            {
                // Same search as FindNodeReportByMethodAndTypeAndDate, with the node guid added as
                // the first criterion after m_entity.
                ans = new NodeReport(NodeReport.FindByNodeAndMethodAndTypeAndDate(m_entity, node, method, type, date));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeReportByNodeAndMethodAndTypeAndDate()", new object[] { node, method, type, date });
            return ans;
        }

        #endregion


        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new report
        /// </summary>
        /// <param name="method">The method of the new report</param>
        /// <param name="type">The type of the new report</param>
        /// <param name="date">The date of the new report</param>
        /// <returns>The created report</returns>
        public NodeReport NewNodeReport(String method = "New Node Report",
                                        String type = "UKN",
                                        DateTime? date = null)
        {
            NodeReport ans = null;
            try
            {
                // Only this overload fills in a missing date, using the local DateTime.Now.
                // Because date is reassigned inside the try, DetectError is given the filled-in
                // time rather than null.
                if (!date.HasValue) date = DateTime.Now;
                // With every default, the report gets the method "New Node Report", the type "UKN"
                // and the current time.
                ans = new NodeReport(method, type, date);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeReport()", new object[] { method, type, date });
            return ans;
        }
        /// <summary>
        /// Private search-first variant. Unlike the public overload it does not default a null
        /// date, so both the search and a new report use the date exactly as given.
        /// </summary>
        private NodeReport NewNodeReport(String method, String type, DateTime? date, Guid node, bool seekFirst)
        {
            NodeReport ans = null;
            try
            {
                if (seekFirst)
                    ans = new NodeReport(NodeReport.FindByNodeAndMethodAndTypeAndDate(m_entity, node, method, type, date));
                // When DetectDeleted returns false, a new report replaces the search result, built
                // from method, type and date without the node. When it returns true the searched
                // report is kept.
                if (!DetectDeleted("NewNodeReport()", ans))
                    ans = new NodeReport(method, type, date);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeReport()", new object[] { method, type, date, node, seekFirst });
            return ans;
        }
        /// <summary>
        /// Wraps an existing NODREP row; Cast(NODREP) routes here.
        /// </summary>
        public NodeReport NewNodeReport(NODREP obj)
        {
            NodeReport ans = null;
            try
            {
                ans = new NodeReport(obj);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeReport()", new object[] { obj });
            return ans;
        }
        public NodeReport Cast(NODREP obj) { return NewNodeReport(obj); }

        #endregion
        #endregion

        #region NodeInspection
        #region Get
        /// <summary>
        /// returns an array of all the inspections
        /// </summary>
        public NODINSP[] NODINSPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NODINSP[] ans = null;
            try
            {
                // All row selection happens in NodeInspection.NODINSPS with the arguments as
                // given.
                ans = NodeInspection.NODINSPS(m_entity, criteria, orderBy, skip, take);
                // The count of returned inspection rows becomes part of the success state.
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODINSPS()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }
        /// <summary>
        /// Returns a COLLECTION of navigator objects of this class
        /// </summary>
        public NavigatorObjects[] NODINSPNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NavigatorObjects[] ans = null;
            try
            {
                // The navigator entries are built entirely by NodeInspection.NavigatorShortList.
                // NODREPNavigatorShortList instead projects full report rows itself, and this
                // member sets its own count-bearing state.
                ans = NodeInspection.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODINSPNavigatorShortList()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }
        /// <summary>
        /// Returns a COLLECTION of treeview objects of this class
        /// </summary>
        public TreeViewObjects[] NODINSPTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TreeViewObjects[] ans = null;
            try
            {
                // Tree view entries come from NodeInspection.TreeViewShortList, and the state
                // records how many were returned.
                ans = NodeInspection.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODINSPTreeViewShortList()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }

        #region FindByPK(...)
        /// <summary>
        /// Returns a specific inspection based on its guid
        /// </summary>
        /// <param name="pk">The inspection PK guid</param>
        public NodeInspection FindNodeInspectionByPK(Guid pk)
        {
            NodeInspection ans = null;
            try
            {
                // Looks up by primary key and wraps the result in a NodeInspection.
                ans = new NodeInspection(NodeInspection.FindByPK(m_entity, pk));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeInspectionByPK()", new object[] { pk });
            return ans;
        }

        #endregion

        #region FindByKeyAndTypeAndDate(...)
        /// <summary>
        /// Returns a specific inspection based on its key and type and date
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="type">The type</param>
        /// <param name="date">The date</param>
        public NodeInspection FindNodeInspectionByKeyAndTypeAndDate(String key, String type, DateTime? date)
        {
            NodeInspection ans = null;
            try
            {
                // The date is passed through nullable; a null value reaches the finder unchanged.
                ans = new NodeInspection(NodeInspection.FindByKeyAndTypeAndDate(m_entity, key, type, date));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeInspectionByKeyAndTypeAndDate()", new object[] { key, type, date });
            return ans;
        }

        #endregion

        #region FindByNodeAndKeyAndTypeAndDate(...)
        /// <summary>
        /// Works the same as FindByKeyAndTypeAndDate but on a given node
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="key">The key</param>
        /// <param name="type">The type</param>
        /// <param name="date">The date</param>
        public NodeInspection FindNodeInspectionByNodeAndKeyAndTypeAndDate(Guid node, String key, String type, DateTime? date)
        {
            NodeInspection ans = null;
            try
            {
                // Same criteria as FindNodeInspectionByKeyAndTypeAndDate, with the node guid added
                // in front.
                ans = new NodeInspection(NodeInspection.FindByNodeAndKeyAndTypeAndDate(m_entity, node, key, type, date));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeInspectionByNodeAndKeyAndTypeAndDate()", new object[] { node, key, type, date });
            return ans;
        }

        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new inspection
        /// </summary>
        /// <param name="key">The key of the new inspection</param>
        /// <param name="type">The inspection type of the new inspection</param>
        /// <param name="date">The date of the new inspection</param>
        /// <returns>The created inspection</returns>
        public NodeInspection NewNodeInspection(String key = "New Inspection", String type = "UKN", DateTime? date = null)
        {
            NodeInspection ans = null;
            try
            {
                // date is passed as given, null included. NewNodeReport is the overload that
                // substitutes DateTime.Now for a missing date.
                ans = new NodeInspection(key, type, date);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeInspection()", new object[] { key, type, date });
            return ans;
        }
        public NodeInspection NewNodeInspection(NODINSP obj)
        {
            NodeInspection ans = null;
            try
            {
                // Wraps an existing NODINSP row. Both Cast(NODINSP) and Cast(IObjectInspection)
                // reach this for node inspections.
                ans = new NodeInspection(obj);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeInspection()", new object[] { obj });
            return ans;
        }
        /// <summary>
        /// Public here, unlike the private search-first overloads for statistics and reports.
        /// </summary>
        public NodeInspection NewNodeInspection(String key, String type, DateTime? date, Guid node, bool seekFirst)
        {
            NodeInspection ans = null;
            try
            {
                // The search uses node, key, type and date. The node guid plays no part when a new
                // inspection is built.
                if (seekFirst)
                    ans = new NodeInspection(NodeInspection.FindByNodeAndKeyAndTypeAndDate(m_entity, node, key, type, date));
                // A false answer from DetectDeleted replaces the searched inspection (or the null
                // when seekFirst is false) with a new one made from key, type and date.
                if (!DetectDeleted("NewNodeInspection()", ans))
                    ans = new NodeInspection(key, type, date);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeInspection()", new object[] { key, type, date, node, seekFirst });
            return ans;
        }

        #endregion

        #region Methods
        #region Casts
        /// <summary>
        /// Chooses the wrapper by the runtime type of the inspection. SECINSP is tested before
        /// NODINSP, and each match forwards to the matching New member.
        /// </summary>
        public BaseObjects Cast(IObjectInspection inspection)
        {
            // Casting inspections
            if (inspection is SECINSP inspSewer) return NewSecInspection(inspSewer);
            // Reached only when the inspection is not a SECINSP.
            if (inspection is NODINSP inspNode) return NewNodeInspection(inspNode);

            // Any other implementation of IObjectInspection ends here. A null inspection matches
            // neither test, so the GetType call throws NullReferenceException instead.
            throw new InvalidOperationException(string.Format("Cannot create base object from {0}", inspection.GetType()));
        }
        /// <summary>
        /// A caller holding a NODINSP-typed variable binds to this overload; one holding only
        /// IObjectInspection goes through the type tests above.
        /// </summary>
        public NodeInspection Cast(NODINSP obj) { return NewNodeInspection(obj); }
        #endregion
        #endregion
        #endregion

        #region NodeObservation
        #region Get
        /// <summary>
        /// Returns an array of all observations
        /// </summary>
        public NODOBS[] NODOBSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NODOBS[] ans = null;
            try
            {
                // Criteria and paging go through unchanged to NodeObservation.NODOBSS.
                ans = NodeObservation.NODOBSS(m_entity, criteria, orderBy, skip, take);
                // Stores the number of observation rows in the success state.
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODOBSS()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }

        #region FindByPK(...)
        /// <summary>
        /// Returns a specific observation based on its guid
        /// </summary>
        /// <param name="pk">The observation PK guid</param>
        public NodeObservation FindNodeObservationByPK(Guid pk)
        {
            NodeObservation ans = null;
            try
            {
                // Looks up one observation by primary key and wraps it.
                ans = new NodeObservation(NodeObservation.FindByPK(m_entity, pk));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeObservationByPK()", new object[] { pk });
            return ans;
        }

        #endregion

        #region FindByDepthAndOpCode(...)
        /// <summary>
        /// Returns a specific observation based on depth and opCode
        /// </summary>
        /// <param name="depth">The depth</param>
        /// <param name="opCode">The operationCode</param>
        public NodeObservation FindNodeObservationByDepthAndOrOpCode(decimal? depth, String opCode)
        {
            NodeObservation ans = null;
            try
            {
                // Either depth or opCode may be null. How the finder combines a missing value with
                // the other is decided inside NodeObservation.
                ans = new NodeObservation(NodeObservation.FindByDepthAndOrOpCode(m_entity, depth, opCode));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // DetectError receives the label "FindSecObservationByDepthAndOpCode()", so error
            // output for this method carries that label rather than its own name.
            DetectError("FindSecObservationByDepthAndOpCode()", new object[] { depth, opCode });
            return ans;
        }

        #endregion

        #region FindByInspectionAndDepthAndOrOpCode(...)
        /// <summary>
        /// Works the same as FindByDepthAndOrOpCode but on a given inspection
        /// </summary>
        /// <param name="inspection">The inspection</param>
        /// <param name="depth">The depth</param>
        /// <param name="opCode">The operationCode</param>
        public NodeObservation FindNodeObservationByInspectionAndDepthAndOrOpCode(Guid inspection, decimal? depth, String opCode)
        {
            NodeObservation ans = null;
            try
            {
                // Narrows the depth and opCode search to one inspection guid. The search-first
                // NewNodeObservation uses the same finder.
                ans = new NodeObservation(NodeObservation.FindByInspectionAndDepthAndOrOpCode(m_entity,
                                                                                               inspection,
                                                                                               depth,
                                                                                               opCode));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            // This label also differs from the method name, so output for this method is tagged
            // with it.
            DetectError("FindSecObservationByInspectionAndDepthAndOpCode()", new object[] { inspection, depth, opCode });
            return ans;
        }

        #endregion


        #region FindByInspection2ndKey(...)
        /// <summary>
        /// Returns a specific observation based on its inspection and 2nd key
        /// </summary>
        /// <param name="inspection">The inspection guid</param>
        /// <param name="depth">The depth</param>
        /// <param name="opCode">Operation code</param>
        /// <param name="text">The text</param>
        /// <param name="memo">The memo</param>
        public NodeObservation FindNodeObservationBy2ndKey(Guid inspection, decimal? depth, String opCode, string text, string memo)
        {
            NodeObservation ans = null;
            try
            {
                // All five parts of the 2nd key go to the finder: inspection, depth, opCode, text
                // and memo. This method's label matches its name.
                ans = new NodeObservation(NodeObservation.FindByInspectionAnd2ndKey(m_entity, inspection, depth, opCode, text, memo));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeObservationBy2ndKey()", new object[] { inspection, depth, opCode, text, memo });
            return ans;
        }

        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new observation
        /// </summary>
        /// <param name="depth">The depth of the new code</param>
        /// <param name="opCode">The operation code of the new observation</param>
        /// <returns>The created observation</returns>
        public NodeObservation NewNodeObservation(decimal? depth = null, String opCode = null)
        {
            NodeObservation ans = null;
            try
            {
                // Both depth and opCode default to null, so a call with no arguments builds an
                // observation with neither set.
                ans = new NodeObservation(depth, opCode);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeObservation()", new object[] { depth, opCode });
            return ans;
        }
        public NodeObservation NewNodeObservation(NODOBS obj)
        {
            NodeObservation ans = null;
            try
            {
                // Wraps an existing NODOBS row; Cast(NODOBS) routes here.
                ans = new NodeObservation(obj);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeObservation()", new object[] { obj });
            return ans;
        }
        public NodeObservation NewNodeObservation(decimal? depth, String opCode, Guid inspection, bool seekFirst)
        {
            NodeObservation ans = null;
            try
            {
                // The inspection guid is used only by this search. A replacement built below gets
                // depth and opCode alone.
                if (seekFirst)
                    ans = new NodeObservation(NodeObservation.FindByInspectionAndDepthAndOrOpCode(m_entity,
                                                                                                   inspection,
                                                                                                   depth,
                                                                                                   opCode));
                // A false answer from DetectDeleted replaces the search result, or the null when
                // seekFirst is false, with a new observation.
                if (!DetectDeleted("NewNodeObservation()", ans))
                    ans = new NodeObservation(depth, opCode);
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NewNodeObservation()", new object[] { depth, opCode, inspection, seekFirst });
            return ans;
        }
        /// <summary>
        /// Chosen for NODOBS arguments and forwards to the row-wrapping overload.
        /// </summary>
        public NodeObservation Cast(NODOBS obj) { return NewNodeObservation(obj); }

        #endregion

        #endregion

        #region NodeObsMM

        #region Get
        /// <summary>
        /// Returns an array of all observation mms
        /// </summary>
        public NODOBSMM[] NODOBSMMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NODOBSMM[] ans = null;
            try
            {
                // All selection and paging happen in NodeObsMM.NODOBSMMS.
                ans = NodeObsMM.NODOBSMMS(m_entity, criteria, orderBy, skip, take);
                // The success state records the number of MM rows returned, e.g. ObjectState(true,
                // 4) for four.
                CurrentState = new ObjectState(true, ans.Length);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("NODOBSMMS()", new object[] { criteria, orderBy, skip, take });
            return ans;
        }

        #region FindByPK(...)
        /// <summary>
        /// Returns a specific observation mm based on its guid
        /// </summary>
        /// <param name="pk">The observation mm PK guid</param>
        public NodeObsMM FindNodeObsMMByPK(Guid pk)
        {
            NodeObsMM ans = null;
            try
            {
                // Looks up one MM entry by primary key and wraps it in a NodeObsMM.
                ans = new NodeObsMM(NodeObsMM.FindByPK(m_entity, pk));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeObsMMByPK()", new object[] { pk });
            return ans;
        }

        #endregion

        #region FindByFileName(...)
        /// <summary>
        /// Returns a specific observation mm based on its fileName
        /// </summary>
        /// <param name="fileName">The observation mm file name</param>
        public NodeObsMM FindNodeObsMMByFileName(String fileName)
        {
            NodeObsMM ans = null;
            try
            {
                // Searches by file name alone. FindNodeObsMMByObservationAndFileName narrows the
                // same search to one observation.
                ans = new NodeObsMM(NodeObsMM.FindByFileName(m_entity, fileName));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeObsMMByFileName()", new object[] { fileName });
            return ans;
        }

        #endregion

        #region FindByObservationAndFileName(...)
        /// <summary>
        /// Returns a specific observation mm based on its observation and fileName
        /// </summary>
        /// <param name="observation">The observation GUID</param>
        /// <param name="fileName">The observation mm file name</param>
        public NodeObsMM FindNodeObsMMByObservationAndFileName(Guid observation, String fileName)
        {
            NodeObsMM ans = null;
            try
            {
                // The observation guid and the file name both go to the finder. A failure leaves
                // ans null, and CurrentState holds the exception.
                ans = new NodeObsMM(NodeObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
                CurrentState = ans.ObjectState;
                InstallCallBacks(ans);
            }
            catch (Exception ex) { CurrentState = new ObjectState(ex); }
            DetectError("FindNodeObsMMByObservationAndFileName()", new object[] { observation, fileName });
            return ans;
        }

        #endregion

        #endregion

        #endregion

    }
}
