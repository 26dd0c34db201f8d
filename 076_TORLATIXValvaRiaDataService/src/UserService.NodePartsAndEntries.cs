/*
 * Exposes service operations for four record kinds (node histories, NodePX records, node parts and
 * node entries), each wrapping one call into the Business layer with the shared m_entity field.
 * Every method follows one template: Trace with its arguments, run the business call inside try,
 * turn any exception into a result object built from that exception, and call Close in finally so
 * it runs on both paths. Insert, update and delete methods also call Save(ref result) in finally
 * before Close, so a save step follows every write attempt, failed ones included. Callers
 * therefore get no exception from a failed call and must inspect the returned object instead.
 */
using System;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Web;
using TORLATIX;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
  /// <summary>
  /// The server implementation of <see cref="TORLATIX.ValvaRia.DataService.IUserService">IUserService</see>. 
  /// </summary>
  public sealed partial class UserService : global::TORLATIX.ValvaRia.DataService.IUserService
  {
    /// <summary>
    /// Find-or-build for a node history. With seekFirst true it searches by node, type and
    /// enteringDate, and otherwise builds a new object. There is no Save step here, so persisting
    /// the result is left to InsertNodeHistory or UpdateNodeHistory.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeHistory NewNodeHistory3(global::System.Guid node, string shortText, string type, string status, global::System.Nullable<global::System.DateTime> enteringDate, bool seekFirst) {
      // The same table entry labels this method's Trace, Error and Close calls. When copying the
      // template, change all three together so the log lines for one call stay matched.
      Trace(EncodedStrings.Table.Get(44782), node, shortText, type, status, enteringDate, seekFirst);
      global::TORLATIX.ValvaRia.Business.NodeHistory result = null;
      try {
        // The lookup result is always passed to the NodeHistory constructor, so result is a
        // non-null wrapper even when nothing matched. That is why the next line tests validity
        // rather than null.
        if (seekFirst) result = new global::TORLATIX.ValvaRia.Business.NodeHistory(global::TORLATIX.ValvaRia.Business.NodeHistory.FindByNodeAndTypeAndDate(m_entity, node, type, enteringDate));
        // When seekFirst is false, this check sees the initial null. The fallback takes shortText,
        // type, status and enteringDate, and node is used only by the lookup above, not stored in
        // the new object by this call.
        if (!global::TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result)) result = new global::TORLATIX.ValvaRia.Business.NodeHistory(shortText, type, status, enteringDate);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44782), x);
        // The exception is not rethrown. The caller receives a NodeHistory built from it, with the
        // same type as a success result, and must check it instead of catching.
        result = new global::TORLATIX.ValvaRia.Business.NodeHistory(x);
      } finally {
        // Runs after success and failure alike. Find and New methods call Close without Save,
        // because they make no change through m_entity here.
        Close(EncodedStrings.Table.Get(44782), false);
      }
      return result;
    }
    /// <summary>
    /// Inserts through the generic BaseObjects.Insert with m_entity and returns the ObjectState it
    /// produces, or an ObjectState built from the exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState InsertNodeHistory(global::TORLATIX.ValvaRia.Business.NodeHistory nodeHistory) {
      Trace(EncodedStrings.Table.Get(44820), nodeHistory);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodeHistory);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44820), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        // Save takes result by ref, so it can replace the ObjectState set in try or catch. It also
        // runs after a failed insert, when result holds the error state, and always before Close.
        Save(ref result);
        Close(EncodedStrings.Table.Get(44820), false);
      }
      return result;
    }
    /// <summary>
    /// Same flow as InsertNodeHistory, but through BaseObjects.Update. Save and Close still follow
    /// a failed update.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState UpdateNodeHistory(global::TORLATIX.ValvaRia.Business.NodeHistory nodeHistory) {
      Trace(EncodedStrings.Table.Get(44862), nodeHistory);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodeHistory);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44862), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        // Keep the order Save then Close, which every write method in this class shares.
        Save(ref result);
        Close(EncodedStrings.Table.Get(44862), false);
      }
      return result;
    }
    /// <summary>
    /// Deletion goes through NodeHistory.Delete, not the generic BaseObjects helper. undoPoint,
    /// user, workstation and options are passed on unchanged, and their meaning is defined by that
    /// method.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState DeleteNodeHistory(global::TORLATIX.ValvaRia.Business.NodeHistory nodeHistory, global::System.DateTime undoPoint, string user, string workstation, int options) {
      Trace(EncodedStrings.Table.Get(44904), nodeHistory, undoPoint, user, workstation, options);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.NodeHistory.Delete(m_entity, nodeHistory, undoPoint, user, workstation, options);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44904), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        // Save follows the delete attempt exactly as it does for insert and update, including
        // after an exception.
        Save(ref result);
        Close(EncodedStrings.Table.Get(44904), false);
      }
      return result;
    }
    /// <summary>
    /// Paged query. criteria, orderBy, skip and take go unchanged to NodePX.NODPXS, and whatever it
    /// returns is wrapped in a single NodePX object rather than returned as it is.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePX NODPXS(string criteria, string orderBy, int skip, int take) {
      Trace(EncodedStrings.Table.Get(44946), criteria, orderBy, skip, take);
      global::TORLATIX.ValvaRia.Business.NodePX result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePX(global::TORLATIX.ValvaRia.Business.NodePX.NODPXS(m_entity, criteria, orderBy, skip, take));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44946), x);
        // On failure the caller receives a NodePX built from the exception, the same type as a
        // successful query, so the caller must inspect it to tell the two apart.
        result = new global::TORLATIX.ValvaRia.Business.NodePX(x);
      } finally {
        Close(EncodedStrings.Table.Get(44946), false);
      }
      return result;
    }
    /// <summary>
    /// Looks up one NodePX by its Guid key. The lookup result is wrapped directly, so whenever this
    /// method returns, it returns a non-null NodePX, even for a key with no row.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePX FindNodePXByPK(global::System.Guid pk) {
      Trace(EncodedStrings.Table.Get(44966), pk);
      global::TORLATIX.ValvaRia.Business.NodePX result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePX(global::TORLATIX.ValvaRia.Business.NodePX.FindByPK(m_entity, pk));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(44966), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePX(x);
      } finally {
        Close(EncodedStrings.Table.Get(44966), false);
      }
      return result;
    }
    /// <summary>
    /// Looks up by tableDir, record, participant and asType. NewNodePX1 runs the same search when
    /// its seekFirst is true.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePX FindNodePXByObjectAndParticipant(global::System.Guid tableDir, global::System.Guid record, global::System.Guid participant, string asType) {
      Trace(EncodedStrings.Table.Get(45002), tableDir, record, participant, asType);
      global::TORLATIX.ValvaRia.Business.NodePX result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePX(global::TORLATIX.ValvaRia.Business.NodePX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45002), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePX(x);
      } finally {
        Close(EncodedStrings.Table.Get(45002), false);
      }
      return result;
    }
    /// <summary>
    /// Find-or-build for NodePX. With seekFirst true it tries FindByObjectAndParticipant, and if
    /// that wrapper is not valid it builds a new NodePX. Unlike the node part and entry variants,
    /// all four search values also go into the new object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePX NewNodePX1(global::System.Guid tableDir, global::System.Guid record, global::System.Guid participant, string asType, bool seekFirst) {
      Trace(EncodedStrings.Table.Get(45074), tableDir, record, participant, asType, seekFirst);
      global::TORLATIX.ValvaRia.Business.NodePX result = null;
      try {
        // The wrapper is constructed whether or not the search matched, so validity, not null,
        // decides the next step.
        if (seekFirst) result = new global::TORLATIX.ValvaRia.Business.NodePX(global::TORLATIX.ValvaRia.Business.NodePX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));
        // With seekFirst false, this check sees the initial null. No Save runs here, so the caller
        // must pass the result to InsertNodePX to store it.
        if (!global::TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result)) result = new global::TORLATIX.ValvaRia.Business.NodePX(tableDir, record, participant, asType);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45074), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePX(x);
      } finally {
        Close(EncodedStrings.Table.Get(45074), false);
      }
      return result;
    }
    /// <summary>
    /// Wraps an existing EF NODPX row in a NodePX without querying m_entity. If the constructor
    /// throws, an error NodePX is returned instead.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePX NewNodePX2(global::TORLATIX.ValvaRia.Data.EF.NODPX _object) {
      Trace(EncodedStrings.Table.Get(45102), _object);
      global::TORLATIX.ValvaRia.Business.NodePX result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePX(_object);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45102), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePX(x);
      } finally {
        Close(EncodedStrings.Table.Get(45102), false);
      }
      return result;
    }
    /// <summary>
    /// Generic insert through BaseObjects.Insert. Save(ref result) in finally may replace the
    /// returned ObjectState, and it runs after failures too.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState InsertNodePX(global::TORLATIX.ValvaRia.Business.NodePX nodePX) {
      Trace(EncodedStrings.Table.Get(45130), nodePX);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodePX);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45130), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45130), false);
      }
      return result;
    }
    /// <summary>
    /// Generic update through BaseObjects.Update, with the same Save-then-Close finally block as
    /// the insert.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState UpdateNodePX(global::TORLATIX.ValvaRia.Business.NodePX nodePX) {
      Trace(EncodedStrings.Table.Get(45162), nodePX);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodePX);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45162), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45162), false);
      }
      return result;
    }
    /// <summary>
    /// Type-specific delete through NodePX.Delete, which takes undoPoint, user, workstation and
    /// options unchanged. Save runs before Close even when the delete throws.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState DeleteNodePX(global::TORLATIX.ValvaRia.Business.NodePX nodePX, global::System.DateTime undoPoint, string user, string workstation, int options) {
      Trace(EncodedStrings.Table.Get(45194), nodePX, undoPoint, user, workstation, options);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.NodePX.Delete(m_entity, nodePX, undoPoint, user, workstation, options);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45194), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45194), false);
      }
      return result;
    }
    /// <summary>
    /// Paged query over node parts. The four arguments pass unchanged to NodePart.NODPARTS, and the
    /// outcome is wrapped in one NodePart.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart NODPARTS(string criteria, string orderBy, int skip, int take) {
      Trace(EncodedStrings.Table.Get(45226), criteria, orderBy, skip, take);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePart(global::TORLATIX.ValvaRia.Business.NodePart.NODPARTS(m_entity, criteria, orderBy, skip, take));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45226), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45226), false);
      }
      return result;
    }
    /// <summary>
    /// Primary-key lookup. A missing row still comes back as a non-null NodePart, because the
    /// lookup result is always passed to the constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart FindNodePartByPK(global::System.Guid pk) {
      Trace(EncodedStrings.Table.Get(45250), pk);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePart(global::TORLATIX.ValvaRia.Business.NodePart.FindByPK(m_entity, pk));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45250), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45250), false);
      }
      return result;
    }
    /// <summary>
    /// Lookup by node, type and key. NewNodePart3 uses the same search when seekFirst is true.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart FindNodePartByNodeAndTypeAndKey(global::System.Guid node, string type, string key) {
      Trace(EncodedStrings.Table.Get(45290), node, type, key);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePart(global::TORLATIX.ValvaRia.Business.NodePart.FindByNodeAndTypeAndKey(m_entity, node, type, key));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45290), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45290), false);
      }
      return result;
    }
    /// <summary>
    /// Builds a NodePart from key and type only. There is no lookup and no node, and nothing is
    /// saved.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart NewNodePart1(string key, string type) {
      Trace(EncodedStrings.Table.Get(45360), key, type);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePart(key, type);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45360), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45360), false);
      }
      return result;
    }
    /// <summary>
    /// Wraps an existing EF NODPART row without querying m_entity.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart NewNodePart2(global::TORLATIX.ValvaRia.Data.EF.NODPART _object) {
      Trace(EncodedStrings.Table.Get(45392), _object);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodePart(_object);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45392), x);
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45392), false);
      }
      return result;
    }
    /// <summary>
    /// Find-or-build for a node part. node is used only to search. The fallback is built from key
    /// and type exactly as in NewNodePart1, so a new part gets no node from this call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodePart NewNodePart3(string key, string type, global::System.Guid node, bool seekFirst) {
      Trace(EncodedStrings.Table.Get(45424), key, type, node, seekFirst);
      global::TORLATIX.ValvaRia.Business.NodePart result = null;
      try {
        // Note the argument order: the method takes key, type, node, while the lookup takes node,
        // type, key. Keep this mapping when editing either signature.
        if (seekFirst) result = new global::TORLATIX.ValvaRia.Business.NodePart(global::TORLATIX.ValvaRia.Business.NodePart.FindByNodeAndTypeAndKey(m_entity, node, type, key));
        // Reached with the initial null when seekFirst is false, or with the wrapper when the
        // search found no valid part.
        if (!global::TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result)) result = new global::TORLATIX.ValvaRia.Business.NodePart(key, type);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45424), x);
        // Errors, including those from the lookup, come back as a NodePart built from the
        // exception rather than being thrown.
        result = new global::TORLATIX.ValvaRia.Business.NodePart(x);
      } finally {
        Close(EncodedStrings.Table.Get(45424), false);
      }
      return result;
    }
    /// <summary>
    /// Generic insert through BaseObjects.Insert. The returned ObjectState may be replaced by
    /// Save(ref result) in finally.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState InsertNodePart(global::TORLATIX.ValvaRia.Business.NodePart nodePart) {
      Trace(EncodedStrings.Table.Get(45456), nodePart);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, nodePart);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45456), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45456), false);
      }
      return result;
    }
    /// <summary>
    /// Generic update through BaseObjects.Update. Save and Close run whether or not the update
    /// threw.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState UpdateNodePart(global::TORLATIX.ValvaRia.Business.NodePart nodePart) {
      Trace(EncodedStrings.Table.Get(45492), nodePart);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, nodePart);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45492), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45492), false);
      }
      return result;
    }
    /// <summary>
    /// Type-specific delete through NodePart.Delete with undoPoint, user, workstation and options.
    /// Save follows before Close as in every write method here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.ObjectState DeleteNodePart(global::TORLATIX.ValvaRia.Business.NodePart nodePart, global::System.DateTime undoPoint, string user, string workstation, int options) {
      Trace(EncodedStrings.Table.Get(45528), nodePart, undoPoint, user, workstation, options);
      global::TORLATIX.ValvaRia.Business.ObjectState result = null;
      try {
        result = global::TORLATIX.ValvaRia.Business.NodePart.Delete(m_entity, nodePart, undoPoint, user, workstation, options);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45528), x);
        result = new global::TORLATIX.ValvaRia.Business.ObjectState(x);
      } finally {
        Save(ref result);
        Close(EncodedStrings.Table.Get(45528), false);
      }
      return result;
    }
    /// <summary>
    /// Paged query over node entries. criteria, orderBy, skip and take pass unchanged to
    /// NodeEntry.NODENTRYS, and the outcome is wrapped in one NodeEntry.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry NODENTRYS(string criteria, string orderBy, int skip, int take) {
      Trace(EncodedStrings.Table.Get(45564), criteria, orderBy, skip, take);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(global::TORLATIX.ValvaRia.Business.NodeEntry.NODENTRYS(m_entity, criteria, orderBy, skip, take));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45564), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        Close(EncodedStrings.Table.Get(45564), false);
      }
      return result;
    }
    /// <summary>
    /// Primary-key lookup. Whenever it returns, the result is a non-null NodeEntry, even when no
    /// row matched.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByPK(global::System.Guid pk) {
      Trace(EncodedStrings.Table.Get(45590), pk);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(global::TORLATIX.ValvaRia.Business.NodeEntry.FindByPK(m_entity, pk));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45590), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        Close(EncodedStrings.Table.Get(45590), false);
      }
      return result;
    }
    /// <summary>
    /// Lookup by node, type and key, the same search NewNodeEntry3 runs when seekFirst is true.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByNodeAndTypeAndKey(global::System.Guid node, string type, string key) {
      Trace(EncodedStrings.Table.Get(45632), node, type, key);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(global::TORLATIX.ValvaRia.Business.NodeEntry.FindByNodeAndTypeAndKey(m_entity, node, type, key));
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45632), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        Close(EncodedStrings.Table.Get(45632), false);
      }
      return result;
    }
    /// <summary>
    /// Builds a NodeEntry from key and type alone. There is no lookup, no node and no Save.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry1(string key, string type) {
      Trace(EncodedStrings.Table.Get(45704), key, type);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(key, type);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45704), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        Close(EncodedStrings.Table.Get(45704), false);
      }
      return result;
    }
    /// <summary>
    /// Wraps an existing EF NODENTRY row without querying m_entity. A constructor failure returns
    /// an error NodeEntry.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry2(global::TORLATIX.ValvaRia.Data.EF.NODENTRY _object) {
      Trace(EncodedStrings.Table.Get(45738), _object);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(_object);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45738), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        Close(EncodedStrings.Table.Get(45738), false);
      }
      return result;
    }
    /// <summary>
    /// Find-or-build for a node entry, mirroring NewNodePart3. node only drives the search, and the
    /// fallback carries key and type.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public global::TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry3(string key, string type, global::System.Guid node, bool seekFirst) {
      Trace(EncodedStrings.Table.Get(45772), key, type, node, seekFirst);
      global::TORLATIX.ValvaRia.Business.NodeEntry result = null;
      try {
        // The lookup takes node, type, key in that order, unlike this method's own parameter order
        // of key, type, node.
        if (seekFirst) result = new global::TORLATIX.ValvaRia.Business.NodeEntry(global::TORLATIX.ValvaRia.Business.NodeEntry.FindByNodeAndTypeAndKey(m_entity, node, type, key));
        // With seekFirst false, this check sees the initial null. Any object built here is unsaved
        // by this method, so a separate insert call is needed to store it.
        if (!global::TORLATIX.ValvaRia.Business.BaseObjects.IsValid(result)) result = new global::TORLATIX.ValvaRia.Business.NodeEntry(key, type);
      } catch (global::System.Exception x) {
        Error(EncodedStrings.Table.Get(45772), x);
        result = new global::TORLATIX.ValvaRia.Business.NodeEntry(x);
      } finally {
        // Close runs last on both paths, and no Save is involved because this method changes
        // nothing through m_entity.
        Close(EncodedStrings.Table.Get(45772), false);
      }
      return result;
    }
  }
}
