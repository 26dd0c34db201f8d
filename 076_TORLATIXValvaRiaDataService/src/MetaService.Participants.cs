/*
 * Exposes the service-side operations for terms of payment, participants, participant functions
 * and participant history, mostly by forwarding each call to a static method on the business type
 * or to BaseObjects with the shared m_entity. Every method follows the same frame: Trace records
 * the call and its arguments, the work runs inside try, any exception is passed to Error and
 * turned into a returned result instead of being rethrown, and Close runs in finally. Insert,
 * update and delete methods also call Save on the resulting ObjectState in finally, before Close,
 * so a save is attempted on success and on failure alike. Lookups wrap what the business layer
 * returns in a new entity object, while the two short-list methods return null on error.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Activation;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
  public sealed partial class MetaService : IMetaService
  {
    /// <summary>
    /// Inserts a terms-of-payment record through BaseObjects.Insert. NoInlining keeps this method,
    /// like every other one here, as its own frame on the call stack. Save receives the state by
    /// reference and the return statement sits after the finally block, so whatever Save leaves in
    /// state is what the caller receives. On an exception the caller gets an ObjectState built from
    /// that exception, not a thrown error.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertTermsOfPayment(TermsOfPayment termsOfPayment)
    {
      // Call local log file.
      this.Trace(SRC.MS_INSERTTERMSOFPAYMENT, termsOfPayment);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Insert(m_entity, termsOfPayment);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_INSERTTERMSOFPAYMENT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_INSERTTERMSOFPAYMENT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Same frame as the insert, but uses BaseObjects.Update. Save still runs when Update throws,
    /// and then receives the ObjectState built from the exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateTermsOfPayment(TermsOfPayment termsOfPayment)
    {
      // Call local log file.
      this.Trace(SRC.MS_UPDATETERMSOFPAYMENT, termsOfPayment);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Update(m_entity, termsOfPayment);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_UPDATETERMSOFPAYMENT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_UPDATETERMSOFPAYMENT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Deletes through the static TermsOfPayment.Delete, not BaseObjects. It forwards undoPoint,
    /// user, workstation and options unchanged and passes null as the final argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteTermsOfPayment(TermsOfPayment termsOfPayment, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      // All five arguments are traced, so the undo point, user and workstation appear in the log
      // alongside the record.
      this.Trace(SRC.MS_DELETETERMSOFPAYMENT, termsOfPayment, undoPoint, user, workstation, options);
      // --
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = TermsOfPayment.Delete(m_entity, termsOfPayment, undoPoint, user, workstation, options, null);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_DELETETERMSOFPAYMENT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_DELETETERMSOFPAYMENT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Runs a paged participant query. Criteria and orderBy are passed as strings, and skip and
    /// take go to Participant.PARTICIPANTS unchecked here: skip 20 and take 10 are forwarded
    /// exactly as given. There is no Save because nothing is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant PARTICIPANTS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      this.Trace(SRC.MS_PARTICIPANTS, criteria, orderBy, skip, take);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
        // The query result is wrapped in a new Participant. Together with the catch below, the
        // method returns a Participant object whether the query succeeds or throws, unless the
        // constructor itself throws.
        entry = new Participant(Participant.PARTICIPANTS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception ex)
      {
        // The error is logged and then carried back inside a Participant built from the exception,
        // so callers detect failure from the returned object rather than from an exception.
        this.Error(SRC.MS_PARTICIPANTS, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        // Close runs in finally for both outcomes; unlike the write methods, nothing is saved
        // before it.
        this.Close(SRC.MS_PARTICIPANTS, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Returns the navigator entries for one page of participants from
    /// Participant.NavigatorShortList, using the same criteria, order and paging arguments as the
    /// full query.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NavigatorObjects[] PARTICIPANTNavigatorShortList(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      this.Trace(SRC.MS_PARTICIPANTNAVIGATORSHORTLIST, criteria, orderBy, skip, take);
      // --
      // --
      NavigatorObjects[] shortList = null;
      // --
      try
      {
        shortList = Participant.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
      }
      catch (Exception ex)
      {
        // Unlike the single-object methods, failure here is signalled only by returning null, so a
        // caller must check for null before using the array; the exception details reach only the
        // Error log.
        this.Error(SRC.MS_PARTICIPANTNAVIGATORSHORTLIST, ex);
        // --
        shortList = null;
      }
      finally
      {
        this.Close(SRC.MS_PARTICIPANTNAVIGATORSHORTLIST, false);
      }
      // --
      return shortList;
    }

    /// <summary>
    /// Tree-view counterpart of the navigator short list; it takes the same arguments and likewise
    /// returns null when the call throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TreeViewObjects[] PARTICIPANTTreeViewShortList(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      this.Trace(SRC.MS_PARTICIPANTTREEVIEWSHORTLIST, criteria, orderBy, skip, take);
      // --
      // --
      TreeViewObjects[] shortList = null;
      // --
      try
      {
        shortList = Participant.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_PARTICIPANTTREEVIEWSHORTLIST, ex);
        // --
        shortList = null;
      }
      finally
      {
        this.Close(SRC.MS_PARTICIPANTTREEVIEWSHORTLIST, false);
      }
      // --
      return shortList;
    }

    /// <summary>
    /// Looks up one participant by its Guid primary key and wraps the result in a Participant, or
    /// wraps the exception if the lookup throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant FindParticipantByPK(Guid pk)
    {
      this.Trace(SRC.MS_FINDPARTICIPANTBYPK, pk);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
        entry = new Participant(Participant.FindByPK(m_entity, pk));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTICIPANTBYPK, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTICIPANTBYPK, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Same as the primary-key lookup, but searches by the string key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant FindParticipantByKey(String key)
    {
      this.Trace(SRC.MS_FINDPARTICIPANTBYKEY, key);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
        entry = new Participant(Participant.FindByKey(m_entity, key));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTICIPANTBYKEY, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTICIPANTBYKEY, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Looks up by the combination of name, address, city and type, passed in that order to
    /// Participant.FindByParticipant. NewParticipant1 reuses this lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant FindParticipantByParticipant(String name, String address, String city, String type)
    {
      this.Trace(SRC.MS_FINDPARTICIPANTBYPARTICIPANT, name, address, city, type);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
        entry = new Participant(Participant.FindByParticipant(m_entity, name, address, city, type));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTICIPANTBYPARTICIPANT, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTICIPANTBYPARTICIPANT, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Builds a participant, optionally reusing an existing one. With seekFirst true it first
    /// searches by name, address, city and type, and returns the found entry if BaseObjects.IsValid
    /// accepts it. Otherwise it creates a new Participant from key and the four fields, so key
    /// matters only when a new object is built. With seekFirst false, entry is still null when the
    /// IsValid check runs. Nothing is inserted or saved here; that is InsertParticipant's job.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant NewParticipant1(String key, String name, String address, String city, String type, Boolean seekFirst)
    {
      this.Trace(SRC.MS_NEWPARTICIPANT1, key, name, address, city, type, seekFirst);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
		// --
        if (seekFirst) entry = new Participant(Participant.FindByParticipant(m_entity, name, address, city, type));
		// --
        if (!BaseObjects.IsValid(entry)) entry = new Participant(key, name, address, city, type);
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_NEWPARTICIPANT1, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        this.Close(SRC.MS_NEWPARTICIPANT1, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Wraps an existing PARTICIPANT object in a Participant without using m_entity, so no query
    /// runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Participant NewParticipant2(PARTICIPANT _object)
    {
      this.Trace(SRC.MS_NEWPARTICIPANT2, _object);
      // --
      // --
      Participant entry = null;
      // --
      try
      {
        entry = new Participant(_object);
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_NEWPARTICIPANT2, ex);
        // --
        entry = new Participant(ex);
      }
      finally
      {
        this.Close(SRC.MS_NEWPARTICIPANT2, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Inserts a participant through BaseObjects.Insert, with the same Save-then-Close order in
    /// finally as the terms-of-payment insert.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertParticipant(Participant participant)
    {
      // Call local log file.
      this.Trace(SRC.MS_INSERTPARTICIPANT, participant);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Insert(m_entity, participant);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_INSERTPARTICIPANT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_INSERTPARTICIPANT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Updates a participant through BaseObjects.Update; Save is attempted on both the success
    /// state and the exception state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateParticipant(Participant participant)
    {
      // Call local log file.
      this.Trace(SRC.MS_UPDATEPARTICIPANT, participant);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Update(m_entity, participant);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_UPDATEPARTICIPANT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_UPDATEPARTICIPANT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Deletes through Participant.Delete, forwarding the undo point, user, workstation and options
    /// unchanged and passing null as the last argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteParticipant(Participant participant, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      this.Trace(SRC.MS_DELETEPARTICIPANT, participant, undoPoint, user, workstation, options);
      // --
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = Participant.Delete(m_entity, participant, undoPoint, user, workstation, options, null);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_DELETEPARTICIPANT, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_DELETEPARTICIPANT, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Paged query for participant functions; it works like PARTICIPANTS but wraps the result or
    /// the exception in a PartFunc.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc PARTFUNCS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      this.Trace(SRC.MS_PARTFUNCS, criteria, orderBy, skip, take);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
        entry = new PartFunc(PartFunc.PARTFUNCS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_PARTFUNCS, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_PARTFUNCS, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Finds one participant function by its Guid primary key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc FindPartFuncByPK(Guid pk)
    {
      this.Trace(SRC.MS_FINDPARTFUNCBYPK, pk);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
        entry = new PartFunc(PartFunc.FindByPK(m_entity, pk));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTFUNCBYPK, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTFUNCBYPK, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Finds one function by its integer type flag; NewPartFunc1 uses this lookup when seekFirst is
    /// set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc FindPartFuncByTypeFlag(Int32 typeFlag)
    {
      this.Trace(SRC.MS_FINDPARTFUNCBYTYPEFLAG, typeFlag);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
        entry = new PartFunc(PartFunc.FindByTypeFlag(m_entity, typeFlag));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTFUNCBYTYPEFLAG, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTFUNCBYTYPEFLAG, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Finds one function by its function string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc FindPartFuncByFunction(String function)
    {
      this.Trace(SRC.MS_FINDPARTFUNCBYFUNCTION, function);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
        entry = new PartFunc(PartFunc.FindByFunction(m_entity, function));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTFUNCBYFUNCTION, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTFUNCBYFUNCTION, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Works like NewParticipant1, but the seekFirst lookup matches on typeFlag alone, not on
    /// function. For example, if a record with typeFlag 3 exists and IsValid accepts it, that
    /// record is returned even when its function differs from the one passed. Function is used only
    /// when a new PartFunc is built.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc NewPartFunc1(Int32 typeFlag, String function, Boolean seekFirst)
    { 
      this.Trace(SRC.MS_NEWPARTFUNC1, typeFlag, function, seekFirst);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
		// --
        if (seekFirst) entry = new PartFunc(PartFunc.FindByTypeFlag(m_entity, typeFlag));
		// --
        if (!BaseObjects.IsValid(entry)) entry = new PartFunc(typeFlag, function);
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_NEWPARTFUNC1, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_NEWPARTFUNC1, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Wraps an existing PARTFUNC object in a PartFunc without running a query.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartFunc NewPartFunc2(PARTFUNC _object)
    {
      this.Trace(SRC.MS_NEWPARTFUNC2, _object);
      // --
      // --
      PartFunc entry = null;
      // --
      try
      {
        entry = new PartFunc(_object);
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_NEWPARTFUNC2, ex);
        // --
        entry = new PartFunc(ex);
      }
      finally
      {
        this.Close(SRC.MS_NEWPARTFUNC2, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Inserts a function through BaseObjects.Insert, then saves and closes in finally.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertPartFunc(PartFunc partFunc)
    {
      // Call local log file.
      this.Trace(SRC.MS_INSERTPARTFUNC, partFunc);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Insert(m_entity, partFunc);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_INSERTPARTFUNC, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_INSERTPARTFUNC, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Updates a function through BaseObjects.Update; Save runs on success and on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdatePartFunc(PartFunc partFunc)
    {
      // Call local log file.
      this.Trace(SRC.MS_UPDATEPARTFUNC, partFunc);
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = BaseObjects.Update(m_entity, partFunc);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_UPDATEPARTFUNC, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_UPDATEPARTFUNC, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Deletes through PartFunc.Delete with the same forwarded arguments and trailing null as the
    /// other delete methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeletePartFunc(PartFunc partFunc, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      this.Trace(SRC.MS_DELETEPARTFUNC, partFunc, undoPoint, user, workstation, options);
      // --
      // --
      ObjectState state = null;
      // --
      try
      {
        // --
        state = PartFunc.Delete(m_entity, partFunc, undoPoint, user, workstation, options, null);
      }
      catch (Exception ex)
      {
        // Call local log file on Error.
        this.Error(SRC.MS_DELETEPARTFUNC, ex);
        // --
        state = new ObjectState(ex);
      }
      finally
      {
        // --
        this.Save(ref state);
        // Call local log file.
        this.Close(SRC.MS_DELETEPARTFUNC, false);
      }
      // --
      return state;
    }

    /// <summary>
    /// Paged query over participant history entries; the result or the exception is wrapped in a
    /// PartHistory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartHistory PARTHISTS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      this.Trace(SRC.MS_PARTHISTS, criteria, orderBy, skip, take);
      // --
      // --
      PartHistory entry = null;
      // --
      try
      {
        entry = new PartHistory(PartHistory.PARTHISTS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_PARTHISTS, ex);
        // --
        entry = new PartHistory(ex);
      }
      finally
      {
        this.Close(SRC.MS_PARTHISTS, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Finds one history entry by its Guid primary key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartHistory FindPartHistoryByPK(Guid pk)
    {
      this.Trace(SRC.MS_FINDPARTHISTORYBYPK, pk);
      // --
      // --
      PartHistory entry = null;
      // --
      try
      {
        entry = new PartHistory(PartHistory.FindByPK(m_entity, pk));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTHISTORYBYPK, ex);
        // --
        entry = new PartHistory(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTHISTORYBYPK, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// The nullable enteringDate is forwarded as is, so a null date reaches
    /// PartHistory.FindByTypeAndDate unchanged. No participant is part of this lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartHistory FindPartHistoryByTypeAndDate(String type, DateTime? enteringDate)
    {
      // The trace and error source constant here is MS_FINDPARTHISTORYTYPEANDDATE, without the BY
      // used in the other lookup names, so log searches need that spelling.
      this.Trace(SRC.MS_FINDPARTHISTORYTYPEANDDATE, type, enteringDate);
      // --
      // --
      PartHistory entry = null;
      // --
      try
      {
        entry = new PartHistory(PartHistory.FindByTypeAndDate(m_entity, type, enteringDate));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTHISTORYTYPEANDDATE, ex);
        // --
        entry = new PartHistory(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTHISTORYTYPEANDDATE, false);
      }
      // --
      return entry;
    }

    /// <summary>
    /// Narrows the history lookup to one participant by its Guid, plus type and the nullable
    /// entering date, passed in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PartHistory FindPartHistoryByParticipantAndTypeAndDate(Guid participant, String type, DateTime? enteringDate)
    {
      this.Trace(SRC.MS_FINDPARTHISTORYPARTICIPANTANDTYPEANDDATE, participant, type, enteringDate);
      // --
      // --
      PartHistory entry = null;
      // --
      try
      {
        entry = new PartHistory(PartHistory.FindByParticipantAndTypeAndDate(m_entity, participant, type, enteringDate));
      }
      catch (Exception ex)
      {
        this.Error(SRC.MS_FINDPARTHISTORYPARTICIPANTANDTYPEANDDATE, ex);
        // --
        entry = new PartHistory(ex);
      }
      finally
      {
        this.Close(SRC.MS_FINDPARTHISTORYPARTICIPANTANDTYPEANDDATE, false);
      }
      // --
      return entry;
    }
  }
}
