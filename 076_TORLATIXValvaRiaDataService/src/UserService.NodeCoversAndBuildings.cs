#define POST
#if POST
using System;
using TORLATIX.Core;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region NodeEntry

        public Business.ObjectState InsertNodeEntry(Business.NodeEntry nodeEntry)
        {
            Trace(TRACE_PRE, nodeEntry);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodeEntry);
            }
            catch (Exception ex)
            {
                Error(TRACE_PRE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_PRE, false);
            }
            return objectState;
        }

        public Business.ObjectState UpdateNodeEntry(Business.NodeEntry nodeEntry)
        {
            Trace(TRACE_PRE, nodeEntry);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodeEntry);
            }
            catch (Exception ex)
            {
                Error(TRACE_PRE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_PRE, false);
            }
            return objectState;
        }

        public Business.ObjectState DeleteNodeEntry
            (
                Business.NodeEntry nodeEntry,
                DateTime undoPoint,
                string user,
                string workstation,
                int options
            )
        {
            Trace(TRACE_PRE, nodeEntry, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.NodeEntry.Delete
                    (
                        m_entity,
                        nodeEntry,
                        undoPoint,
                        user,
                        workstation,
                        options
                    );
            }
            catch (Exception ex)
            {
                Error(TRACE_PRE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_PRE, false);
            }
            return objectState;
        }

        #endregion

        #region NodeCover services

        public Business.NodeCover NODCOVERS(string criteria, string orderBy, int skip, int take)
        {
            Trace(TRACE_NODE, criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.NodeCover nodeCovers = null;
            try
            {
                nodeCovers =
                    new TORLATIX.ValvaRia.Business.NodeCover
                        (TORLATIX.ValvaRia.Business.NodeCover.NODCOVERS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCovers =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCovers;
        }

        public Business.NodeCover FindNodeCoverByPK(Guid pk)
        {
            Trace(TRACE_NODE, pk);
            TORLATIX.ValvaRia.Business.NodeCover nodeCover = null;
            try
            {
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover
                        (TORLATIX.ValvaRia.Business.NodeCover.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCover;
        }

        public Business.NodeCover FindNodeCoverByNodeAndTypeAndKey(Guid node, string type, string key)
        {
            Trace(TRACE_NODE, node, type, key);
            TORLATIX.ValvaRia.Business.NodeCover nodeCover = null;
            try
            {
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover
                        (TORLATIX.ValvaRia.Business.NodeCover.FindByNodeAndTypeAndKey(m_entity, node, type, key));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCover;
        }

        public Business.NodeCover NewNodeCover1(string key, string type)
        {
            Trace(TRACE_NODE, key, type);
            TORLATIX.ValvaRia.Business.NodeCover nodeCover = null;
            try
            {
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(key, type);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCover;
        }

        public Business.NodeCover NewNodeCover2(TORLATIX.ValvaRia.Data.EF.NODCOVER _object)
        {
            Trace(TRACE_NODE, _object);
            TORLATIX.ValvaRia.Business.NodeCover nodeCover = null;
            try
            {
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(_object);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCover;
        }

        public Business.NodeCover NewNodeCover3(string key, string type, Guid node, bool seekFirst)
        {
            Trace(TRACE_NODE, key, type, node, seekFirst);
            TORLATIX.ValvaRia.Business.NodeCover nodeCover = null;
            try
            {
                if (seekFirst)
                {
                    nodeCover =
                        new TORLATIX.ValvaRia.Business.NodeCover
                            (TORLATIX.ValvaRia.Business.NodeCover.FindByNodeAndTypeAndKey(m_entity, node, type, key));
                }

                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(nodeCover))
                {
                    nodeCover =
                        new TORLATIX.ValvaRia.Business.NodeCover(key, type);
                }
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeCover =
                    new TORLATIX.ValvaRia.Business.NodeCover(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeCover;
        }

        public Business.ObjectState InsertNodeCover(Business.NodeCover nodeCover)
        {
            Trace(TRACE_NODE, nodeCover);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodeCover);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        public Business.ObjectState UpdateNodeCover(Business.NodeCover nodeCover)
        {
            Trace(TRACE_NODE, nodeCover);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodeCover);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        public Business.ObjectState DeleteNodeCover
            (
                Business.NodeCover nodeCover,
                DateTime undoPoint,
                string user,
                string workstation,
                int options
            )
        {
            Trace(TRACE_NODE, nodeCover, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.NodeCover.Delete
                        (m_entity, nodeCover, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        #endregion

        #region NodeBuilding services

        public Business.NodeBuilding NODBLDGS(string criteria, string orderBy, int skip, int take)
        {
            Trace(TRACE_NODE, criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuildings = null;
            try
            {
                nodeBuildings =
                    new TORLATIX.ValvaRia.Business.NodeBuilding
                        (TORLATIX.ValvaRia.Business.NodeBuilding.NODBLDGS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuildings =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuildings;
        }

        public Business.NodeBuilding FindNodeBuildingByPK(Guid pk)
        {
            Trace(TRACE_NODE, pk);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding = null;
            try
            {
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding
                        (TORLATIX.ValvaRia.Business.NodeBuilding.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuilding;
        }

        public Business.NodeBuilding FindNodeBuildingByNodeAndTypeAndKey(Guid node, string type, string key)
        {
            Trace(TRACE_NODE, node, type, key);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding = null;
            try
            {
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding
                        (TORLATIX.ValvaRia.Business.NodeBuilding.FindByNodeAndTypeAndKey(m_entity, node, type, key));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuilding;
        }

        public Business.NodeBuilding NewNodeBuilding1(string key, string type)
        {
            Trace(TRACE_NODE, key, type);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding = null;
            try
            {
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(key, type);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuilding;
        }

        public Business.NodeBuilding NewNodeBuilding2(TORLATIX.ValvaRia.Data.EF.NODBLDG _object)
        {
            Trace(TRACE_NODE, _object);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding = null;
            try
            {
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(_object);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuilding;
        }

        public Business.NodeBuilding NewNodeBuilding3(string key, string type, Guid node, bool seekFirst)
        {
            Trace(TRACE_NODE, key, type, node, seekFirst);
            TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding = null;
            try
            {
                if (seekFirst)
                {
                    nodeBuilding =
                        new TORLATIX.ValvaRia.Business.NodeBuilding
                            (TORLATIX.ValvaRia.Business.NodeBuilding.FindByNodeAndTypeAndKey(m_entity, node, type, key));
                }

                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(nodeBuilding))
                {
                    nodeBuilding =
                        new TORLATIX.ValvaRia.Business.NodeBuilding(key, type);
                }
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeBuilding =
                    new TORLATIX.ValvaRia.Business.NodeBuilding(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeBuilding;
        }

        public Business.ObjectState InsertNodeBuilding(Business.NodeBuilding nodeBuilding)
        {
            Trace(TRACE_NODE, nodeBuilding);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodeBuilding);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        public Business.ObjectState UpdateNodeBuilding(Business.NodeBuilding nodeBuilding)
        {
            Trace(TRACE_NODE, nodeBuilding);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodeBuilding);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        public Business.ObjectState DeleteNodeBuilding
            (
                Business.NodeBuilding nodeBuilding,
                DateTime undoPoint,
                string user,
                string workstation,
                int options
            )
        {
            Trace(TRACE_NODE, nodeBuilding, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState objectState = null;
            try
            {
                objectState =
                    TORLATIX.ValvaRia.Business.NodeBuilding.Delete
                        (m_entity, nodeBuilding, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                objectState = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            }
            finally
            {
                Save(ref objectState);
                Close(TRACE_NODE, false);
            }
            return objectState;
        }

        #endregion

        #region NodeStatistics services

        public Business.NodeStatistics NODSTATS(string criteria, string orderBy, int skip, int take)
        {
            Trace(TRACE_NODE, criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStatsList = null;
            try
            {
                nodeStatsList =
                    new TORLATIX.ValvaRia.Business.NodeStatistics
                        (TORLATIX.ValvaRia.Business.NodeStatistics.NODSTATS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStatsList =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStatsList;
        }

        public Business.NodeStatistics FindNodeStatisticsByPK(Guid pk)
        {
            Trace(TRACE_NODE, pk);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStats = null;
            try
            {
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics
                        (TORLATIX.ValvaRia.Business.NodeStatistics.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStats;
        }

        public Business.NodeStatistics FindNodeStatisticsByType(string type)
        {
            Trace(TRACE_NODE, type);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStats = null;
            try
            {
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics
                        (TORLATIX.ValvaRia.Business.NodeStatistics.FindByType(m_entity, type));
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStats;
        }

        public Business.NodeStatistics NewNodeStatistics1(string type)
        {
            Trace(TRACE_NODE, type);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStats = null;
            try
            {
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(type);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStats;
        }

        public Business.NodeStatistics NewNodeStatistics2(TORLATIX.ValvaRia.Data.EF.NODSTAT _object)
        {
            Trace(TRACE_NODE, _object);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStats = null;
            try
            {
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(_object);
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStats;
        }

        public Business.NodeStatistics NewNodeStatistics3(Guid inspection, string type, bool seekFirst)
        {
            Trace(TRACE_NODE, inspection, type, seekFirst);
            TORLATIX.ValvaRia.Business.NodeStatistics nodeStats = null;
            try
            {
                if (seekFirst)
                {
                    nodeStats =
                        new TORLATIX.ValvaRia.Business.NodeStatistics
                            (TORLATIX.ValvaRia.Business.NodeStatistics.FindByInspectionAndType(m_entity, inspection, type));
                }

                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(nodeStats))
                {
                    nodeStats =
                        new TORLATIX.ValvaRia.Business.NodeStatistics(type);
                }
            }
            catch (Exception ex)
            {
                Error(TRACE_NODE, ex);
                nodeStats =
                    new TORLATIX.ValvaRia.Business.NodeStatistics(ex);
            }
            finally
            {
                Close(TRACE_NODE, false);
            }
            return nodeStats;
        }

        #endregion
    }
}
#endif
