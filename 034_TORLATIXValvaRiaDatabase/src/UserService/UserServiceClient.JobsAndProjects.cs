/*
 * Forwards each call for locations, polylines, points, jobs, job positions, job participants,
 * lateral sections, lateral-section connections, projects, project histories and a few
 * service-wide operations to the WCF channel held by the ClientBase base class. No method adds
 * logic of its own: arguments go to base.Channel unchanged, and whatever the channel returns or
 * throws reaches the caller. Most entity groups repeat one shape: a paged query, lookups by
 * primary key or other fields, New variants built from fields or from an EF entity, and Insert,
 * Update and Delete calls that return ObjectState. Every call on one instance goes through the
 * same channel, so a communication failure that faults it breaks every later call on that instance
 * until a new client is created.
 */
namespace TORLATIX.ValvaRia.Database.UserService
{
    /// <summary>
    /// Central point for related details for accessing the UserService. This class must be 
    /// client-version (not server version). It will be an exact clone of the ClassName_Client.cs (fka, UserServiceClient.cs) 
    /// class created when you "add service reference" for this service. For documentation please follow the 
    /// original documentation at: \Servers\UserService\ClassName_Client.cs
    /// </summary>
    public partial class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, IUserService
    {
        /// <summary>
        /// Hands an EF DOCUX entity to the service and returns the Business.DocuX it builds, so the
        /// conversion from data entity to business object happens on the service side, not here.
        /// The NoInlining attribute on this and every other wrapper keeps the JIT from inlining it,
        /// so each call keeps its own frame in stack traces. Because the class declares
        /// IUserService, every signature here must match that interface exactly: renaming a method
        /// or changing a parameter type stops the build.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.DocuX NewDocuX2(TORLATIX.ValvaRia.Data.EF.DOCUX _object)
        {
            return base.Channel.NewDocuX2(_object);
        }
        
        /// <summary>
        /// The docuX argument is serialized and sent by value, so changes the service makes to its
        /// copy do not appear on the caller's instance. The caller sees the outcome only through
        /// the returned ObjectState or a later lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertDocuX(TORLATIX.ValvaRia.Business.DocuX docuX)
        {
            return base.Channel.InsertDocuX(docuX);
        }
        
        /// <summary>
        /// Sends the whole object as it stands. No dirty tracking, concurrency check or validation
        /// happens in this wrapper, so a half-filled object is sent exactly as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateDocuX(TORLATIX.ValvaRia.Business.DocuX docuX)
        {
            return base.Channel.UpdateDocuX(docuX);
        }
        
        /// <summary>
        /// All five arguments are forwarded untouched. undoPoint is a value type and always carries
        /// a value, while null user or workstation strings reach the service as null. options is a
        /// plain int with no range check, so a value of 0 arrives as 0, and only the service gives
        /// its bits any meaning. The same five-argument shape recurs in every Delete method in this
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteDocuX(TORLATIX.ValvaRia.Business.DocuX docuX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteDocuX(docuX, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns a single _Location, not an array, even though the name is plural, while the two
        /// short-list calls below return arrays. criteria and orderBy go over as raw text, and skip
        /// and take are not checked here: skip 20 with take 10 arrives as 20 and 10, and negative
        /// values are passed on just the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location LOCATIONS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LOCATIONS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Takes the same four paging arguments as LOCATIONS but returns an array of
        /// NavigatorObjects. No null-to-empty conversion happens in this wrapper, so the caller
        /// must handle whatever array the channel delivers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] LOCATIONNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LOCATIONNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Has the same parameters as the navigator list, so a caller can reuse one set of
        /// criteria, orderBy, skip and take values for both lists and for LOCATIONS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] LOCATIONTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LOCATIONTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Nothing is cached on this client, so each lookup is a full round trip, and asking twice
        /// for the same pk fetches the record twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location FindLocationByPK(System.Guid pk)
        {
            return base.Channel.FindLocationByPK(pk);
        }
        
        /// <summary>
        /// The five strings are positional and share one type, so swapping countryName and cityName
        /// still compiles but sends the wrong values. Null parts reach the service as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location FindLocationByLocation(string countryName, string cityName, string streetName, string community, string district)
        {
            return base.Channel.FindLocationByLocation(countryName, cityName, streetName, community, district);
        }
        
        /// <summary>
        /// Looks a location up by a single key string. The key is sent as given, with no trimming
        /// or case change on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location FindLocationByKey(string key)
        {
            return base.Channel.FindLocationByKey(key);
        }
        
        /// <summary>
        /// Sends the same five location fields as FindLocationByLocation plus type and seekFirst.
        /// How seekFirst affects the result is decided by the service. Storing the object is a
        /// separate step through InsertLocation, which is the call that returns an ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location NewLocation1(string countryName, string cityName, string streetName, string community, string district, string type, bool seekFirst)
        {
            return base.Channel.NewLocation1(countryName, cityName, streetName, community, district, type, seekFirst);
        }
        
        /// <summary>
        /// The argument is an entity type from TORLATIX.ValvaRia.Data.EF, so the channel must be able
        /// to serialize it. A type or member the serializer cannot handle fails when the call is
        /// made, not when the code is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Location NewLocation2(TORLATIX.ValvaRia.Data.EF.LOCATION _object)
        {
            return base.Channel.NewLocation2(_object);
        }
        
        /// <summary>
        /// Like every Insert here, this returns ObjectState instead of the entity. The location
        /// argument is serialized, so the caller's object is not updated by the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLocation(TORLATIX.ValvaRia.Business._Location location)
        {
            return base.Channel.InsertLocation(location);
        }
        
        /// <summary>
        /// Sends the complete _Location. This wrapper keeps no record of which fields changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateLocation(TORLATIX.ValvaRia.Business._Location location)
        {
            return base.Channel.UpdateLocation(location);
        }
        
        /// <summary>
        /// Uses the same undoPoint, user, workstation and options shape as DeleteDocuX. All values
        /// pass straight through, and their meaning is settled by the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteLocation(TORLATIX.ValvaRia.Business._Location location, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLocation(location, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one Polyline for a paged query. Unlike the location and job groups, polylines
        /// have no navigator or tree-view short list in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline POLYLINES(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.POLYLINES(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a polyline up by its Guid primary key. Each call is a separate round trip, with no
        /// local cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByPK(System.Guid pk)
        {
            return base.Channel.FindPolylineByPK(pk);
        }
        
        /// <summary>
        /// Both strings are forwarded as given. A null key or type is sent as null, and how the
        /// service matches it is not decided here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByKeyAndOrType(string key, string type)
        {
            return base.Channel.FindPolylineByKeyAndOrType(key, type);
        }
        
        /// <summary>
        /// leg is a non-nullable Guid here, while NewPolyline3 accepts a null leg. This lookup
        /// therefore always sends a concrete Guid value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByLegAndKeyAndOrType(System.Guid leg, string key, string type)
        {
            return base.Channel.FindPolylineByLegAndKeyAndOrType(leg, key, type);
        }
        
        /// <summary>
        /// Builds a polyline from key and type only, with no leg. Use NewPolyline3 when a leg
        /// should be sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline NewPolyline1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewPolyline1(key, type, seekFirst);
        }
        
        /// <summary>
        /// Takes an EF POLYLINE entity, which must be serializable by the channel just as for
        /// NewLocation2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline NewPolyline2(TORLATIX.ValvaRia.Data.EF.POLYLINE _object)
        {
            return base.Channel.NewPolyline2(_object);
        }
        
        /// <summary>
        /// leg is Nullable&lt;Guid&gt;, so passing null sends no leg value at all, unlike
        /// FindPolylineByLegAndKeyAndOrType, which always sends one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Polyline NewPolyline3(string key, string type, System.Nullable<System.Guid> leg, bool seekFirst)
        {
            return base.Channel.NewPolyline3(key, type, leg, seekFirst);
        }
        
        /// <summary>
        /// The polyline argument is sent by value, so the outcome shows up only in the returned
        /// ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPolyline(TORLATIX.ValvaRia.Business.Polyline polyline)
        {
            return base.Channel.InsertPolyline(polyline);
        }
        
        /// <summary>
        /// Sends the polyline exactly as it stands in memory. Nothing here checks or merges it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePolyline(TORLATIX.ValvaRia.Business.Polyline polyline)
        {
            return base.Channel.UpdatePolyline(polyline);
        }
        
        /// <summary>
        /// Uses the shared delete shape. No confirmation or cascade handling happens on the client
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePolyline(TORLATIX.ValvaRia.Business.Polyline polyline, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeletePolyline(polyline, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one _Point for a paged query. skip and take are forwarded unchecked, like every
        /// other paged call here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point POINTS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.POINTS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a point up by its Guid primary key, with no caching between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point FindPointByPK(System.Guid pk)
        {
            return base.Channel.FindPointByPK(pk);
        }
        
        /// <summary>
        /// Each coordinate is a nullable decimal and is sent as given. With x 12.5, y 3.0 and z
        /// null, z arrives as null, and whether a null matches anything is decided by the service.
        /// Decimal keeps base-10 values exact, so no rounding is added here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point FindPointByPoint(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z)
        {
            return base.Channel.FindPointByPoint(x, y, z);
        }
        
        /// <summary>
        /// The two Guids come first and share one type, so swapping polyline and geoObject compiles
        /// but sends the wrong values. The coordinates follow in the same x, y, z order as
        /// FindPointByPoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point FindPointByPolylineAndGeoObjectAndPoint(System.Guid polyline, System.Guid geoObject, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z)
        {
            return base.Channel.FindPointByPolylineAndGeoObjectAndPoint(polyline, geoObject, x, y, z);
        }
        
        /// <summary>
        /// Takes the same x, y, z as FindPointByPoint plus type and seekFirst, so a caller can look
        /// a point up and create one from the same values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point NewPoint1(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, string type, bool seekFirst)
        {
            return base.Channel.NewPoint1(x, y, z, type, seekFirst);
        }
        
        /// <summary>
        /// Converts an EF POINT entity through the service. The entity must serialize over the
        /// channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Point NewPoint2(TORLATIX.ValvaRia.Data.EF.POINT _object)
        {
            return base.Channel.NewPoint2(_object);
        }
        
        /// <summary>
        /// The parameter name _point differs from the usual naming here, but the value is forwarded
        /// unchanged like every other Insert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPoint(TORLATIX.ValvaRia.Business._Point _point)
        {
            return base.Channel.InsertPoint(_point);
        }
        
        /// <summary>
        /// Sends the whole _Point, with no field-level change tracking on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePoint(TORLATIX.ValvaRia.Business._Point _point)
        {
            return base.Channel.UpdatePoint(_point);
        }
        
        /// <summary>
        /// Uses the shared delete shape. All five values are passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePoint(TORLATIX.ValvaRia.Business._Point _point, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeletePoint(_point, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one Job for a paged query, while the two calls below return arrays for the same
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Job JOBS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.JOBS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Returns an array of NavigatorObjects for jobs. An empty or null result reaches the
        /// caller unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] JOBNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.JOBNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Has the same four parameters as JOBS, so one set of paging values drives all three job
        /// queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] JOBTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.JOBTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a job up by its Guid primary key. Each call is a network round trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Job FindJobByPK(System.Guid pk)
        {
            return base.Channel.FindJobByPK(pk);
        }
        
        /// <summary>
        /// Looks a job up by key alone. Unlike lateral sections, jobs have no project-scoped key
        /// lookup in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Job FindJobByKey(string key)
        {
            return base.Channel.FindJobByKey(key);
        }
        
        /// <summary>
        /// Takes key, type and seekFirst in that order. The two strings share one type, so passing
        /// them in reverse still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Job NewJob1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewJob1(key, type, seekFirst);
        }
        
        /// <summary>
        /// Converts an EF JOB entity through the service and returns the Business.Job that comes
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Job NewJob2(TORLATIX.ValvaRia.Data.EF.JOB _object)
        {
            return base.Channel.NewJob2(_object);
        }
        
        /// <summary>
        /// Returns an ObjectState. The job argument is serialized, so the caller's instance is not
        /// updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertJob(TORLATIX.ValvaRia.Business.Job job)
        {
            return base.Channel.InsertJob(job);
        }
        
        /// <summary>
        /// Sends the complete Job as it stands, with nothing checked on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateJob(TORLATIX.ValvaRia.Business.Job job)
        {
            return base.Channel.UpdateJob(job);
        }
        
        /// <summary>
        /// Uses the shared delete shape. undoPoint always carries a value because DateTime is a
        /// value type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteJob(TORLATIX.ValvaRia.Business.Job job, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteJob(job, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one JobPos for a paged query. In this class, job positions have no short lists
        /// and no field-based New variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPos JOBPOSS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.JOBPOSS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a job position up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPos FindJobPosByPK(System.Guid pk)
        {
            return base.Channel.FindJobPosByPK(pk);
        }
        
        /// <summary>
        /// The only New variant for job positions here, so building one always means filling an EF
        /// JOBPOS entity first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPos NewJobPos2(TORLATIX.ValvaRia.Data.EF.JOBPOS _object)
        {
            return base.Channel.NewJobPos2(_object);
        }
        
        /// <summary>
        /// Returns an ObjectState. The jobPos argument travels by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos)
        {
            return base.Channel.InsertJobPos(jobPos);
        }
        
        /// <summary>
        /// Sends the complete JobPos, with no change tracking in this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos)
        {
            return base.Channel.UpdateJobPos(jobPos);
        }
        
        /// <summary>
        /// Uses the shared delete shape, forwarding all values unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteJobPos(jobPos, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one JobPX for a paged query, with the same unchecked skip and take as the other
        /// queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPX JOBPXS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.JOBPXS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a JobPX up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPX FindJobPXByPK(System.Guid pk)
        {
            return base.Channel.FindJobPXByPK(pk);
        }
        
        /// <summary>
        /// job and participant are both Guids, so swapping them compiles but sends the wrong
        /// values. asType is forwarded as given, including null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPX FindJobPXByJobAndParticipant(System.Guid job, System.Guid participant, string asType)
        {
            return base.Channel.FindJobPXByJobAndParticipant(job, participant, asType);
        }
        
        /// <summary>
        /// Takes the same job, participant and asType as FindJobPXByJobAndParticipant plus
        /// seekFirst, so one set of values can be used for both the lookup and the creation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPX NewJobPX1(System.Guid job, System.Guid participant, string asType, bool seekFirst)
        {
            return base.Channel.NewJobPX1(job, participant, asType, seekFirst);
        }
        
        /// <summary>
        /// Converts an EF JOBPX entity through the service and returns the resulting JobPX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.JobPX NewJobPX2(TORLATIX.ValvaRia.Data.EF.JOBPX _object)
        {
            return base.Channel.NewJobPX2(_object);
        }
        
        /// <summary>
        /// Returns an ObjectState. The jobPX argument is serialized, so the caller's instance is
        /// not changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX)
        {
            return base.Channel.InsertJobPX(jobPX);
        }
        
        /// <summary>
        /// Sends the whole JobPX as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX)
        {
            return base.Channel.UpdateJobPX(jobPX);
        }
        
        /// <summary>
        /// Uses the shared delete shape. options is passed unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteJobPX(jobPX, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one LateralSection for a paged query. It is paired with array-returning
        /// navigator and tree-view lists below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection LSS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Takes the same paging arguments as LSS but returns an array of NavigatorObjects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] LSNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Returns an array of TreeViewObjects for lateral sections and forwards the arguments
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] LSTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a lateral section up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByPK(System.Guid pk)
        {
            return base.Channel.FindLateralSectionByPK(pk);
        }
        
        /// <summary>
        /// Looks a section up by key alone, with no project given. Use
        /// FindLateralSectionByProjectAndKey to narrow the lookup to one project.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByKey(string key)
        {
            return base.Channel.FindLateralSectionByKey(key);
        }
        
        /// <summary>
        /// project is sent first and key second. The Guid and the string differ in type, so
        /// swapping them fails at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByProjectAndKey(System.Guid project, string key)
        {
            return base.Channel.FindLateralSectionByProjectAndKey(project, key);
        }
        
        /// <summary>
        /// Builds a section from key, type and seekFirst, with no project. NewLateralSection3 is
        /// the variant that carries one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection NewLateralSection1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewLateralSection1(key, type, seekFirst);
        }
        
        /// <summary>
        /// Takes an EF LS entity, which must serialize over the channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection NewLateralSection2(TORLATIX.ValvaRia.Data.EF.LS _object)
        {
            return base.Channel.NewLateralSection2(_object);
        }
        
        /// <summary>
        /// Has the same arguments as NewLateralSection1 with a non-nullable project Guid in front,
        /// so this variant always sends a project value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LateralSection NewLateralSection3(System.Guid project, string key, string type, bool seekFirst)
        {
            return base.Channel.NewLateralSection3(project, key, type, seekFirst);
        }
        
        /// <summary>
        /// Returns an ObjectState. The lateralSection argument is sent by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection)
        {
            return base.Channel.InsertLateralSection(lateralSection);
        }
        
        /// <summary>
        /// Sends the complete LateralSection, with nothing checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection)
        {
            return base.Channel.UpdateLateralSection(lateralSection);
        }
        
        /// <summary>
        /// Uses the shared delete shape, forwarding all values as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLateralSection(lateralSection, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one LsConnection for a paged query. In this class, connections have no short
        /// lists, update or delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LsConnection LSCS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSCS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a connection up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LsConnection FindLsConnectionByPK(System.Guid pk)
        {
            return base.Channel.FindLsConnectionByPK(pk);
        }
        
        /// <summary>
        /// The argument order is type then key, while NewLsConnection1 takes key then type. Both
        /// are strings, so mixing up the order compiles and sends swapped values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LsConnection FindLsConnectionByTypeAndKey(string type, string key)
        {
            return base.Channel.FindLsConnectionByTypeAndKey(type, key);
        }
        
        /// <summary>
        /// Note the key-then-type order, which is the reverse of FindLsConnectionByTypeAndKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LsConnection NewLsConnection1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewLsConnection1(key, type, seekFirst);
        }
        
        /// <summary>
        /// Converts an EF LSC entity through the service and returns the LsConnection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.LsConnection NewLsConnection2(TORLATIX.ValvaRia.Data.EF.LSC _object)
        {
            return base.Channel.NewLsConnection2(_object);
        }
        
        /// <summary>
        /// Returns an ObjectState. This is the only write call for connections among these methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLsConnection(TORLATIX.ValvaRia.Business.LsConnection lsConnection)
        {
            return base.Channel.InsertLsConnection(lsConnection);
        }
        
        /// <summary>
        /// Takes no arguments and touches no entity data. As with any ClientBase call, the first
        /// call on a fresh client opens the channel, and a failure here faults it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ServiceVersion()
        {
            return base.Channel.ServiceVersion();
        }
        
        /// <summary>
        /// Returns nothing, so a caller learns of a failure only through an exception thrown from
        /// the channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Message(string message1)
        {
            base.Channel.Message(message1);
        }
        
        /// <summary>
        /// This client stores no lock state. The lockGuid chosen by the caller is simply forwarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid)
        {
            return base.Channel.Lock(lockGuid);
        }
        
        /// <summary>
        /// lockGuid is nullable here but not in Lock. Any pairing between a Lock call and this
        /// Commit must be kept by the caller and the service, because this class stores neither.
        /// options and tracePoint pass through unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid)
        {
            return base.Channel.Commit(options, tracePoint, lockGuid);
        }
        
        /// <summary>
        /// Has the same argument shape as Commit. The client keeps no transaction of its own, so
        /// undoing work depends entirely on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid)
        {
            return base.Channel.Rollback(options, tracePoint, lockGuid);
        }
        
        /// <summary>
        /// Returns an ObjectState rather than a number. typeName selects the entity by name as
        /// text, so a misspelled name compiles and only fails, if at all, on the service side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria)
        {
            return base.Channel.Count(typeName, criteria);
        }
        
        /// <summary>
        /// Like Count, this names the type by string and returns an ObjectState, so the caller
        /// reads whatever the service put into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName)
        {
            return base.Channel.MaxSortOrder(typeName);
        }
        
        /// <summary>
        /// Returns one Project for a paged query, with the same unchecked paging arguments as the
        /// other queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project PROJECTS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.PROJECTS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Takes no arguments. Which project counts as first is decided entirely by the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FirstProject()
        {
            return base.Channel.FirstProject();
        }
        
        /// <summary>
        /// Looks a project up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FindProjectByPK(System.Guid pk)
        {
            return base.Channel.FindProjectByPK(pk);
        }
        
        /// <summary>
        /// Looks a project up by key. The string is sent as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project FindProjectByKey(string key)
        {
            return base.Channel.FindProjectByKey(key);
        }
        
        /// <summary>
        /// Takes key, type and seekFirst. The two strings share one type, so their order is not
        /// checked by the compiler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project NewProject1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewProject1(key, type, seekFirst);
        }
        
        /// <summary>
        /// Converts an EF PROJECT entity through the service and returns the Business.Project.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Project NewProject2(TORLATIX.ValvaRia.Data.EF.PROJECT _object)
        {
            return base.Channel.NewProject2(_object);
        }
        
        /// <summary>
        /// Returns an ObjectState. The project argument travels by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertProject(TORLATIX.ValvaRia.Business.Project project)
        {
            return base.Channel.InsertProject(project);
        }
        
        /// <summary>
        /// Sends the complete Project as it stands in memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateProject(TORLATIX.ValvaRia.Business.Project project)
        {
            return base.Channel.UpdateProject(project);
        }
        
        /// <summary>
        /// Uses the shared delete shape. Nothing here checks whether related records exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteProject(TORLATIX.ValvaRia.Business.Project project, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteProject(project, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Returns one ProjectHistory for a paged query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory PROJHISTS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.PROJHISTS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Looks a history entry up by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByPK(System.Guid pk)
        {
            return base.Channel.FindProjectHistoryByPK(pk);
        }
        
        /// <summary>
        /// enteringDate is nullable, so passing null sends null, not DateTime.MinValue. type is
        /// forwarded as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.FindProjectHistoryByTypeAndDate(type, enteringDate);
        }
        
        /// <summary>
        /// Has the same arguments as FindProjectHistoryByTypeAndDate with a project Guid in front,
        /// which narrows the lookup to one project.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByProjectAndTypeAndDate(System.Guid project, string type, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.FindProjectHistoryByProjectAndTypeAndDate(project, type, enteringDate);
        }
        
        /// <summary>
        /// Unlike the other New1 methods here, this takes no seekFirst and no project, only
        /// shortText, type, status and a nullable date. The three strings share one type, so their
        /// order is not checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.NewProjectHistory1(shortText, type, status, enteringDate);
        }
        
        /// <summary>
        /// Converts an EF PROJHIST entity through the service, the same way the other New2 methods
        /// handle their entities.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory2(TORLATIX.ValvaRia.Data.EF.PROJHIST _object)
        {
            return base.Channel.NewProjectHistory2(_object);
        }
    }
}
