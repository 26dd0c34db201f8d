/*
 * Exposes create, read, update and delete operations for node statistics, node reports and node
 * inspections as methods of the partial UserService class. Each method records its name and
 * arguments with Trace, calls into the business layer with the shared m_entity, and calls Close in
 * a finally block. Exceptions are not rethrown: they are logged with Error and turned into an
 * error-carrying result object, or into null for the two short-list queries. The Insert, Update
 * and Delete methods also pass their ObjectState to Save before Close; the lookups and the New*
 * factories never call Save.
 */
namespace TORLATIX.ValvaRia.DataService
{
    //--------------------------------------------------------------------------

    using System;
    using System.Diagnostics;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;

    //--------------------------------------------------------------------------
    public sealed partial class UserService : IUserService
    //--------------------------------------------------------------------------
    {
      //--------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState InsertNodeStatistics(NodeStatistics nodeStatistics)
      //--------------------------------------------------------------------------
      {
        // The NoInlining attribute stops the JIT from folding this method into its caller, so it
        // stays its own call frame when the current method's name is fetched here. Every method
        // below repeats this opening, so the same PROCNAME string is used for tracing, error
        // logging and Close.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        // The arguments go into an object array, so value-type arguments such as ints, Guids and
        // DateTimes are boxed before Trace receives them.
        Trace(PROCNAME, new object[] { nodeStatistics });
        //---------------------
        ObjectState ret = null;
        //------------------------
        try
        {
          // The generic BaseObjects.Insert does the work against the shared m_entity rather than a
          // NodeStatistics-specific routine, and its ObjectState becomes the method's result.
          ret = BaseObjects.Insert(m_entity, nodeStatistics);
        //-------------------------------------------
        }
        catch (Exception e)
        {
          // A failure is logged under PROCNAME and not rethrown. The caller instead gets an
          // ObjectState built from the exception, so the return type is the same on success and on
          // failure.
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // Save gets the result by reference, so it may replace ret before it is returned.
          // Because it sits in finally, it runs after both the successful insert and the
          // caught-error path, and always before Close.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState UpdateNodeStatistics(NodeStatistics nodeStatistics)
      //------------------------------------------------------------------------
      {
        // Follows the same trace, try, catch, Save and Close sequence as InsertNodeStatistics;
        // only the business call differs.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeStatistics });
        //---------------------
        ObjectState ret = null;
        //--------------------------
        try
        {
          // BaseObjects.Update receives the whole object. No fields are picked out here, so
          // whatever state the caller set on nodeStatistics is what reaches m_entity.
          ret = BaseObjects.Update(m_entity, nodeStatistics);
        //---------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // As in the insert, Save sees the ObjectState from either the update or the caught
          // exception before Close runs.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState DeleteNodeStatistics(NodeStatistics nodeStatistics,
       DateTime undoPoint, string user, string workstation, int options)
      //------------------------------------------------------------------------
      {
        // Unlike insert and update, deletion takes an undo point, a user, a workstation and an
        // options value alongside the object. All of them are traced and passed through unchanged.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeStatistics, undoPoint, user,
        workstation, options });
        //---------------------
        ObjectState ret = null;
        //------------------------
        try
        {
          // Deletion goes through the static NodeStatistics.Delete rather than the generic
          // BaseObjects helper, and it receives every extra argument in the order given.
          ret = NodeStatistics.Delete(m_entity, nodeStatistics, undoPoint,
          user, workstation, options);
        //------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // Save runs whether the delete returned normally or threw, and it may replace the
          // ObjectState through the ref parameter.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NODREPS(string criteria, string orderBy, int skip,
       int take)

      //------------------------------------------------------------------------
      {
        // Runs a NodeReport query from a criteria string, an ordering string and skip and take
        // values. For example, skip 20 and take 10 reach NodeReport.NODREPS exactly as given, with
        // no checks or defaults applied here.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { criteria, orderBy, skip, take });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // The query result is wrapped in a new business-layer NodeReport before it is returned.
          // The short name NodeReport in the inner call is the same Business type, resolved
          // through the using directive.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(NodeReport.NODREPS(m_entity,
          criteria, orderBy, skip, take));
        //----------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          // The error path returns a NodeReport built from the exception, not null, so callers get
          // an object of the same type either way. Since this is a read, the finally block below
          // calls only Close and not Save.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport FindNodeReportByPK(
       System.Guid pk)
      //------------------------------------------------------------------------
      {
        // Looks up a single NodeReport by its Guid primary key and wraps what FindByPK returns.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { pk });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // The lookup result is passed straight into the NodeReport constructor without any null
          // check, so that constructor decides what a missing record yields.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
          .FindByPK(m_entity, pk));
        //-----------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          // As in the other report lookups, a thrown exception becomes a NodeReport built from
          // that exception.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport FindNodeReportByMethodAndTypeAndDate(
       System.String method,
       System.String type,
       Nullable<System.DateTime> date)
      //------------------------------------------------------------------------
      {
        // Looks up a NodeReport by method, type and date. The date is nullable, so a call may pass
        // null for it.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { method, type, date });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // All three search values are passed through to FindByMethodAndTypeAndDate unchanged,
          // including a null date.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
          .FindByMethodAndTypeAndDate(m_entity, method, type, date));
        //---------------------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport FindNodeReportByNodeAndMethodAndTypeAndDate(
       System.Guid node,
       System.String method,
       System.String type,
       Nullable<System.DateTime> date)
      //------------------------------------------------------------------------
      {
        // Narrows the method, type and date lookup to one node, given as a Guid.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { node, method, type, date });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // FindByNodeAndMethodAndTypeAndDate is the same finder that NewNodeReport3 uses when it
          // is asked to seek first.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
          .FindByNodeAndMethodAndTypeAndDate(m_entity, node, method, type,
          date));
        //---------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NewNodeReport1(String method, String type,
       Nullable<DateTime> date)
      //------------------------------------------------------------------------
      {
        // Builds a new NodeReport in memory from method, type and date. No query is made and
        // nothing is written: m_entity is not used and Save is not called.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { method, type, date });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // This three-argument constructor is also the fallback in NewNodeReport3, 4 and 5 when
          // no existing report is found.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(method, type, date);
        //-------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NewNodeReport2(NODREP _object)

      //------------------------------------------------------------------------
      {
        // Wraps an existing NODREP object in a business-layer NodeReport. Nothing is looked up or
        // stored.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { _object });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // The NODREP argument goes straight to the constructor; no null check happens here.
          ret = new TORLATIX.ValvaRia.Business.NodeReport(_object);
        //-------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NewNodeReport3(
       System.Guid node,
       System.String method,
       System.String type,
       Nullable<System.DateTime> date,
       bool seekFirst)

      //------------------------------------------------------------------------
      {
        // Find-or-create for one node. It may first look for an existing report matching the node,
        // method, type and date, and it builds a new unsaved one when the lookup is skipped or
        // gives nothing valid.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { node, method, type, date, seekFirst });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // When seekFirst is false, the lookup is skipped and ret is still null when the IsValid
          // check below runs.
          if (seekFirst)
            ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
            .FindByNodeAndMethodAndTypeAndDate(m_entity, node, method, type,
            date));
          // Example: with seekFirst true and no stored match, the wrapped lookup result fails
          // IsValid and is replaced by a new report. The new report is built from method, type and
          // date only; the node Guid is not passed to the constructor.
          if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(ret))
            ret = new TORLATIX.ValvaRia.Business.NodeReport(method, type, date);
        //--------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NewNodeReport4(
       System.Guid techAsset,
       System.String method,
       System.String type,
       Nullable<System.DateTime> date,
       bool seekFirst)

      //------------------------------------------------------------------------
      {
        // Same find-or-create pattern as NewNodeReport3, but the lookup is keyed by a tech asset
        // Guid instead of a node Guid.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { techAsset, method, type, date, seekFirst });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          // The lookup uses FindByTechAssetAndMethodAndTypeAndDate, and it runs only when
          // seekFirst is true.
          if (seekFirst)
            ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
            .FindByTechAssetAndMethodAndTypeAndDate(m_entity, techAsset,
            method, type, date));
          // The techAsset value is used only in the lookup. A report created here carries just
          // method, type and date.
          if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(ret))
            ret = new TORLATIX.ValvaRia.Business.NodeReport(method, type, date);
        //--------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeReport NewNodeReport5(
       System.Guid job,
       System.String method,
       System.String type,
       Nullable<System.DateTime> date,
       bool seekFirst)

      //------------------------------------------------------------------------
      {
        // Same find-or-create pattern, with the lookup keyed by a job Guid.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { job, method, type, date, seekFirst });
        //---------------------
        NodeReport ret = null;
        //------------------------
        try
        {
          if (seekFirst)
            ret = new TORLATIX.ValvaRia.Business.NodeReport(TORLATIX.ValvaRia.Business.NodeReport
            .FindByJobAndMethodAndTypeAndDate(m_entity, job, method, type,
            date));
          // As in the node and tech asset variants, the fallback report does not receive the job
          // Guid.
          if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(ret))
            ret = new TORLATIX.ValvaRia.Business.NodeReport(method, type, date);
        //--------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeReport(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState InsertNodeReport(NodeReport nodeReport)
      //------------------------------------------------------------------------
      {
        // Stores a NodeReport with the same insert-then-Save sequence as InsertNodeStatistics.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeReport });
        //---------------------
        ObjectState ret = null;
        //------------------------
        try
        {
          // The same generic BaseObjects.Insert serves NodeStatistics, NodeReport and
          // NodeInspection, since each is passed to it with m_entity.
          ret = BaseObjects.Insert(m_entity, nodeReport);
        //-------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // Save and then Close run whether the insert succeeded or the exception was converted
          // into an ObjectState.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState UpdateNodeReport(NodeReport nodeReport)
      //------------------------------------------------------------------------
      {
        // Persists changes to a NodeReport through the generic update helper.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeReport });
        //---------------------
        ObjectState ret = null;
        //--------------------------
        try
        {
          // The report's current state is handed whole to BaseObjects.Update with m_entity.
          ret = BaseObjects.Update(m_entity, nodeReport);
        //---------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // As in every write method in this class, Save runs before Close on both the success and
          // the error path.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState DeleteNodeReport(NodeReport nodeReport,
       DateTime undoPoint, string user, string workstation, int options)
      //------------------------------------------------------------------------
      {
        // Deletes a NodeReport, taking the same undo point, user, workstation and options
        // arguments as DeleteNodeStatistics.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeReport, undoPoint, user,
        workstation, options });
        //---------------------
        ObjectState ret = null;
        //------------------------
        try
        {
          // The type-specific static NodeReport.Delete is used, mirroring NodeStatistics.Delete
          // above.
          ret = NodeReport.Delete(m_entity, nodeReport, undoPoint, user,
          workstation, options);
        //------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // The ObjectState from the delete, or from the caught exception, goes through Save
          // before Close.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection NODINSPS(string criteria, string orderBy, int skip,
       int take)

      //------------------------------------------------------------------------
      {
        // Query counterpart of NODREPS for node inspections, with criteria, ordering, skip and
        // take passed through as given.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { criteria, orderBy, skip, take });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // The query result is wrapped in a new business-layer NodeInspection, as NODREPS does
          // for reports.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(TORLATIX.ValvaRia.Business.NodeInspection
          .NODINSPS(m_entity, criteria, orderBy, skip, take));
        //----------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          // On failure the caller gets a NodeInspection built from the exception rather than null.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NavigatorObjects[] NODINSPNavigatorShortList(string criteria,
       string orderBy, int skip, int take)

      //------------------------------------------------------------------------
      {
        // Returns a NavigatorObjects array for node inspections matching the criteria, ordering
        // and paging values. Unlike the other queries, no wrapper object is built around the
        // result.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { criteria, orderBy, skip, take });
        //---------------------
        NavigatorObjects[] ret = null;
        //------------------------
        try
        {
          // Business.NodeInspection resolves to TORLATIX.ValvaRia.Business.NodeInspection because
          // this code sits inside the TORLATIX.ValvaRia namespace.
          ret = Business.NodeInspection.NavigatorShortList(m_entity, criteria,
          orderBy, skip, take);
        //--------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          // This method returns null on error instead of an error object, so callers must treat
          // null as a failed query. A successful call does not return null here unless
          // NavigatorShortList itself does.
          ret = null;
        //----------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public TreeViewObjects[] NODINSPTreeViewShortList(string criteria,
       string orderBy, int skip, int take)

      //------------------------------------------------------------------------
      {
        // Tree-view variant of the navigator short list, returning TreeViewObjects for the same
        // four query arguments.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { criteria, orderBy, skip, take });
        //---------------------
        TreeViewObjects[] ret = null;
        //------------------------
        try
        {
          // The array from TreeViewShortList is returned as it is, without copying or wrapping.
          ret = Business.NodeInspection.TreeViewShortList(m_entity, criteria,
          orderBy, skip, take);
        //-------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          // As with the navigator list, a caught exception leaves the caller with null and nothing
          // else to inspect.
          ret = null;
        //----------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection FindNodeInspectionByPK(
       System.Guid pk)
      //------------------------------------------------------------------------
      {
        // Looks up one NodeInspection by its Guid primary key.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { pk });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // As with FindNodeReportByPK, the finder's result goes into the constructor unchecked.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(TORLATIX.ValvaRia.Business.NodeInspection
          .FindByPK(m_entity, pk));
        //------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection FindNodeInspectionByKeyAndTypeAndDate(
       System.String key,
       System.String type,
       Nullable<System.DateTime> date)
      //------------------------------------------------------------------------
      {
        // Inspections are searched by key, type and date, where reports use method, type and date.
        // The date may be null.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { key, type, date });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // The three values are passed straight to FindByKeyAndTypeAndDate.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(TORLATIX.ValvaRia.Business.NodeInspection
          .FindByKeyAndTypeAndDate(m_entity, key, type, date));
        //----------------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection FindNodeInspectionByNodeAndKeyAndTypeAndDate(
       System.Guid node,
       System.String key,
       System.String type,
       Nullable<System.DateTime> date)
      //------------------------------------------------------------------------
      {
        // Narrows the key, type and date lookup to one node Guid. NewNodeInspection3 calls the
        // same finder.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { node, key, type, date });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // Any exception from the finder is caught below and becomes an error-carrying
          // NodeInspection.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(TORLATIX.ValvaRia.Business.NodeInspection
          .FindByNodeAndKeyAndTypeAndDate(m_entity, node, key, type, date));
        //-----------------------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection NewNodeInspection1(String key, String type,
       Nullable<DateTime> date)
      //------------------------------------------------------------------------
      {
        // Builds a new NodeInspection in memory from key, type and date, without touching m_entity
        // or calling Save.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { key, type, date });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // This constructor is also the fallback in NewNodeInspection3.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(key, type, date);
        //----------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection NewNodeInspection2(NODINSP _object)

      //------------------------------------------------------------------------
      {
        // Wraps an existing NODINSP object in a business-layer NodeInspection without any query or
        // write.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { _object });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // The NODINSP argument is passed straight to the constructor; no null check is made
          // here.
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(_object);
        //--------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeInspection NewNodeInspection3(
       System.Guid node,
       System.String key,
       System.String type,
       Nullable<System.DateTime> date,
       bool seekFirst)

      //------------------------------------------------------------------------
      {
        // Find-or-create for node inspections, following the same steps as NewNodeReport3.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { node, key, type, date, seekFirst });
        //---------------------
        NodeInspection ret = null;
        //------------------------
        try
        {
          // The lookup runs only when seekFirst is true; otherwise ret reaches the IsValid check
          // as null.
          if (seekFirst)
            ret = new TORLATIX.ValvaRia.Business.NodeInspection(TORLATIX.ValvaRia.Business.NodeInspection
            .FindByNodeAndKeyAndTypeAndDate(m_entity, node, key, type, date));
          // Example: with seekFirst false, a new inspection is always built from key, type and
          // date. The node Guid is not passed to the constructor.
          if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(ret))
            ret = new TORLATIX.ValvaRia.Business.NodeInspection(key, type, date);
        //--------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new TORLATIX.ValvaRia.Business.NodeInspection(e);
        //-------------------------
        }
        finally
        {
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState InsertNodeInspection(NodeInspection nodeInspection)
      //------------------------------------------------------------------------
      {
        // Stores a NodeInspection with the same sequence as the other insert methods: trace,
        // BaseObjects.Insert, catch, then Save and Close.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeInspection });
        //---------------------
        ObjectState ret = null;
        //------------------------
        try
        {
          // The generic insert is given the shared m_entity and the inspection object.
          ret = BaseObjects.Insert(m_entity, nodeInspection);
        //------------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // The resulting ObjectState goes through Save by reference before Close, on success and
          // on failure alike.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }
      //------------------------------------------------------------------------
      [System.Runtime.CompilerServices.MethodImpl(
       System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ObjectState UpdateNodeInspection(NodeInspection nodeInspection)
      //------------------------------------------------------------------------
      {
        // Persists changes to a NodeInspection. No delete method for inspections appears among
        // these methods.
        string PROCNAME = miscTools.MethodBase.GetCurrentMethod();
        Trace(PROCNAME, new object[] { nodeInspection });
        //---------------------
        ObjectState ret = null;
        //--------------------------
        try
        {
          // The whole inspection object goes to BaseObjects.Update with m_entity.
          ret = BaseObjects.Update(m_entity, nodeInspection);
        //----------------------------------------
        }
        catch (Exception e)
        {
          Error(PROCNAME, e);
          ret = new ObjectState(e);
        //------------------------
        }
        finally
        {
          // Save may replace the ObjectState through its ref parameter before it is returned to
          // the caller.
          Save(ref ret);
          Close(PROCNAME, false);
        }
        //-------------------------------
        return ret;
      //--------
      }

    //----------------
    } // class UserService
  //------------------
}

//------------------
// end of file
//------------------
