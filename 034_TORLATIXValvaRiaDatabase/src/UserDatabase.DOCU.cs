/*
 * Lists, looks up and creates DOCU records and their Docu business wrappers for UserDatabase, over
 * the shared m_entity context. Each method passes its arguments to a static Docu member and
 * records the outcome in CurrentState: success with the row count for lists, the wrapper's own
 * ObjectState for single records, or the caught exception. It then calls DetectError with its
 * label and arguments, on the success path and on the failure path. A failure is not rethrown. The
 * method returns null and leaves the error in CurrentState, so callers must check that state.
 * InstallCallBacks is reached only when a wrapper was built.
 */
using TORLATIX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        /// <summary>
        /// Returns the raw DOCU entities that match criteria, ordered by orderBy, with skip and
        /// take passed through unchanged. The success state carries the array length, so twelve
        /// rows give ObjectState(true, 12).
        /// </summary>
        public DOCU[] DOCUS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            DOCU[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Docu.DOCUS(this.m_entity, criteria, orderBy, skip, take);
                // If the query returns null, reading Length throws here. The catch turns that into
                // an error state, and the method returns null.
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // This runs after both the try and the catch path, so it always sees the CurrentState
            // just assigned.
            DetectError("DOCUS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Same flow as DOCUS, but it returns the NavigatorObjects projection from
        /// Docu.NavigatorShortList instead of full entities.
        /// </summary>
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] DOCUNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TORLATIX.ValvaRia.Business.NavigatorObjects[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Docu.NavigatorShortList(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("DOCUNavigatorShortList()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Same flow again, returning the TreeViewObjects projection from Docu.TreeViewShortList.
        /// </summary>
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] DOCUTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TORLATIX.ValvaRia.Business.TreeViewObjects[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.Docu.TreeViewShortList(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("DOCUTreeViewShortList()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a new Docu. If the lookup or the constructor throws, f
        /// stays null and InstallCallBacks is skipped.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Docu FindDocuByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business.Docu f = null;
            try
            {
                f = new Docu(TORLATIX.ValvaRia.Business.Docu.FindByPK(m_entity, pk));
                // The state is taken from the wrapper rather than set to a fixed success value, so
                // callers see whatever ObjectState the Docu constructor produced.
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindDocuByPK()", pk);
            return f;
        }
        /// <summary>
        /// Searches by the pair of file name and path, then wraps the result the same way
        /// FindDocuByPK does.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Docu FindDocuByNameAndPath(string fileName, string filePath)
        {
            Docu f = null;
            try
            {
                f = new Docu(TORLATIX.ValvaRia.Business.Docu.FindByNameAndPath(m_entity, fileName, filePath));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindDocuByNameAndPath()", fileName, filePath);
            return f;
        }
        /// <summary>
        /// Returns an existing Docu when seekFirst finds one that DetectDeleted accepts. Otherwise
        /// it returns a new Docu built from fileName, filePath and type.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Docu NewDocu(string fileName = "New Document", string filePath = null, string type = "UKN", bool seekFirst = false, Guid? foreignKey = null)
        {
            TORLATIX.ValvaRia.Business.Docu f = null;
            try
            {
                if (seekFirst)
                {
                    // A given foreign key takes priority, and fileName and filePath are then not
                    // used for the search.
                    if (foreignKey != null)
                    {
                        f = new TORLATIX.ValvaRia.Business.Docu(TORLATIX.ValvaRia.Business.Docu.FindByForeignKey(this.m_entity, (System.Guid)foreignKey));
                    }
                    else
                    {
                        f = new TORLATIX.ValvaRia.Business.Docu(TORLATIX.ValvaRia.Business.Docu.FindByNameAndPath(this.m_entity, fileName, filePath));
                    }
                }
                // The found object is kept only when DetectDeleted returns true. With seekFirst
                // false, f is still null at this point. Whenever the check returns false, a fresh
                // Docu replaces f. foreignKey serves only the search and is not passed to the new
                // Docu.
                if (DetectDeleted("NewDocu()", f)) { }
                else { f = new TORLATIX.ValvaRia.Business.Docu(fileName, filePath, type); }
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewDocu()", fileName, filePath, type, seekFirst);
            return f;
        }
        /// <summary>
        /// Wraps a DOCU entity the caller already holds in a Docu business object, without any
        /// query.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Docu NewDocu(DOCU obj)
        {
            TORLATIX.ValvaRia.Business.Docu f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business.Docu(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewDocu()", obj);
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a DOCU entity into a Docu business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.Docu Cast(DOCU obj)
        {
            // State handling and callbacks come from NewDocu(DOCU), so a failed cast also returns
            // null with an error state.
            return NewDocu(obj);
        }
    }
}
