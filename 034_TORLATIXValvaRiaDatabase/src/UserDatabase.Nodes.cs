using BActs = TORLATIX.ValvaRia.Business;
using DacMan = TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary xml:lang="en">
    /// Represents an user database connection.
    /// </summary>
    /// <summary xml:lang="de">
    /// Repräsentiert eine Nutzerdatenbankverbindung
    /// </summary>
    public partial class UserDatabase : Database
    {
        #region JobInvPosMethods

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.JobInvPos"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.JobInvPos"/>-Object.
        /// </summary>
        public BActs.JobInvPos Cast(DacMan.JOBINVPOS obj)
        {
            // Cast overloads pick the wrapper by the entity type. This one hands the record to
            // NewJobInvPos.
            return NewJobInvPos(obj);
        }
        #endregion JobInvPosMethods

        #region NodeMethods

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die Nodes-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the Nodes-Collection.
        /// </summary>

        public DacMan.NODE[] NODES(string criteria = "", string orderBy = "",
                                   int skip = 0, int take = 0)
        {
            // res starts as null, so a failed query returns null rather than an empty array.
            // Callers must check for null before using the result.
            DacMan.NODE[] res = null;

            try
            {
                res = BActs.Node.NODES(m_entity, criteria, orderBy, skip, take);
                // Success carries the row count, so an empty result is still a success with count
                // 0. If the query returned null, reading Length throws, and the catch records that
                // as the error.
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            // This runs on both paths after the try, with the method name and the query arguments.
            DetectError("NODES()", criteria, orderBy, skip, take);

            return res;
        }

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt eine Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns a shortlist.
        /// </summary>

        public BActs.NavigatorObjects[] NODENavigatorShortList(string criteria = "",
                                                string orderBy = "",
                                                int skip = 0, int take = 0)
        {
            BActs.NavigatorObjects[] res = null;

            try
            {
                // The query arguments are passed on unchanged, so criteria, order and paging are
                // handled by Node.NavigatorShortList.
                res = BActs.Node.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODENavigatorShortList()", criteria, orderBy, skip,
                      take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt eine Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns a shortlist for the navigator control.
        /// </summary>
        public BActs.NavigatorObjects[] NODENavigatorShortListByParticipant(string criteria = "",
                                                                            string orderBy = "",
                                                                            int skip = 0,
                                                                            int take = 0)
        {
            BActs.NavigatorObjects[] res = null;

            try
            {
                // Success records the number of returned items; a failure leaves res null and
                // records the exception.
                res = BActs.Node.NavigatorShortListByParticipant(m_entity, criteria, orderBy,
                                                                 skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODENavigatorShortListByParticipant()", criteria, orderBy,
                      skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt eine Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns a shortlist for the navigator control.
        /// </summary>
        public BActs.NavigatorObjects[] NODENavigatorShortListByInspection(string criteria = "",
                                                                           string orderBy = "",
                                                                           int skip = 0,
                                                                           int take = 0)
        {
            BActs.NavigatorObjects[] res = null;

            try
            {
                // Success records the number of returned items; a failure leaves res null and
                // records the exception.
                res = BActs.Node.NavigatorShortListByInspection(m_entity, criteria,
                                                                orderBy, skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODENavigatorShortListByInspection()", criteria, orderBy,
                      skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt eine Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns a shortlist for the tree view.
        /// </summary>
        public BActs.TreeViewObjects[] NODETreeViewShortList(string criteria = "",
                                                             string orderBy = "",
                                                             int skip = 0, int take = 0)
        {
            BActs.TreeViewObjects[] res = null;

            try
            {
                // Success records the number of returned items; a failure leaves res null and
                // records the exception.
                res = BActs.Node.TreeViewShortList(m_entity, criteria, orderBy,
                                                   skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODETreeViewShortList()", criteria, orderBy, skip,
                      take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node from database by primary key.
        /// </summary>
        public BActs.Node FindNodeByPK(Guid pk)
        {
            BActs.Node res = null;

            try
            {
                // The record from FindByPK is wrapped directly. What a key with no match yields
                // depends on FindByPK and the Node constructor. Any exception leaves res null with
                // the error state.
                res = new BActs.Node(BActs.Node.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeByPK()", pk);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Schlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node from database by key.
        /// </summary>
        public BActs.Node FindNodeByKey(string key)
        {
            BActs.Node res = null;

            try
            {
                // The lookup uses the key alone, with no project. Any exception leaves res null
                // with the error state.
                res = new BActs.Node(BActs.Node.FindByKey(m_entity, key));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeByKey()", key);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Projekts aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node from database by project and key.
        /// </summary>
        public BActs.Node FindNodeByProjectAndKey(Guid project, string key)
        {
            BActs.Node res = null;

            try
            {
                // The key is matched as given. A node created with a leg carries the composed
                // "leg__key", and only that composed form finds it here.
                res = new BActs.Node(BActs.Node.FindByProjectAndKey(m_entity, project,
                                                                    key));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeByProjectAndKey()", project, key);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Projekts aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node from database by project, leg and key.
        /// </summary>
        public BActs.Node FindNodeByProjectAndLegAndKey(Guid project, string leg, string key)
        {
            BActs.Node res = null;

            try
            {
                // Here the leg is passed as its own argument. NewNode with a leg instead searches
                // for the composed "leg__key" through FindByProjectAndKey.
                res = new BActs.Node(BActs.Node.FindByProjectAndLegAndKey(m_entity,
                                                                          project, leg, key));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeByProjectAndLegAndKey()", project, leg, key);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node.
        /// </summary>
        public BActs.Node NewNode(string key = "New Node", string type = "UKN",
                                 bool seekFirst = false)
        {
            BActs.Node res = null;

            try
            {
                if (seekFirst)
                {
                    // The lookup uses the key alone, with no project. If it throws, the catch
                    // records the error, no node is created, and the method returns null.
                    res = new BActs.Node(BActs.Node.FindByKey(m_entity, key));
                }
                // A found node survives only when DetectDeleted returns true. Otherwise a new node
                // with the given key and type replaces res. When seekFirst is false, no lookup
                // runs and DetectDeleted receives null.
                if (!DetectDeleted("NewNode()", res))
                {
                    // Without a lookup this always creates a node, so two calls with the same key
                    // give two separate objects.
                    res = new BActs.Node(key, type);
                }
                // The state comes from the object's own ObjectState, so the wrapper, not this
                // method, decides whether the call counts as success.
                CurrentState = res.ObjectState;
                // Callbacks are installed after the state is set. If installing throws, the catch
                // replaces the state with the error, but res is already assigned and is still
                // returned, so a caller can get an object together with an error state.
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            // This runs after the try on both the success and the error path, and gets the method
            // name and every argument for the central report.
            DetectError("NewNode()", key, type, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node from Database table.
        /// </summary>
        public BActs.Node NewNode(DacMan.NODE obj)
        {
            BActs.Node res = null;

            try
            {
                // This wraps an existing record without any lookup. An exception from the
                // constructor leaves res null with the error state.
                res = new BActs.Node(obj);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNode()", obj);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node.
        /// </summary>
        public BActs.Node NewNode(string leg, string key, string type, Guid project,
                                 bool seekFirst)
        {
            BActs.Node res = null;
            // A non-empty leg forces seekFirst to true, so a caller's false is overridden and a
            // lookup always runs before a node with a leg is created. DetectError later receives
            // this overridden value, not the one the caller passed.
            if (!string.IsNullOrEmpty(leg))
            {
                seekFirst = true;
            }

            try
            {
                if (!string.IsNullOrEmpty(leg))
                {
                    // The stored key joins the leg and the key with a double underscore. For
                    // example, leg "A1" and key "S12" give "A1__S12". Both the lookup and the new
                    // node use this composed key, so a node made here can only be found again by
                    // composing the same leg and key.
                    string fullKey = leg + "__" + key;
                    if (seekFirst)
                    {
                        // The lookup is limited to the given project. The node built below gets
                        // only the key and type, so project takes part in the search alone.
                        res = new BActs.Node(BActs.Node.FindByProjectAndKey(m_entity,
                                                                          project, fullKey));
                    }
                    // A found node is kept only when DetectDeleted returns true for it. Whenever
                    // it returns false, a new node with the composed key replaces res, whether or
                    // not the lookup found anything.
                    if (!DetectDeleted("NewNode()", res))
                    {
                        res = new BActs.Node(fullKey, type);
                    }
                }
                else
                {
                    // Without a leg, seekFirst keeps the caller's value and the plain key is
                    // looked up within the project.
                    if (seekFirst)
                    {
                        res = new BActs.Node(BActs.Node.FindByProjectAndKey(m_entity,
                                                                          project, key));
                    }
                    if (!DetectDeleted("NewNode()", res))
                    {
                        res = new BActs.Node(key, type);
                    }
                }
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNode()", leg, key, type, project, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.Node"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.Node"/>-Object.
        /// </summary>
        public BActs.Node Cast(DacMan.NODE obj)
        {
            // This goes through NewNode, so a converted node gets the same state, callbacks and
            // error report as any other node made here.
            return NewNode(obj);
        }
        #endregion NodeMethods

        #region NodeHistoryMethods

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die NodeHistorys-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the NodeHistorys-Collection.
        /// </summary>

        public DacMan.NODHIST[] NODHISTS(string criteria = "", string orderBy = "",
                                         int skip = 0, int take = 0)
        {
            DacMan.NODHIST[] res = null;

            try
            {
                // A failed query returns null rather than an empty array, and the state holds the
                // exception.
                res = BActs.NodeHistory.NODHISTS(m_entity, criteria, orderBy, skip,
                                                 take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODHISTS()", criteria, orderBy, skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node history from database by primary key.
        /// </summary>
        public BActs.NodeHistory FindNodeHistoryByPK(Guid pk)
        {
            BActs.NodeHistory res = null;

            try
            {
                // An exception from the lookup or the wrapper leaves res null, with the error in
                // CurrentState.
                res = new BActs.NodeHistory(BActs.NodeHistory.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeHistoryByPK()",pk);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node history from database.
        /// </summary>
        public BActs.NodeHistory FindNodeHistoryByTypeAndDate(string type,
                                                              DateTime? enteringDate)
        {
            BActs.NodeHistory res = null;

            try
            {
                // No node is given, so the match is not limited to one node. enteringDate may be
                // null and is passed on unchanged.
                res = new BActs.NodeHistory(BActs.NodeHistory.FindByTypeAndDate(m_entity,
                                                                                type,
                                                                                enteringDate));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeHistoryByTypeAndDate()", type, enteringDate);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node history from database.
        /// </summary>
        public BActs.NodeHistory FindNodeHistoryByNodeAndTypeAndDate (Guid node, string type, DateTime? enteringDate)
        {
            BActs.NodeHistory res = null;

            try
            {
                // This uses the same lookup as the private NewNodeHistory overload with seekFirst.
                res = new BActs.NodeHistory(BActs.NodeHistory.FindByNodeAndTypeAndDate(m_entity, 
                                                                                       node, 
                                                                                       type, 
                                                                                       enteringDate));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeHistoryByNodeAndTypeAndDate()", node, type, enteringDate);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node history.
        /// </summary>

        public BActs.NodeHistory NewNodeHistory(string shortText = "New History",
                                                string type = "UKN",
                                                string status = "UKN",
                                                DateTime? enteringDate = null)
        {
            BActs.NodeHistory res = null;

            try
            {
                // No lookup runs, so every call builds a new history, even when one with the same
                // type and date exists. A null enteringDate is passed on unchanged.
                res = new BActs.NodeHistory(shortText, type, status, enteringDate);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeHistory()", shortText, type, status, enteringDate);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node history from Database table.
        /// </summary>
        public BActs.NodeHistory NewNodeHistory(DacMan.NODHIST obj)
        {
            BActs.NodeHistory res = null;

            try
            {
                // This wraps an existing record without any lookup. An exception leaves res null
                // with the error state.
                res = new BActs.NodeHistory(obj);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeHistory()", obj);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node history.
        /// </summary>
        private BActs.NodeHistory NewNodeHistory(string shortText, string type, string status,
                                          DateTime? enteringDate,
                                         Guid node, bool seekFirst)
        {
            BActs.NodeHistory res = null;

            try
            {
                if (seekFirst)
                {
                    // The node only narrows the search for an existing history. The history built
                    // below gets only the short text, type, status and date, and this method does
                    // not link it to the node.
                    res = new BActs.NodeHistory(BActs.NodeHistory.FindByNodeAndTypeAndDate(m_entity,
                                                                                  node, type, enteringDate));
                }
                // The same rule applies as for nodes. A found history is kept only when
                // DetectDeleted returns true; otherwise a new one replaces it, and with seekFirst
                // false DetectDeleted receives null.
                if (!DetectDeleted("NewNodeHistory()", res))
                {
                    res = new BActs.NodeHistory(shortText, type, status, enteringDate);
                }
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeHistory()", shortText, type, status, enteringDate, node, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.NodeHistory"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.NodeHistory"/>-Object.
        /// </summary>
        public BActs.NodeHistory Cast(DacMan.NODHIST obj)
        {
            // This goes through NewNodeHistory, so state, callbacks and the error report match the
            // other creation paths.
            return NewNodeHistory(obj);
        }
        #endregion NodeHistoryMethods

        #region NodePXMethods

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die NodePXs-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the NodePXs-Collection.
        /// </summary>

        public DacMan.NODPX[] NODPXS(string criteria = "", string orderBy = "",
                                          int skip = 0, int take = 0)
        {
            DacMan.NODPX[] res = null;

            try
            {
                // A failed query returns null rather than an empty array, and the state holds the
                // exception.
                res = BActs.NodePX.NODPXS(m_entity, criteria, orderBy, skip,
                                                  take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODPXS()", criteria, orderBy, skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node px from database by primary key.
        /// </summary>
        public BActs.NodePX FindNodePXByPK(Guid pk)
        {
            BActs.NodePX res = null;

            try
            {
                // An exception from the lookup or the wrapper leaves res null, with the error in
                // CurrentState.
                res = new BActs.NodePX(BActs.NodePX.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodePXByPK()", pk);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node px from database by object and participant.
        /// </summary>
        public BActs.NodePX FindNodePXByObjectAndParticipant(Guid tableDir, 
                                                             Guid record,
                                                             Guid participant,
                                                             string asType)
        {
            BActs.NodePX res = null;

            try
            {
                // All four values are passed to the lookup, so a link found here matches the same
                // table, record, participant and type.
                res = new BActs.NodePX(BActs.NodePX.FindByObjectAndParticipant(m_entity,
                                                                               tableDir, 
                                                                               record, 
                                                                               participant, 
                                                                               asType));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodePXByObjectAndParticipant()", tableDir, record, participant, asType);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node px.
        /// </summary>

        public BActs.NodePX NewNodePX(Guid tableDir, Guid record, Guid participant,
                                      string asType, bool seekFirst = false)
        {
            BActs.NodePX res = null;

            try
            {
                if(seekFirst)
                {
                    // With seekFirst, the link is searched for by table, record, participant and
                    // type. A new link is built from the same four values whenever DetectDeleted
                    // returns false.
                    res = new BActs.NodePX(BActs.NodePX.FindByObjectAndParticipant(m_entity,
                                                                                   tableDir,
                                                                                   record,
                                                                                   participant,
                                                                                   asType));
                }
                // A found link is kept only when DetectDeleted returns true for it. If the lookup
                // throws, no link is created and null is returned with the error state.
                if (!DetectDeleted("NewNodePX()", res))
                {
                    // The new link is built from the four values only; seekFirst plays no part
                    // once DetectDeleted returns false.
                    res = new BActs.NodePX(tableDir, record, 
                                           participant, asType);
                }

                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodePX()", tableDir, record, participant, asType, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node px from Database table.
        /// </summary>
        public BActs.NodePX NewNodePX(DacMan.NODPX obj)
        {
            BActs.NodePX res = null;

            try
            {
                // This wraps an existing record without any lookup. An exception leaves res null
                // with the error state.
                res = new BActs.NodePX(obj);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodePX()", obj);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.NodePX"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.NodePX"/>-Object.
        /// </summary>
        public BActs.NodePX Cast(DacMan.NODPX obj)
        {
            // This goes through NewNodePX, so state, callbacks and the error report match the
            // other creation paths.
            return NewNodePX(obj);
        }
        #endregion NodePXMethods

        #region NodePartMethods
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die NodeParts-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the NodeParts-Collection.
        /// </summary>

        public DacMan.NODPART[] NODPARTS(string criteria = "", string orderBy = "",
                                              int skip = 0, int take = 0)
        {
            DacMan.NODPART[] res = null;

            try
            {
                // A failed query returns null rather than an empty array, and the state holds the
                // exception.
                res = BActs.NodePart.NODPARTS(m_entity, criteria, orderBy, skip,
                                           take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODPARTS()", criteria, orderBy, skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the shortlist.
        /// </summary>

        public BActs.NavigatorObjects[] NODPARTNavigatorShortList(string criteria = "",
                                               string orderBy = "",
                                               int skip = 0, int take = 0)
        {
            // This shortlist records no state of its own, so CurrentState is whatever NODPARTS
            // left. Only Value is filled, with each part's primary key; the other NavigatorObjects
            // members keep their defaults.
            var res = NODPARTS(criteria, orderBy, skip, take)
                 ?.Select(r => new BActs.NavigatorObjects()
                 { Value = r.NOP_PK }).ToArray();

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node part from database by primary key.
        /// </summary>
        public BActs.NodePart FindNodePartByPK(Guid pk)
        {
            BActs.NodePart res = null;

            try
            {
                // An exception from the lookup or the wrapper leaves res null, with the error in
                // CurrentState.
                res = new BActs.NodePart(BActs.NodePart.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodePartByPK()", pk);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand von Nachweis, Typ und Schlüssel aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node part from database by node, type and key.
        /// </summary>
        public BActs.NodePart FindNodePartByNodeAndTypeAndKey(Guid node, string type, string key)
        {
            BActs.NodePart res = null;

            try
            {
                // This is the same lookup the seeking NewNodePart overload uses before it decides
                // whether to build a new part.
                res = new BActs.NodePart(BActs.NodePart.FindByNodeAndTypeAndKey(m_entity,
                                                                                node,
                                                                                type,key));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodePartByNodeAndTypeAndKey()", node, type, key);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node part.
        /// </summary>
        public BActs.NodePart NewNodePart(string key = "New Node Part", string type = "UKN")
        {
            BActs.NodePart res = null;

            try
            {
                // No lookup runs, so every call builds a new part. Use the overload with node and
                // seekFirst to reuse an existing one.
                res = new BActs.NodePart(key, type);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodePart()", key, type);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node part.
        /// </summary>
        public BActs.NodePart NewNodePart(string key, string type,
                                          Guid node, bool seekFirst)
        {
            BActs.NodePart res = null;

            try
            {
                if (seekFirst)
                {
                    // The part is searched for by node, type and key. A new part gets only the key
                    // and type, so node takes part in the lookup alone.
                    res = new BActs.NodePart(BActs.NodePart.FindByNodeAndTypeAndKey(m_entity,
                                                                                node, type, key));
                }
                // A found part is kept only when DetectDeleted returns true. Otherwise a new part
                // replaces res, and with seekFirst false DetectDeleted receives null.
                if (!DetectDeleted("NewNodePsrt()", res))
                {
                    res = new BActs.NodePart(key, type);
                }
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodePart()", key, type, node, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node part from Database table.
        /// </summary>
        public BActs.NodePart NewNodePart(DacMan.NODPART obj)
        {
            BActs.NodePart res = null;

            try
            {
                // This wraps an existing record without any lookup. An exception leaves res null
                // with the error state.
                res = new BActs.NodePart(obj);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodePart()", obj);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.NodePart"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.NodePart"/>-Object.
        /// </summary>
        public BActs.NodePart Cast(DacMan.NODPART obj)
        {
            // This goes through NewNodePart, so state, callbacks and the error report match the
            // other creation paths.
            return NewNodePart(obj);
        }
        #endregion NodePartMethods

        #region NodeEntryMethods
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die NodeEntrys-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the NodeEntrys-Collection.
        /// </summary>

        public DacMan.NODENTRY[] NODENTRYS(string criteria = "",
                                                     string orderBy = "",
                                                     int skip = 0, int take = 0)
        {
            DacMan.NODENTRY[] res = null;

            try
            {
                // A failed query returns null rather than an empty array, and the state holds the
                // exception.
                res = BActs.NodeEntry.NODENTRYS(m_entity, criteria, orderBy,
                                                           skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODENTRYS()", criteria, orderBy, skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node entry from database by primary key.
        /// </summary>
        public BActs.NodeEntry FindNodeEntryByPK(Guid pk)
        {
            BActs.NodeEntry res = null;

            try
            {
                // An exception from the lookup or the wrapper leaves res null, with the error in
                // CurrentState.
                res = new BActs.NodeEntry(BActs.NodeEntry.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeEntryByPK()", pk);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the shortlist.
        /// </summary>

        public BActs.NavigatorObjects[] NODENTRYNavigatorShortList(string criteria = "",
                                                string orderBy = "",
                                                int skip = 0, int take = 0)
        {
            // This records no state of its own, so CurrentState is whatever NODENTRYS left. Each
            // entry contributes only its primary key as Value.
            var res = NODENTRYS(criteria, orderBy, skip, take)
                 ?.Select(r => new BActs.NavigatorObjects()
                 { Value = r.NOE_PK }).ToArray();

            return res;
        }

        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand von Nachweis, Typ und Schlüssel aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node entry from database by node, type and key.
        /// </summary>
        public BActs.NodeEntry FindNodeEntryByNodeAndTypeAndKey(Guid node, string type, string key)
        {
            BActs.NodeEntry res = null;

            try
            {
                // This is the same lookup the seeking NewNodeEntry overload uses before it decides
                // whether to build a new entry.
                res = new BActs.NodeEntry(BActs.NodeEntry.FindByNodeAndTypeAndKey(m_entity,
                                                                                  node,
                                                                                  type, key));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeEntryByNodeAndTypeAndKey()", node, type, key);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node entry.
        /// </summary>
        public BActs.NodeEntry NewNodeEntry(string key = "New Node Entry",
                                                        string type = "UKN")
        {
            BActs.NodeEntry res = null;

            try
            {
                // No lookup runs, so every call builds a new entry. Use the overload with node and
                // seekFirst to reuse an existing one.
                res = new BActs.NodeEntry(key, type);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeEntry()", key, type);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen neuen Nachweis.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node entry.
        /// </summary>
        public BActs.NodeEntry NewNodeEntry(string key, string type,
                                                        Guid node, bool seekFirst)
        {
            BActs.NodeEntry res = null;

            try
            {
                if (seekFirst)
                {
                    // The entry is searched for by node, type and key. A new entry gets only the
                    // key and type, so node takes part in the lookup alone.
                    res = new BActs.NodeEntry(BActs.NodeEntry.FindByNodeAndTypeAndKey(m_entity,
                                                                                  node, type, key));
                }
                // A found entry is kept only when DetectDeleted returns true. Otherwise a new
                // entry replaces res, and with seekFirst false DetectDeleted receives null.
                if (!DetectDeleted("NewNodeEntry()", res))
                {
                    res = new BActs.NodeEntry(key, type);
                }
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeEntry()", key, type, node, seekFirst);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Erstellt einen Nachweis aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Creates a new node entry from Database table.
        /// </summary>
        public BActs.NodeEntry NewNodeEntry(DacMan.NODENTRY obj)
        {
            BActs.NodeEntry res = null;

            try
            {
                // This wraps an existing record without any lookup. An exception leaves res null
                // with the error state.
                res = new BActs.NodeEntry(obj);
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NewNodeEntry()", obj);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Wandelt einen Datanbankabfrage-Rückgabewert in einen 
        /// Rückgabewert des<see cref="BActs.NodeEntry"/>- Objekts um.
        /// </summary>
        /// <summary xml:lang="en">
        /// Converts a database query return value into a return value of the 
        /// <see cref="BActs.NodeEntry"/>-Object.
        /// </summary>
        public BActs.NodeEntry Cast(DacMan.NODENTRY obj)
        {
            // This goes through NewNodeEntry, so state, callbacks and the error report match the
            // other creation paths.
            return NewNodeEntry(obj);
        }
        #endregion NodeEntryMethods

        #region NodeBuildingMethods
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die NodeBuildings-Collection zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the NodeBuildings-Collection.
        /// </summary>

        public DacMan.NODBLDG[] NODBLDGS(string criteria = "",
                                                     string orderBy = "",
                                                     int skip = 0, int take = 0)
        {
            DacMan.NODBLDG[] res = null;

            try
            {
                // A failed query returns null rather than an empty array, and the state holds the
                // exception.
                res = BActs.NodeBuilding.NODBLDGS(m_entity, criteria, orderBy,
                                                           skip, take);
                CurrentState = new BActs.ObjectState(true, res.Length);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("NODBLDGS()", criteria, orderBy, skip, take);

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Gibt die Shortlist zurück.
        /// </summary>
        /// <summary xml:lang="en">
        /// Returns the shortlist.
        /// </summary>

        public BActs.NavigatorObjects[] NODBLDGNavigatorShortList(string criteria = "",
                                                string orderBy = "",
                                                int skip = 0, int take = 0)
        {
            // This records no state of its own, so CurrentState is whatever NODBLDGS left. Each
            // building contributes only its primary key as Value.
            var res = NODBLDGS(criteria, orderBy, skip, take)
                 ?.Select(r => new BActs.NavigatorObjects()
                 { Value = r.NOB_PK }).ToArray();

            return res;
        }
        //-------------------------------------------------------------------
        /// <summary xml:lang="de">
        /// Holt einen Nachweis anhand des Primärschlüssels aus der Datenbank.
        /// </summary>
        /// <summary xml:lang="en">
        /// Fetches a node building from database by primary key.
        /// </summary>
        public BActs.NodeBuilding FindNodeBuildingByPK(Guid pk)
        {
            BActs.NodeBuilding res = null;

            try
            {
                // An exception from the lookup or the wrapper leaves res null, with the error in
                // CurrentState.
                res = new BActs.NodeBuilding(BActs.NodeBuilding.FindByPK(m_entity, pk));
                CurrentState = res.ObjectState;
                InstallCallBacks(res);
            }
            catch (Exception ex) { CurrentState = new BActs.ObjectState(ex); }

            DetectError("FindNodeBuildingByPK()", pk);

            return res;
        }
        #endregion NodeBuildingMethods
    }
}
