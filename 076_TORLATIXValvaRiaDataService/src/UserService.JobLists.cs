/*
 * Exposes job reads as service calls: a paged job query, a navigator short list and a tree-view
 * short list. Each one forwards criteria, orderBy, skip and take, together with the session's
 * m_entity, to a static Job method. Every call is traced first and closed in finally, so Close
 * runs whether the query succeeds or throws.
 */
using System;

namespace TORLATIX.ValvaRia.DataService {
	partial class UserService {

        public TORLATIX.ValvaRia.Business.Job JOBS(string criteria, string orderBy, int skip, int take)
        {
            Trace(nameof(JOBS),criteria,orderBy,skip,take);
            TORLATIX.ValvaRia.Business.Job __result = null;
            try {
                // If the query or the wrapping throws, the catch below builds the Job from the
                // exception. A query failure therefore reaches the caller as a Job value, not as a
                // fault.
                __result = new TORLATIX.ValvaRia.Business.Job(TORLATIX.ValvaRia.Business.Job.JOBS(m_entity, criteria, orderBy, skip, take));
            } catch(Exception ex) {
                Error(nameof(JOBS), ex);
            	__result = new TORLATIX.ValvaRia.Business.Job(ex);
            } finally {
                Close(nameof(JOBS),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.NavigatorObjects[] JOBNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(nameof(JOBNavigatorShortList),criteria,orderBy,skip,take);
            TORLATIX.ValvaRia.Business.NavigatorObjects[] __result = null;
            try {
                __result = TORLATIX.ValvaRia.Business.Job.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            } catch(Exception ex) {
                Error(nameof(JOBNavigatorShortList), ex);
            	// Unlike JOBS, the short lists carry no error object. A failure yields null, so
            	// callers cannot tell it apart from a null returned by the business call itself.
            	__result = null;
            } finally {
                Close(nameof(JOBNavigatorShortList),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.TreeViewObjects[] JOBTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(nameof(JOBTreeViewShortList),criteria,orderBy,skip,take);
            TORLATIX.ValvaRia.Business.TreeViewObjects[] __result = null;
            try {
                __result = TORLATIX.ValvaRia.Business.Job.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            } catch(Exception ex) {
                Error(nameof(JOBTreeViewShortList), ex);
            	__result = null;
            } finally {
                Close(nameof(JOBTreeViewShortList),false);
            }
            return __result;
        }
	}
}
