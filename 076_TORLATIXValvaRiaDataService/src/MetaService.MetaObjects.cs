/*
 * Lets callers look up, build, insert, update and delete meta columns, meta indexes, meta objects
 * and MLsUdc records on the MetaService partial class. Each method hands its arguments to static
 * calls on the business types or BaseObjects, together with the m_entity member that all of them
 * share. The insert, update and delete methods call Save and then Close in finally. The query,
 * find and New methods call only Close. The New…1 methods can look for an existing record before
 * building an unsaved one, and storing that one is left to the matching Insert method.
 */
namespace TORLATIX.ValvaRia.DataService
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    
    using System;
    using System.ServiceModel;
    using System.Data.Entity;
    using System.Runtime.CompilerServices;
    using CD_256;
    
    
    public sealed partial class MetaService : IMetaService
    {
        /// <summary>
        /// Every method here has the same shape. It traces the arguments, does the work inside try,
        /// turns any exception into the returned object, then cleans up in finally. One value goes
        /// to Trace, Error and Close within a method, so the three entries belong to the same call.
        /// Keep them matching when copying a method. NoInlining keeps each method as its own stack
        /// frame.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertMetaColumn(MetaColumn metaColumn)
        {
            // The arguments are traced before any work, so they are recorded even when the call
            // fails.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15202), new object[] {
                        metaColumn});
            // Starts as null and is assigned in either try or catch. If BaseObjects.Insert itself
            // returns null, that null is what Save receives in finally.
            ObjectState result = null;
            try
            {
                // BaseObjects.Insert gets the shared m_entity and the column, and whatever
                // ObjectState it returns goes on to Save in finally.
                result = BaseObjects.Insert(m_entity, metaColumn);
            }
            catch (Exception exception)
            {
                // The exception is logged and then handed back inside an ObjectState. The caller
                // gets a status object rather than a thrown error.
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15202), exception);
                // This branch uses new, so on the failure path Save always gets a non-null
                // ObjectState that carries the exception.
                result = new ObjectState(exception);
            }
            finally
            {
                // Save sits in finally, so it runs after a failed Insert as well as a successful
                // one. If Save or Close throws here, that exception leaves the method and the
                // ObjectState is not returned.
                Save(ref result);
                // Close always comes after Save, on the success path and on the failure path.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15202), false);
            }
            // Save takes result by ref, so the object returned here may be one that Save put in
            // its place rather than the one Insert produced.
            return result;
        }
        
        /// <summary>
        /// Update follows the same finally order as Insert: Save on every path, then Close.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateMetaColumn(MetaColumn metaColumn)
        {
            // The numeric argument differs from InsertMetaColumn's and appears unchanged in Error
            // and Close below, so change all three together.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15242), new object[] {
                        metaColumn});
            ObjectState result = null;
            try
            {
                // Goes through the same BaseObjects helper and m_entity as the insert, so any
                // state m_entity holds is shared between the two calls.
                result = BaseObjects.Update(m_entity, metaColumn);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15242), exception);
                // A failed update still yields an ObjectState, which Save then receives by ref in
                // finally.
                result = new ObjectState(exception);
            }
            finally
            {
                // result goes by ref, so Save can change the ObjectState that reaches the caller.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15242), false);
            }
            return result;
        }
        
        /// <summary>
        /// Removes a meta column through MetaColumn.Delete rather than BaseObjects, forwarding the
        /// undo point, user, workstation and option flags, and saves on every path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteMetaColumn(MetaColumn metaColumn, DateTime undoPoint, string user, string workstation, int options)
        {
            // All five arguments are traced, user and workstation included, before the delete is
            // tried. A failed delete therefore still leaves a record of who asked for it.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15282), new object[] {
                        metaColumn, 
                        undoPoint, 
                        user, 
                        workstation, 
                        options});
            // Starts as null. The delete call and the catch branch are the only places that assign
            // it before Save.
            ObjectState result = null;
            try
            {
                // The last argument is always null here; undoPoint, user, workstation and options
                // pass through unchanged.
                result = MetaColumn.Delete(m_entity, metaColumn, undoPoint, user, workstation, options, default(Nullable<Guid>));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15282), exception);
                // On failure Save receives an ObjectState built from the exception, never a null.
                result = new ObjectState(exception);
            }
            finally
            {
                // Deletes save in finally just like inserts and updates.
                Save(ref result);
                // Close takes the same numeric argument as Trace and Error above. Like every Close
                // call in this file, it passes false.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15282), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns a page of meta indexes for a criteria string, an ordering, a skip and a take,
        /// wrapped in one MetaIndex object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex METAIDXS(string criteria, string orderBy, int skip, int take)
        {
            // skip and take are traced as given. They are not checked here, so negative or zero
            // values go straight to MetaIndex.METAIDXS.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15322), new object[] {
                        criteria, 
                        orderBy, 
                        skip, 
                        take});
            // Whenever the method returns normally this is non-null: it wraps either the query
            // result or the caught exception.
            MetaIndex result = null;
            try
            {
                // The static query result is wrapped in a new MetaIndex, with criteria, orderBy,
                // skip and take passed through unchanged. Read-only calls like this one have no
                // Save in their finally block.
                result = new MetaIndex(MetaIndex.METAIDXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15322), exception);
                // On failure the caller still gets a MetaIndex, built from the exception, instead
                // of an error.
                result = new MetaIndex(exception);
            }
            finally
            {
                // Only Close runs in finally. Nothing from this query is passed to Save.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15322), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up one meta index by its Guid primary key and wraps the result in a new MetaIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex FindMetaIndexByPK(Guid pk)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15346), new object[] {
                        pk});
            MetaIndex result = null;
            try
            {
                // The lookup result goes straight into the MetaIndex constructor. What a missing
                // key produces depends on FindByPK and that constructor, not on code here.
                result = new MetaIndex(MetaIndex.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15346), exception);
                // Any exception from the lookup or the constructor ends up here as a MetaIndex
                // that carries the exception.
                result = new MetaIndex(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15346), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a meta index by its object index value. Unlike the other lookups, this one
        /// takes an untyped argument.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex FindMetaIndexByObjectIndex(object objectIndex)
        {
            // objectIndex is traced as an object, so the trace shows whatever runtime value the
            // caller passed.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15388), new object[] {
                        objectIndex});
            MetaIndex result = null;
            try
            {
                // objectIndex is typed object here, while NewMetaIndex1 passes a string
                // objectIndex to the same lookup.
                result = new MetaIndex(MetaIndex.FindByObjectIndex(m_entity, objectIndex));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15388), exception);
                result = new MetaIndex(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15388), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a meta index by three pairs of table-directory and reference Guids, all passed
        /// on in the order received.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex FindMetaIndexByObjectReference(Guid objTableDir, Guid objRef, Guid insTableDir, Guid insRef, Guid obsTableDir, Guid obsRef)
        {
            // All six Guids are traced before the lookup, so a failed call still shows every pair
            // it was asked for.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15448), new object[] {
                        objTableDir, 
                        objRef, 
                        insTableDir, 
                        insRef, 
                        obsTableDir, 
                        obsRef});
            MetaIndex result = null;
            try
            {
                // The three TableDir/Ref pairs go to the lookup in the order they were received.
                result = new MetaIndex(MetaIndex.FindByObjectReference(m_entity, objTableDir, objRef, insTableDir, insRef, obsTableDir, obsRef));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15448), exception);
                result = new MetaIndex(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15448), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns an existing meta index or a fresh unsaved one. seekFirst decides whether the
        /// existing one is looked for first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex NewMetaIndex1(Guid tableDir, Guid objectId, string objectIndex, bool seekFirst)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15516), new object[] {
                        tableDir, 
                        objectId, 
                        objectIndex, 
                        seekFirst});
            // Starts as null so that the IsValid check below can tell "no usable lookup result"
            // apart from a found record.
            MetaIndex result = null;
            try
            {
                // With seekFirst, a record already stored under this objectIndex is returned in
                // place of a new one. tableDir and objectId play no part in the lookup.
                if ((seekFirst == true))
                {
                    // Example: seekFirst true and an objectIndex already stored gives the stored
                    // record whenever IsValid accepts it. The tableDir and objectId passed in are
                    // then not used.
                    result = new MetaIndex(MetaIndex.FindByObjectIndex(m_entity, objectIndex));
                }
                // With seekFirst false, result is still null at this point, so IsValid alone
                // decides whether a new record is built. Any lookup result that IsValid rejects is
                // replaced as well.
                if (BaseObjects.IsValid(result) == false)
                {
                    // The new MetaIndex is only constructed here; nothing is inserted or saved.
                    // The caller passes it to InsertMetaIndex to store it.
                    result = new MetaIndex(tableDir, objectId, objectIndex);
                }
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15516), exception);
                // If either the lookup or the constructor throws, the caller gets neither a found
                // nor a new record, only a MetaIndex that carries the exception.
                result = new MetaIndex(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15516), false);
            }
            return result;
        }
        
        /// <summary>
        /// Wraps an already loaded METAIDX in a MetaIndex without touching the database.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaIndex NewMetaIndex2(METAIDX _object)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15550), new object[] {
                        _object});
            MetaIndex result = null;
            try
            {
                // Wraps the given METAIDX directly, with no database lookup.
                result = new MetaIndex(_object);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15550), exception);
                result = new MetaIndex(exception);
            }
            finally
            {
                // No Save here: this method writes nothing, so only Close runs.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15550), false);
            }
            return result;
        }
        
        /// <summary>
        /// Stores a meta index, usually one built by NewMetaIndex1 or NewMetaIndex2, and then saves
        /// on every path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertMetaIndex(MetaIndex metaIndex)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15584), new object[] {
                        metaIndex});
            // Starts as null. Either the insert result or the exception wrapper replaces it before
            // Save.
            ObjectState result = null;
            try
            {
                // Stored through the shared BaseObjects path, the same one used for columns and
                // objects.
                result = BaseObjects.Insert(m_entity, metaIndex);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15584), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // Save receives result by ref after a successful insert and after a failed one
                // alike, so it can change what the caller gets back.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15584), false);
            }
            return result;
        }
        
        /// <summary>
        /// Writes changes to an existing meta index through BaseObjects.Update and saves on every
        /// path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateMetaIndex(MetaIndex metaIndex)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15622), new object[] {
                        metaIndex});
            ObjectState result = null;
            try
            {
                // Uses the same m_entity and BaseObjects helper as InsertMetaIndex, differing only
                // in calling Update.
                result = BaseObjects.Update(m_entity, metaIndex);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15622), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15622), false);
            }
            return result;
        }
        
        /// <summary>
        /// Deletes a meta index through MetaIndex.Delete with the same undo point, user,
        /// workstation and options arguments as the other delete methods.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteMetaIndex(MetaIndex metaIndex, DateTime undoPoint, string user, string workstation, int options)
        {
            // The five arguments are traced in the order they are then passed to MetaIndex.Delete.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15660), new object[] {
                        metaIndex, 
                        undoPoint, 
                        user, 
                        workstation, 
                        options});
            ObjectState result = null;
            try
            {
                // As in DeleteMetaColumn, the last argument is always null.
                result = MetaIndex.Delete(m_entity, metaIndex, undoPoint, user, workstation, options, default(Nullable<Guid>));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15660), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // A delete saves in finally just as an insert does, so a failed delete still
                // reaches Save, carrying the exception in result.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15660), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns a page of meta objects for criteria, ordering, skip and take, wrapped in one
        /// MetaObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject METAOBJS(string criteria, string orderBy, int skip, int take)
        {
            // The four query arguments are traced unchanged, before MetaObject.METAOBJS sees them.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15698), new object[] {
                        criteria, 
                        orderBy, 
                        skip, 
                        take});
            MetaObject result = null;
            try
            {
                // Same wrapping as METAIDXS: query result in, MetaObject out, and no Save on this
                // read-only path.
                result = new MetaObject(MetaObject.METAOBJS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15698), exception);
                // A failed query gives back a MetaObject built from the exception, so the caller
                // gets the same type on both paths.
                result = new MetaObject(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15698), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up one meta object by its Guid primary key and wraps the result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject FindMetaObjectByPK(Guid pk)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15722), new object[] {
                        pk});
            MetaObject result = null;
            try
            {
                // What a missing primary key produces is decided by FindByPK and the MetaObject
                // constructor. This method only wraps what comes back.
                result = new MetaObject(MetaObject.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15722), exception);
                result = new MetaObject(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15722), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a meta object by key alone, with no project given.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject FindMetaObjectByKey(string key)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15766), new object[] {
                        key});
            MetaObject result = null;
            try
            {
                // Only the key reaches the lookup. When a key has to be narrowed to one project,
                // use FindMetaObjectByProjectAndKey.
                result = new MetaObject(MetaObject.FindByKey(m_entity, key));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15766), exception);
                result = new MetaObject(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15766), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a meta object by a project Guid and a key together.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject FindMetaObjectByProjectAndKey(Guid project, string key)
        {
            // Both the project and the key are traced, so a failed lookup shows which project it
            // was limited to.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15812), new object[] {
                        project, 
                        key});
            MetaObject result = null;
            try
            {
                // The key lookup is limited to the given project, unlike FindMetaObjectByKey.
                result = new MetaObject(MetaObject.FindByProjectAndKey(m_entity, project, key));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15812), exception);
                result = new MetaObject(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15812), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns an existing meta object found by key, or a fresh unsaved one when none is found
        /// or seekFirst is false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject NewMetaObject1(Guid primaryKey, Guid objectId, string key, bool seekFirst)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15878), new object[] {
                        primaryKey, 
                        objectId, 
                        key, 
                        seekFirst});
            // Starts as null so that IsValid below only sees a lookup result when seekFirst was
            // true.
            MetaObject result = null;
            try
            {
                // The seek uses the key only and does not look at any project. primaryKey and
                // objectId are used only when a new MetaObject is built.
                if ((seekFirst == true))
                {
                    // Example: seekFirst true with a key already stored returns that stored object
                    // whenever IsValid accepts it. primaryKey and objectId are then ignored, even
                    // if they differ from the stored values.
                    result = new MetaObject(MetaObject.FindByKey(m_entity, key));
                }
                if (BaseObjects.IsValid(result) == false)
                {
                    // Constructed but not stored; InsertMetaObject does the storing.
                    result = new MetaObject(primaryKey, objectId, key);
                }
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15878), exception);
                // The exception wrapper replaces both the lookup result and any new object, so no
                // half-built MetaObject is returned.
                result = new MetaObject(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15878), false);
            }
            return result;
        }
        
        /// <summary>
        /// Wraps an already loaded METAOBJ in a MetaObject and writes nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MetaObject NewMetaObject2(METAOBJ _object)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15914), new object[] {
                        _object});
            MetaObject result = null;
            try
            {
                // Wraps the given METAOBJ with no database lookup.
                result = new MetaObject(_object);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15914), exception);
                result = new MetaObject(exception);
            }
            finally
            {
                // Only Close runs here. Storing the wrapped object needs a separate call to
                // InsertMetaObject.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15914), false);
            }
            return result;
        }
        
        /// <summary>
        /// Stores a meta object through BaseObjects.Insert and saves on every path, just as the
        /// column and index inserts do.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertMetaObject(MetaObject metaObject)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15950), new object[] {
                        metaObject});
            ObjectState result = null;
            try
            {
                // The object passed in goes to BaseObjects.Insert unchanged. The ObjectState it
                // returns then goes to Save by ref.
                result = BaseObjects.Insert(m_entity, metaObject);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15950), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // Save comes before Close here as well. It receives result by ref and may replace
                // what the caller gets.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15950), false);
            }
            return result;
        }
        
        /// <summary>
        /// Writes changes to a meta object through BaseObjects.Update and saves on every path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateMetaObject(MetaObject metaObject)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15990), new object[] {
                        metaObject});
            ObjectState result = null;
            try
            {
                // Same BaseObjects helper and m_entity as InsertMetaObject, but calling Update.
                result = BaseObjects.Update(m_entity, metaObject);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15990), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15990), false);
            }
            return result;
        }
        
        /// <summary>
        /// Deletes a meta object through MetaObject.Delete, forwarding the undo point, user,
        /// workstation and options.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteMetaObject(MetaObject metaObject, DateTime undoPoint, string user, string workstation, int options)
        {
            // All five arguments are traced first, in the same order MetaObject.Delete receives
            // them.
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16030), new object[] {
                        metaObject, 
                        undoPoint, 
                        user, 
                        workstation, 
                        options});
            ObjectState result = null;
            try
            {
                // The last argument is always null here too.
                result = MetaObject.Delete(m_entity, metaObject, undoPoint, user, workstation, options, default(Nullable<Guid>));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16030), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // Save runs in finally even after a failed delete, with result holding the
                // exception.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16030), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns a page of MLsUdc records for criteria, ordering, skip and take, wrapped in one
        /// MLsUdc.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MLsUdc LSUDCS(string criteria, string orderBy, int skip, int take)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16070), new object[] {
                        criteria, 
                        orderBy, 
                        skip, 
                        take});
            // The service method is named LSUDCS but calls the static MLsUdc.MLSUDCS. Both take
            // criteria, orderBy, skip and take in that order.
            MLsUdc result = null;
            try
            {
                // Same wrapping pattern as the other list queries; no Save on this read-only path.
                result = new MLsUdc(MLsUdc.MLSUDCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16070), exception);
                // A failed query returns an MLsUdc built from the exception, the same type as on
                // success.
                result = new MLsUdc(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16070), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up one MLsUdc record by its Guid primary key and wraps the result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MLsUdc FindLsUdcByPK(Guid pk)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16090), new object[] {
                        pk});
            MLsUdc result = null;
            try
            {
                // How a missing key shows up is decided by FindByPK and the MLsUdc constructor,
                // not here.
                result = new MLsUdc(MLsUdc.FindByPK(m_entity, pk));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16090), exception);
                result = new MLsUdc(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16090), false);
            }
            return result;
        }
        
        /// <summary>
        /// Looks up an MLsUdc record by its description text, the same lookup that NewLsUdc1 uses
        /// for its seek.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MLsUdc FindLsUdcByDescription(string description)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16124), new object[] {
                        description});
            MLsUdc result = null;
            try
            {
                // The description is passed unchanged, so an exact match or a looser one is
                // decided by FindByDescription.
                result = new MLsUdc(MLsUdc.FindByDescription(m_entity, description));
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16124), exception);
                result = new MLsUdc(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16124), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns an MLsUdc found by description, or a fresh unsaved one built from that
        /// description.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MLsUdc NewLsUdc1(string description, bool seekFirst)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16176), new object[] {
                        description, 
                        seekFirst});
            // Starts as null so that the IsValid check only sees a lookup result when seekFirst
            // was true.
            MLsUdc result = null;
            try
            {
                // Seeks by description only, so a record with the same description is returned
                // instead of a new one.
                if ((seekFirst == true))
                {
                    // Example: seekFirst true with a description already stored returns that
                    // record whenever IsValid accepts it, so no second record with the same
                    // description is built.
                    result = new MLsUdc(MLsUdc.FindByDescription(m_entity, description));
                }
                if (BaseObjects.IsValid(result) == false)
                {
                    // Built from the description alone and not stored; InsertLsUdc stores it.
                    result = new MLsUdc(description);
                }
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16176), exception);
                // If the seek or the constructor throws, the caller gets an MLsUdc that carries
                // the exception instead of a record.
                result = new MLsUdc(exception);
            }
            finally
            {
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16176), false);
            }
            return result;
        }
        
        /// <summary>
        /// Wraps an already loaded MLSUDC in an MLsUdc without any lookup or write.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public MLsUdc NewLsUdc2(MLSUDC _object)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16202), new object[] {
                        _object});
            MLsUdc result = null;
            try
            {
                // Wraps the given MLSUDC with no database lookup.
                result = new MLsUdc(_object);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16202), exception);
                result = new MLsUdc(exception);
            }
            finally
            {
                // No Save here. Passing the result to InsertLsUdc is what stores it.
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16202), false);
            }
            return result;
        }
        
        /// <summary>
        /// Stores an MLsUdc record through BaseObjects.Insert and saves on every path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdc(MLsUdc mLsUdc)
        {
            Trace(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16228), new object[] {
                        mLsUdc});
            ObjectState result = null;
            try
            {
                // The record passed in goes to BaseObjects.Insert with the shared m_entity, the
                // same path the other inserts in this file take.
                result = BaseObjects.Insert(m_entity, mLsUdc);
            }
            catch (Exception exception)
            {
                Error(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16228), exception);
                result = new ObjectState(exception);
            }
            finally
            {
                // Save runs in finally here too, whether or not Insert threw, and comes before
                // Close.
                Save(ref result);
                Close(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16228), false);
            }
            // Save takes result by ref, so this may be the ObjectState that Save left in the
            // variable rather than the one Insert returned.
            return result;
        }
    }
}
