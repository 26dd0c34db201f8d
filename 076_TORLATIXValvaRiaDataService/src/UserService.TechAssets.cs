/*
 * Exposes project history, project participant links (ProjectPX), tech assets and tech asset
 * participant links (TechAssetPX) as operations on UserService. Each operation wraps one static
 * business-layer call that runs against the shared m_entity context. Every method follows the same
 * sequence: pack its arguments into an object array for Trace under an EncodedStrings key, run the
 * business call in an inner try, pass any exception to Error and build an error-carrying result
 * from it, then call Close with the same key in a finally block. Insert, update and delete methods
 * also call Save by reference before Close, while queries and factories skip Save. Exceptions
 * thrown by Save or Close are not caught here and escape to the caller.
 */
namespace TORLATIX.ValvaRia.DataService
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Data.Tools;
    using System;
    using System.Data.Metadata.Edm;
    using System.Data.Entity.Core.Objects;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;

    public sealed partial class UserService : IUserService
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, never merged into a caller; every
        /// operation below carries the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertProjectHistory(ProjectHistory projectHistory)
        {
            // The argument array is built before any work, so the trace records the input even
            // when the insert later fails.
            object[] args = new object[] { projectHistory };
            this.Trace(EncodedStrings.Get(33412), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    // The insert goes through the generic BaseObjects helper rather than a
                    // ProjectHistory-specific method, passing the shared context so the new row
                    // joins whatever that context already tracks.
                    serviceReturn = BaseObjects.Insert(this.m_entity, projectHistory);
                }
                catch (Exception exception)
                {
                    // The same EncodedStrings key is used for Trace, Error and Close, which ties
                    // the start, failure and end of one call together; changing it in one place
                    // only would break that pairing.
                    this.Error(EncodedStrings.Get(33412), exception);
                    // On failure the caller still receives an ObjectState, built from the
                    // exception, rather than null, so callers check the state instead of catching
                    // exceptions.
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                // Save runs in the finally block whether or not the insert succeeded, so on
                // failure it receives the exception-built state. Because it takes the variable by
                // reference, it can replace the result that is finally returned.
                this.Save(ref serviceReturn);
                // Close comes after Save, so the end of the call is reported only once the save
                // step has run.
                this.Close(EncodedStrings.Get(33412), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Same sequence as InsertProjectHistory, except that the business call is
        /// BaseObjects.Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateProjectHistory(ProjectHistory projectHistory)
        {
            object[] args = new object[] { projectHistory };
            this.Trace(EncodedStrings.Get(33460), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    // Update shares the generic helper with Insert; only the method name differs,
                    // so any change to the wrapping must be made in both.
                    serviceReturn = BaseObjects.Update(this.m_entity, projectHistory);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33460), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(33460), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Unlike insert and update, delete carries undoPoint, user, workstation and options; all
        /// of them are traced and passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteProjectHistory(ProjectHistory projectHistory, DateTime undoPoint, string user, string workstation, int options)
        {
            object[] args = new object[] { projectHistory, undoPoint, user, workstation, options };
            this.Trace(EncodedStrings.Get(33508), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    // Delete is resolved on the ProjectHistory type itself rather than on
                    // BaseObjects, and the four extra arguments go straight through, so their
                    // meaning is defined entirely by ProjectHistory.Delete.
                    serviceReturn = ProjectHistory.Delete(this.m_entity, projectHistory, undoPoint, user, workstation, options);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33508), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                // As with insert, Save runs after a failed delete as well, receiving the
                // exception-built state.
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(33508), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Paged query: criteria and orderBy are handed over as strings and skip/take as counts, so
        /// filtering, sorting and paging happen in ProjectPX.PROJECTPXS, not here. No Save is
        /// called because nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPX PROJECTPXS(string criteria, string orderBy, int skip, int take)
        {
            object[] args = new object[] { criteria, orderBy, skip, take };
            this.Trace(EncodedStrings.Get(33556), args);
            ProjectPX serviceReturn = null;
            try
            {
                try
                {
                    // Whatever the static query returns is wrapped in a new ProjectPX, so the
                    // caller always gets a ProjectPX instance from the success path.
                    serviceReturn = new ProjectPX(ProjectPX.PROJECTPXS(this.m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33556), exception);
                    // The failure result is a ProjectPX built from the exception, not null, so
                    // callers of read methods must inspect the returned object to tell failure
                    // from success.
                    serviceReturn = new ProjectPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33556), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Looks up one ProjectPX by its Guid key; an empty Guid is passed through like any other
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPX FindProjectPXByPK(Guid pk)
        {
            object[] args = new object[] { pk };
            this.Trace(EncodedStrings.Get(33584), args);
            ProjectPX serviceReturn = null;
            try
            {
                try
                {
                    // The lookup result is wrapped in a new ProjectPX whether or not a row was
                    // found; what an unmatched key yields depends on ProjectPX.FindByPK and this
                    // constructor.
                    serviceReturn = new ProjectPX(ProjectPX.FindByPK(this.m_entity, pk));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33584), exception);
                    serviceReturn = new ProjectPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33584), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Lookup by the natural key of project, participant and asType rather than by primary key;
        /// NewProjectPX1 reuses the same query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPX FindProjectPXByProjectAndParticipant(Guid project, Guid participant, string asType)
        {
            object[] args = new object[] { project, participant, asType };
            this.Trace(EncodedStrings.Get(33626), args);
            ProjectPX serviceReturn = null;
            try
            {
                try
                {
                    // Shares the wrap-the-static-result pattern with FindProjectPXByPK, so a miss
                    // still comes back as a ProjectPX object.
                    serviceReturn = new ProjectPX(ProjectPX.FindByProjectAndParticipant(this.m_entity, project, participant, asType));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33626), exception);
                    serviceReturn = new ProjectPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33626), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Find-or-create: with seekFirst true an existing link for the same project, participant
        /// and asType is reused, otherwise a new in-memory ProjectPX is built. Nothing is written
        /// here; the caller must pass the result to InsertProjectPX to store it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPX NewProjectPX1(Guid project, Guid participant, string asType, bool seekFirst)
        {
            object[] args = new object[] { project, participant, asType, seekFirst };
            this.Trace(EncodedStrings.Get(33706), args);
            ProjectPX serviceReturn = null;
            try
            {
                try
                {
                    // When seekFirst is false this block is skipped and serviceReturn is still
                    // null at the validity check below, so the outcome then rests on how
                    // BaseObjects.IsValid treats null.
                    if (seekFirst)
                    {
                        serviceReturn = new ProjectPX(ProjectPX.FindByProjectAndParticipant(this.m_entity, project, participant, asType));
                    }
                    // A lookup that finds nothing still yields a wrapper object, so a null test
                    // would not detect a miss; IsValid is what decides whether the found object is
                    // kept.
                    if (!BaseObjects.IsValid(serviceReturn))
                    {
                        // Fallback construction from the three key values; it replaces the invalid
                        // lookup result entirely.
                        serviceReturn = new ProjectPX(project, participant, asType);
                    }
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33706), exception);
                    serviceReturn = new ProjectPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33706), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Wraps an existing data-layer PROJECTPX entity in the business ProjectPX type without
        /// touching the database; the fully qualified name separates the EF type from the business
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPX NewProjectPX2(TORLATIX.ValvaRia.Data.EF.PROJECTPX _object)
        {
            object[] args = new object[] { _object };
            this.Trace(EncodedStrings.Get(33740), args);
            ProjectPX serviceReturn = null;
            try
            {
                try
                {
                    // Construction is the only step that can fail here, and any exception is
                    // reported through the usual ProjectPX-from-exception result.
                    serviceReturn = new ProjectPX(_object);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33740), exception);
                    serviceReturn = new ProjectPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33740), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Insert counterpart for ProjectPX, using the same BaseObjects.Insert, Save and Close
        /// sequence as InsertProjectHistory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertProjectPX(ProjectPX projectPX)
        {
            object[] args = new object[] { projectPX };
            this.Trace(EncodedStrings.Get(33774), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = BaseObjects.Insert(this.m_entity, projectPX);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33774), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(33774), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Update counterpart for ProjectPX; as with the other writes, Save sees the result even
        /// when the update threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateProjectPX(ProjectPX projectPX)
        {
            object[] args = new object[] { projectPX };
            this.Trace(EncodedStrings.Get(33812), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = BaseObjects.Update(this.m_entity, projectPX);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33812), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(33812), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Delete for ProjectPX, passing undoPoint, user, workstation and options through to the
        /// type's own Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteProjectPX(ProjectPX projectPX, DateTime undoPoint, string user, string workstation, int options)
        {
            object[] args = new object[] { projectPX, undoPoint, user, workstation, options };
            this.Trace(EncodedStrings.Get(33850), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    // Deletion is delegated to ProjectPX.Delete rather than BaseObjects, so any
                    // cascade or undo handling belongs to that method.
                    serviceReturn = ProjectPX.Delete(this.m_entity, projectPX, undoPoint, user, workstation, options);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33850), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(33850), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Paged query for tech assets; the operation name matches the static TechAsset.TECHASSTS
        /// it forwards to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAsset TECHASSTS(string criteria, string orderBy, int skip, int take)
        {
            object[] args = new object[] { criteria, orderBy, skip, take };
            this.Trace(EncodedStrings.Get(33888), args);
            TechAsset serviceReturn = null;
            try
            {
                try
                {
                    // Same wrapping as the ProjectPX query: the raw query result becomes the
                    // content of a new TechAsset.
                    serviceReturn = new TechAsset(TechAsset.TECHASSTS(this.m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33888), exception);
                    serviceReturn = new TechAsset(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33888), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Returns a plain array for a navigator list instead of a wrapper object, with the same
        /// criteria, orderBy, skip and take inputs as TECHASSTS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] TECHASSTNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            object[] args = new object[] { criteria, orderBy, skip, take };
            this.Trace(EncodedStrings.Get(33914), args);
            NavigatorObjects[] serviceReturn = null;
            try
            {
                try
                {
                    // The array from TechAsset.NavigatorShortList is returned as is, with no
                    // copying or wrapping in this method.
                    serviceReturn = TechAsset.NavigatorShortList(this.m_entity, criteria, orderBy, skip, take);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33914), exception);
                    // Unlike the wrapper-returning reads, a failure here leaves the caller with
                    // null, so after the error is logged a null result is the only sign of
                    // failure.
                    serviceReturn = null;
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33914), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Tree-view version of the short list, built the same way as TECHASSTNavigatorShortList
        /// but returning TreeViewObjects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeViewObjects[] TECHASSTTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            object[] args = new object[] { criteria, orderBy, skip, take };
            this.Trace(EncodedStrings.Get(33974), args);
            TreeViewObjects[] serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = TechAsset.TreeViewShortList(this.m_entity, criteria, orderBy, skip, take);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(33974), exception);
                    // As with the navigator list, failure is signalled to the caller only by a
                    // null array.
                    serviceReturn = null;
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(33974), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Primary-key lookup for a TechAsset; a miss still returns a TechAsset wrapper rather than
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAsset FindTechAssetByPK(Guid pk)
        {
            object[] args = new object[] { pk };
            this.Trace(EncodedStrings.Get(34032), args);
            TechAsset serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = new TechAsset(TechAsset.FindByPK(this.m_entity, pk));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34032), exception);
                    serviceReturn = new TechAsset(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34032), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Lookup by the string key that NewTechAsset1 also uses for its find-or-create search.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAsset FindTechAssetByKey(string key)
        {
            object[] args = new object[] { key };
            this.Trace(EncodedStrings.Get(34074), args);
            TechAsset serviceReturn = null;
            try
            {
                try
                {
                    // The key string is passed unchanged to TechAsset.FindByKey, so null or empty
                    // keys are handled, or rejected, there.
                    serviceReturn = new TechAsset(TechAsset.FindByKey(this.m_entity, key));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34074), exception);
                    serviceReturn = new TechAsset(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34074), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Find-or-create for tech assets keyed by key only; type is used only when a new TechAsset
        /// has to be built, so an existing asset found by key is returned even if its type differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAsset NewTechAsset1(string key, string type, bool seekFirst)
        {
            object[] args = new object[] { key, type, seekFirst };
            this.Trace(EncodedStrings.Get(34118), args);
            TechAsset serviceReturn = null;
            try
            {
                try
                {
                    // With seekFirst false no lookup happens and serviceReturn stays null going
                    // into the validity check.
                    if (seekFirst)
                    {
                        serviceReturn = new TechAsset(TechAsset.FindByKey(this.m_entity, key));
                    }
                    // IsValid separates a real hit from the wrapper produced by a miss; only an
                    // invalid result is replaced.
                    if (!BaseObjects.IsValid(serviceReturn))
                    {
                        // The new TechAsset exists only in memory until it is passed to
                        // InsertTechAsset.
                        serviceReturn = new TechAsset(key, type);
                    }
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34118), exception);
                    serviceReturn = new TechAsset(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34118), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Wraps a data-layer TECHASST entity in the business TechAsset type without any database
        /// access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAsset NewTechAsset2(TORLATIX.ValvaRia.Data.EF.TECHASST _object)
        {
            object[] args = new object[] { _object };
            this.Trace(EncodedStrings.Get(34152), args);
            TechAsset serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = new TechAsset(_object);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34152), exception);
                    serviceReturn = new TechAsset(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34152), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Insert for tech assets, following the same BaseObjects.Insert, Save and Close order as
        /// the other inserts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertTechAsset(TechAsset techAsset)
        {
            object[] args = new object[] { techAsset };
            this.Trace(EncodedStrings.Get(34186), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = BaseObjects.Insert(this.m_entity, techAsset);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34186), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(34186), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Update for tech assets; Save runs afterwards even if BaseObjects.Update threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateTechAsset(TechAsset techAsset)
        {
            object[] args = new object[] { techAsset };
            this.Trace(EncodedStrings.Get(34224), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = BaseObjects.Update(this.m_entity, techAsset);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34224), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(34224), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Delete for tech assets; the undo, user, workstation and options values go through
        /// unchanged to TechAsset.Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteTechAsset(TechAsset techAsset, DateTime undoPoint, string user, string workstation, int options)
        {
            object[] args = new object[] { techAsset, undoPoint, user, workstation, options };
            this.Trace(EncodedStrings.Get(34262), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = TechAsset.Delete(this.m_entity, techAsset, undoPoint, user, workstation, options);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34262), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(34262), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Paged query for tech asset participant links, forwarding to TechAssetPX.TAPXS and
        /// wrapping the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAssetPX TAPXS(string criteria, string orderBy, int skip, int take)
        {
            object[] args = new object[] { criteria, orderBy, skip, take };
            this.Trace(EncodedStrings.Get(34300), args);
            TechAssetPX serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = new TechAssetPX(TechAssetPX.TAPXS(this.m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34300), exception);
                    serviceReturn = new TechAssetPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34300), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Primary-key lookup for a TechAssetPX, with the usual wrapper-on-miss and
        /// wrapper-on-error results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAssetPX FindTechAssetPXByPK(Guid pk)
        {
            object[] args = new object[] { pk };
            this.Trace(EncodedStrings.Get(34318), args);
            TechAssetPX serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = new TechAssetPX(TechAssetPX.FindByPK(this.m_entity, pk));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34318), exception);
                    serviceReturn = new TechAssetPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34318), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// The service name says participant, but the business call it forwards to is
        /// FindByTechAssetAndParticipantType, which also takes asType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAssetPX FindTechAssetPXByTechAssetAndParticipant(Guid techAsset, Guid participant, string asType)
        {
            object[] args = new object[] { techAsset, participant, asType };
            this.Trace(EncodedStrings.Get(34364), args);
            TechAssetPX serviceReturn = null;
            try
            {
                try
                {
                    // The same static lookup is reused by NewTechAssetPX1, so both operations
                    // match links identically.
                    serviceReturn = new TechAssetPX(TechAssetPX.FindByTechAssetAndParticipantType(this.m_entity, techAsset, participant, asType));
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34364), exception);
                    serviceReturn = new TechAssetPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34364), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Find-or-create for tech asset participant links, mirroring NewProjectPX1 with a tech
        /// asset Guid in place of the project Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAssetPX NewTechAssetPX1(Guid techAsset, Guid participant, string asType, bool seekFirst)
        {
            object[] args = new object[] { techAsset, participant, asType, seekFirst };
            this.Trace(EncodedStrings.Get(34452), args);
            TechAssetPX serviceReturn = null;
            try
            {
                try
                {
                    if (seekFirst)
                    {
                        serviceReturn = new TechAssetPX(TechAssetPX.FindByTechAssetAndParticipantType(this.m_entity, techAsset, participant, asType));
                    }
                    // A miss or a skipped lookup (seekFirst false, serviceReturn still null) both
                    // reach this check, and an invalid result is replaced by a new link built from
                    // the three key values.
                    if (!BaseObjects.IsValid(serviceReturn))
                    {
                        serviceReturn = new TechAssetPX(techAsset, participant, asType);
                    }
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34452), exception);
                    serviceReturn = new TechAssetPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34452), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Wraps a data-layer TAPX entity in the business TechAssetPX type; no lookup or save takes
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TechAssetPX NewTechAssetPX2(TORLATIX.ValvaRia.Data.EF.TAPX _object)
        {
            object[] args = new object[] { _object };
            this.Trace(EncodedStrings.Get(34490), args);
            TechAssetPX serviceReturn = null;
            try
            {
                try
                {
                    serviceReturn = new TechAssetPX(_object);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34490), exception);
                    serviceReturn = new TechAssetPX(exception);
                }
            }
            finally
            {
                this.Close(EncodedStrings.Get(34490), false);
            }
            return serviceReturn;
        }

        /// <summary>
        /// Insert for tech asset participant links, the final write operation here and built on the
        /// same sequence as the other inserts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertTechAssetPX(TechAssetPX techAssetPX)
        {
            object[] args = new object[] { techAssetPX };
            this.Trace(EncodedStrings.Get(34528), args);
            ObjectState serviceReturn = null;
            try
            {
                try
                {
                    // The TechAssetPX is inserted through the generic helper, so building it with
                    // NewTechAssetPX1 or NewTechAssetPX2 beforehand is the caller's step.
                    serviceReturn = BaseObjects.Insert(this.m_entity, techAssetPX);
                }
                catch (Exception exception)
                {
                    this.Error(EncodedStrings.Get(34528), exception);
                    serviceReturn = new ObjectState(exception);
                }
            }
            finally
            {
                // Save receives the insert result, or the exception-built state, by reference
                // before Close ends the call.
                this.Save(ref serviceReturn);
                this.Close(EncodedStrings.Get(34528), false);
            }
            return serviceReturn;
        }
    }
}
