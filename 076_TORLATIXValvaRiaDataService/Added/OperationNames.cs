// The names the data service's operations tag their trace, error and close calls with. Its files name the
// calling operation in several ways: by MethodBase, by a property or helper that reads it from the stack (the
// operations are NoInlining, so the frame is theirs), by constants named after the operation, or through the
// obfuscated string tables of the build. Those tables (EncodedStrings, ProtectedStrings, ServiceStrings) are not in
// the sources and stay hidden: every text they give is empty, nothing is decoded.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Reflection = System.Reflection;

namespace TORLATIX.ValvaRia.DataService
{
    /// <summary>
    /// Finds a method name by walking the call stack, so helpers can tag trace, error and close
    /// calls with the operation that called them without being passed its name.
    /// </summary>
    internal static class CallingMethod
    {
        /// <summary>The name of the method <paramref name="depth"/> frames above the one that asks.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Of(int depth)
        {
            // Frame 0 is Of itself, hence the +1. With depth 1 from a helper, frame 1 is the
            // helper and frame 2 is its caller, whose name is returned. For example, operation X
            // calls BOM.MethodBase(), which calls Of(1), and StackFrame(2) is X.
            Reflection.MethodBase method = new StackFrame(depth + 1).GetMethod();
            // A depth past the top of the stack gives no method, and the result is then an empty
            // string rather than an exception.
            return method == null ? string.Empty : method.Name;
        }
    }

    internal static class BOM
    {
        /// <summary>
        /// NoInlining keeps this method as a frame of its own. If it were inlined into its caller,
        /// Of(1) would land one frame too high and return the caller's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string MethodBase() { return CallingMethod.Of(1); }
    }

    internal static class miscTools
    {
        /// <summary>
        /// Does the same lookup as BOM.MethodBase, reached through a nested class.
        /// </summary>
        internal static class MethodBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string GetCurrentMethod() { return CallingMethod.Of(1); }
        }
    }

    /// <summary>
    /// Each Get here returns string.Empty whatever the index, including negative or out-of-range
    /// ones, and nothing is looked up.
    /// </summary>
    internal static class EncodedStrings
    {
        internal static string Get(int index) { return string.Empty; }

        internal static class Table
        {
            internal static string Get(int index) { return string.Empty; }
        }
    }

    /// <summary>
    /// Like EncodedStrings.Get, the index is ignored.
    /// </summary>
    internal static class ProtectedStrings
    {
        internal static string Get(int index) { return string.Empty; }
    }

    /// <summary>
    /// Like EncodedStrings.Get, the index is ignored.
    /// </summary>
    internal static class ServiceStrings
    {
        internal static string Get(int index) { return string.Empty; }
    }

    /// <summary>The meta service's participant, function and terms of payment operations.</summary>
    internal static class SRC
    {
        /// <summary>
        /// Each value is an operation name fixed at compile time. Renaming an operation does not
        /// update it, unlike the names read from the stack above.
        /// </summary>
        internal const string MS_DELETEPARTFUNC = "DeletePartFunc";
        internal const string MS_DELETEPARTICIPANT = "DeleteParticipant";
        internal const string MS_DELETETERMSOFPAYMENT = "DeleteTermsOfPayment";
        internal const string MS_FINDPARTFUNCBYFUNCTION = "FindPartFuncByFunction";
        internal const string MS_FINDPARTFUNCBYPK = "FindPartFuncByPK";
        internal const string MS_FINDPARTFUNCBYTYPEFLAG = "FindPartFuncByTypeFlag";
        internal const string MS_FINDPARTHISTORYBYPK = "FindPartHistoryByPK";
        internal const string MS_FINDPARTHISTORYPARTICIPANTANDTYPEANDDATE = "FindPartHistoryByParticipantAndTypeAndDate";
        internal const string MS_FINDPARTHISTORYTYPEANDDATE = "FindPartHistoryByTypeAndDate";
        internal const string MS_FINDPARTICIPANTBYKEY = "FindParticipantByKey";
        internal const string MS_FINDPARTICIPANTBYPARTICIPANT = "FindParticipantByParticipant";
        internal const string MS_FINDPARTICIPANTBYPK = "FindParticipantByPK";
        internal const string MS_INSERTPARTFUNC = "InsertPartFunc";
        internal const string MS_INSERTPARTICIPANT = "InsertParticipant";
        internal const string MS_INSERTTERMSOFPAYMENT = "InsertTermsOfPayment";
        internal const string MS_NEWPARTFUNC1 = "NewPartFunc1";
        internal const string MS_NEWPARTFUNC2 = "NewPartFunc2";
        internal const string MS_NEWPARTICIPANT1 = "NewParticipant1";
        internal const string MS_NEWPARTICIPANT2 = "NewParticipant2";
        internal const string MS_PARTFUNCS = "PARTFUNCS";
        internal const string MS_PARTHISTS = "PARTHISTS";
        internal const string MS_PARTICIPANTNAVIGATORSHORTLIST = "PARTICIPANTNavigatorShortList";
        internal const string MS_PARTICIPANTS = "PARTICIPANTS";
        internal const string MS_PARTICIPANTTREEVIEWSHORTLIST = "PARTICIPANTTreeViewShortList";
        internal const string MS_UPDATEPARTFUNC = "UpdatePartFunc";
        internal const string MS_UPDATEPARTICIPANT = "UpdateParticipant";
        internal const string MS_UPDATETERMSOFPAYMENT = "UpdateTermsOfPayment";
    }

    /// <summary>The meta service's contact, operator and participant history operations.</summary>
    internal static class T
    {
        /// <summary>
        /// The part before the underscore groups the names by entity, and the value is the
        /// operation name; for example, Contact_Insert gives "InsertContact".
        /// </summary>
        internal const string Contact_CONTACTS = "CONTACTS";
        internal const string Contact_Delete = "DeleteContact";
        internal const string Contact_FindContactByContact = "FindContactByContact";
        internal const string Contact_FindContactByPK = "FindContactByPK";
        internal const string Contact_FindContactByParticipantAndContact = "FindContactByParticipantAndContact";
        internal const string Contact_Insert = "InsertContact";
        internal const string Contact_New1 = "NewContact1";
        internal const string Contact_New2 = "NewContact2";
        internal const string Contact_New3 = "NewContact3";
        internal const string Contact_Update = "UpdateContact";
        internal const string Operator_Delete = "DeleteOperator";
        internal const string Operator_FindOperatorByKey = "FindOperatorByKey";
        internal const string Operator_FindOperatorByOperator = "FindOperatorByOperator";
        internal const string Operator_FindOperatorByPK = "FindOperatorByPK";
        internal const string Operator_Insert = "InsertOperator";
        internal const string Operator_New1 = "NewOperator1";
        internal const string Operator_New2 = "NewOperator2";
        internal const string Operator_OPERATORNavigatorShortList = "OPERATORNavigatorShortList";
        internal const string Operator_OPERATORS = "OPERATORS";
        internal const string Operator_OPERATORTreeViewShortList = "OPERATORTreeViewShortList";
        internal const string Operator_Update = "UpdateOperator";
        internal const string PartHistory_Delete = "DeletePartHistory";
        internal const string PartHistory_Insert = "InsertPartHistory";
        internal const string PartHistory_New1 = "NewPartHistory1";
        internal const string PartHistory_New2 = "NewPartHistory2";
        internal const string PartHistory_New3 = "NewPartHistory3";
        internal const string PartHistory_Update = "UpdatePartHistory";
    }

    public sealed partial class CatalogService
    {
        /// <summary>
        /// Reading the property runs its getter as a method of its own, so Of(1) names the
        /// operation that read CLASSMETHOD. NoInlining on the getter keeps that frame in place.
        /// </summary>
        string CLASSMETHOD { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }

        /// <summary>
        /// These overloads take the MethodBase that an operation already holds and pass only its
        /// Name on to the string-named Trace, Error and Close.
        /// </summary>
        private void Trace(Reflection.MethodBase method, params object[] paramArray) { Trace(method.Name, paramArray); }
        private void Error(Reflection.MethodBase method, Exception err) { Error(method.Name, err); }
        /// <summary>
        /// Here force defaults to false. The MetaService and SystemService MethodBase overloads of
        /// Close require it.
        /// </summary>
        private void Close(Reflection.MethodBase method, bool force = false) { Close(method.Name, force); }
    }

    public sealed partial class MetaService
    {
        /// <summary>
        /// Uses the same stack lookup as CLASSMETHOD and gives the name of the MetaService method
        /// that reads METHOD_PATH.
        /// </summary>
        string METHOD_PATH { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }

        private void Trace(Reflection.MethodBase method, params object[] paramArray) { Trace(method.Name, paramArray); }
        private void Error(Reflection.MethodBase method, Exception err) { Error(method.Name, err); }
        private void Close(Reflection.MethodBase method, bool force) { Close(method.Name, force); }
        /// <summary>
        /// Numeric ids are logged as their decimal text, so 17 becomes "17".
        /// </summary>
        private void Trace(int method, params object[] paramArray) { Trace(method.ToString(), paramArray); }
        private void Error(int method, Exception err) { Error(method.ToString(), err); }
        private void Close(int method, bool force) { Close(method.ToString(), force); }
        /// <summary>
        /// Close without force is a non-forced close.
        /// </summary>
        private void Close(string method) { Close(method, false); }
    }

    public sealed partial class SystemService
    {
        /// <summary>
        /// ThisMethodName and GetMethodName both return the calling operation's name. Being static
        /// does not change the depth, because Of(1) skips GetMethodName's own frame in the same
        /// way.
        /// </summary>
        string ThisMethodName { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMethodName() { return CallingMethod.Of(1); }

        private void Trace(Reflection.MethodBase method, params object[] paramArray) { Trace(method.Name, paramArray); }
        private void Error(Reflection.MethodBase method, Exception err) { Error(method.Name, err); }
        private void Close(Reflection.MethodBase method, bool force) { Close(method.Name, force); }
        /// <summary>
        /// This Trace takes no name. Of(1) called from inside it names the operation that called
        /// Trace, and that name is passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Trace(params object[] paramArray) { Trace(CallingMethod.Of(1), paramArray); }
        /// <summary>
        /// Error likewise takes its name from the caller on the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Error(Exception err) { Error(CallingMethod.Of(1), err); }
        private void Close(string method) { Close(method, false); }
        /// <summary>
        /// Close with only force takes the caller's name from the stack, while Close(string) always
        /// passes force as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool force) { Close(CallingMethod.Of(1), force); }
    }

    public sealed partial class UserService
    {
        /// <summary>
        /// All three properties give the same result: the name of the UserService method that reads
        /// them.
        /// </summary>
        string ME { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }
        string TRACE_NODE { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }
        string TRACE_PRE { [MethodImpl(MethodImplOptions.NoInlining)] get { return CallingMethod.Of(1); } }

        private void Trace(Reflection.MethodBase method, params object[] paramArray) { Trace(method.Name, paramArray); }
        private void Error(Reflection.MethodBase method, Exception err) { Error(method.Name, err); }
        private void Close(Reflection.MethodBase method, bool force = false) { Close(method.Name, force); }
        /// <summary>
        /// As in SystemService, the Trace, Error and Close overloads that take no name read it from
        /// the stack. NoInlining on each keeps its own frame, so depth 1 lands on the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Trace(params object[] paramArray) { Trace(CallingMethod.Of(1), paramArray); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Error(Exception err) { Error(CallingMethod.Of(1), err); }
        private void Close(string method) { Close(method, false); }
        /// <summary>
        /// Close with no arguments is a non-forced close named after the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close() { Close(CallingMethod.Of(1), false); }
    }
}

namespace TORLATIX.Core.Utilities
{
    /// <summary>
    /// Exposes the same stack lookup under TORLATIX.Core.Utilities and returns the name of
    /// whichever method calls Get.
    /// </summary>
    internal static class MethodBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Get() { return TORLATIX.ValvaRia.DataService.CallingMethod.Of(1); }
    }
}
