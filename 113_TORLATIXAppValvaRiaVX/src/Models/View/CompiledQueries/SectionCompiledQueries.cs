/*
 * Builds, on first use, six Entity Framework compiled queries. Each one takes a WCUSEREntities
 * context and a Guid, and returns the rows of one entity set whose key column equals that Guid and
 * whose deletion timestamp is null. Every property follows the same pattern. If its static field
 * is already set, it returns that delegate. Otherwise it builds the expression tree (context,
 * guid) => context.Set.Where(o => o.Key == guid && o.Deleted == null) by hand through reflection,
 * compiles it with CompiledQuery.Compile, stores it in the field and returns it. The fields are
 * static, so one compiled delegate serves every context instance for the rest of the process.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.Models.View.CompiledQueries
{
    /// <summary>
    /// Has no instance state. The six private static fields below are its only state, and each is
    /// written by exactly one property getter.
    /// </summary>
    internal static class SectionCompiledQueries
    {
        /// <summary>
        /// Cache for InspectionsCompiledQuery. It stays null until that getter first runs, then
        /// holds the compiled delegate; nothing in this class resets it.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<SECINSP>> _inspectionsCompiledQuery;
        /// <summary>
        /// Cache for ObservationsCompiledQuery, filled by that getter on its first build.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<SECOBS>> _observationsCompiledQuery;
        /// <summary>
        /// Cache for StatsCompiledQuery, filled by that getter on its first build.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<SECSTAT>> _statsCompiledQuery;
        /// <summary>
        /// Cache for DocumentsCompiledQuery. Its query is the only one whose key comparison needs a
        /// nullable conversion.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<DOCU>> _documentsCompiledQuery;
        /// <summary>
        /// Cache for SectionHistoryCompiledQuery, filled by that getter on its first build.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<SECHIST>> _sectionHistoryCompiledQuery;
        /// <summary>
        /// Cache for JobPositionCostCompiledQuery, filled by that getter on its first build.
        /// </summary>
        private static Func<WCUSEREntities, Guid, IEnumerable<JOBPOSCOST>> _jobPositionCostCompiledQuery;
        
        /// <summary>
        /// Returns a query over SECINSP rows whose INS_Section_FK equals the Guid argument and
        /// whose INS_Deleted is null. For a Guid g, the built tree corresponds to
        /// context.SECINSP.Where(o =&gt; o.INS_Section_FK == g &amp;&amp; o.INS_Deleted == null). A
        /// row whose key equals g but has INS_Deleted set is therefore left out.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<SECINSP>> InspectionsCompiledQuery
        {
            get
            {
                // Starts from a typed null so the cache test below decides whether a build is
                // needed.
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<SECINSP>>)null;
                if (_inspectionsCompiledQuery != null)
                    internalquery = _inspectionsCompiledQuery;
                // Null means no build has completed for this property yet. Only then is the
                // reflection-heavy tree assembled and compiled; later reads skip this whole block.
                if (internalquery == null)
                {
                    // These parameter instances appear both in the outer lambda's parameter list
                    // and inside the body. Expression trees bind a parameter by object identity,
                    // so reusing the same instances is what ties the body's references to the
                    // lambda's arguments.
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");

                    // Queryable declares two generic two-argument Where overloads. One takes an
                    // Expression<Func<T,bool>> predicate; the other takes an
                    // Expression<Func<T,int,bool>> predicate with an element index. Comparing the
                    // parameter types against open types built from the method's own generic
                    // argument keeps only the first overload. Single throws if anything other than
                    // one match remains, and MakeGenericMethod then closes the match over SECINSP.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(SECINSP));

                    // The row parameter o of the inner predicate. It is declared as that
                    // predicate's only parameter at the end of the Quote call, separate from the
                    // outer context and guid parameters.
                    var whereBody = Expression.Parameter(typeof(SECINSP), "o");
                    // Each entity set and column is reached through its getter MethodInfo. If a
                    // name here is missing, GetMethod returns null and the build throws on first
                    // access. The predicate is quoted because Where's second argument is an
                    // expression tree, not a delegate. INS_Deleted is compared with a null typed
                    // as DateTime?, because Expression.Equal needs matching operand types and an
                    // untyped null is object. The Guid is compared to INS_Section_FK without
                    // conversion, which requires that column to be a plain Guid.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<SECINSP>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_SECINSP", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<SECINSP, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property(
                                            whereBody,
                                            typeof (SECINSP).GetMethod("get_INS_Section_FK", new Type[] {})),
                                        guid),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(SECINSP).GetMethod("get_INS_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                        ),
                                    whereBody
                                    ))
                            }),
                        context,
                        guid
                    );
                    // CompiledQuery.Compile requires the first argument type to derive from
                    // ObjectContext. It returns a Func whose result is IQueryable<SECINSP>, and
                    // Func's covariant result lets that delegate be stored in the
                    // IEnumerable<SECINSP> field. Storing it here is what makes later reads return
                    // early.
                    _inspectionsCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _inspectionsCompiledQuery;
                }
                // Returns either the cached delegate or the one just compiled. Callers pass their
                // own context and the Guid on each invocation; the delegate holds no context of
                // its own.
                return internalquery;
            }
        }

        /// <summary>
        /// Built the same way as InspectionsCompiledQuery, but over the SECOBS set. It keeps rows
        /// whose OBS_Inspection_FK equals the Guid argument and whose OBS_Deleted is null.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<SECOBS>> ObservationsCompiledQuery
        {
            get
            {
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<SECOBS>>)null;
                // Reads the shared cache once; a non-null value skips the build entirely.
                if (_observationsCompiledQuery != null)
                    internalquery = _observationsCompiledQuery;
                // Builds and compiles only when no SECOBS query has been cached yet.
                if (internalquery == null)
                {
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");

                    // Same overload search as for inspections. It keeps the Where whose predicate
                    // has no index parameter, then closes it over SECOBS.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(SECOBS));

                    // Row parameter for the SECOBS predicate, bound by the inner lambda below.
                    var whereBody = Expression.Parameter(typeof(SECOBS), "o");
                    // The key test uses OBS_Inspection_FK directly against the Guid, so that
                    // column must have the same Guid type. The deletion test again uses a
                    // DateTime? typed null so that Expression.Equal accepts the operands.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<SECOBS>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_SECOBS", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<SECOBS, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property(
                                            whereBody,
                                            typeof (SECOBS).GetMethod("get_OBS_Inspection_FK", new Type[] {})),
                                        guid),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(SECOBS).GetMethod("get_OBS_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                        ),
                                    whereBody
                                    ))
                            }),
                        context,
                        guid
                    );
                    // Caches the compiled SECOBS query so every later read returns this delegate.
                    _observationsCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _observationsCompiledQuery;
                }
                // Returns the cached or newly compiled SECOBS query.
                return internalquery;
            }
        }

        /// <summary>
        /// Same pattern over the SECSTAT set. It keeps rows whose STA_Inspection_FK equals the Guid
        /// argument and whose STA_Deleted is null.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<SECSTAT>> StatsCompiledQuery
        {
            get
            {
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<SECSTAT>>)null;
                // A non-null cached delegate short-circuits the build below.
                if (_statsCompiledQuery != null)
                    internalquery = _statsCompiledQuery;
                // First-read path: assembles and compiles the SECSTAT tree.
                if (internalquery == null)
                {
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");
                    // Selects the predicate-only Where overload and closes it over SECSTAT. The
                    // same Single check throws if the overload set changes so that the match is no
                    // longer unique.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(SECSTAT));

                    // Row parameter for the SECSTAT predicate.
                    var whereBody = Expression.Parameter(typeof(SECSTAT), "o");
                    // Both conditions are joined with AndAlso, so a row must match the key and
                    // also have a null STA_Deleted. A matching key alone is not enough.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<SECSTAT>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_SECSTAT", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<SECSTAT, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property( 
                                            whereBody,
                                            typeof (SECSTAT).GetMethod("get_STA_Inspection_FK", new Type[] {})),
                                        guid),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(SECSTAT).GetMethod("get_STA_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                    ),
                                    whereBody))
                            }),
                        context,
                        guid
                    );
                    // Stores the compiled SECSTAT query for reuse by every later caller.
                    _statsCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _statsCompiledQuery;
                }
                // Returns the cached or newly compiled SECSTAT query.
                return internalquery;
            }
        }

        /// <summary>
        /// Same pattern over the DOCU set. It keeps rows whose DOC_Record_REF equals the Guid
        /// argument and whose DOC_Deleted is null.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<DOCU>> DocumentsCompiledQuery
        {
            get
            {
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<DOCU>>)null;
                // Reuses the stored delegate when one exists.
                if (_documentsCompiledQuery != null)
                    internalquery = _documentsCompiledQuery;
                // First-read path: assembles and compiles the DOCU tree.
                if (internalquery == null)
                {
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");
                    // Closes the predicate-only Where overload over DOCU.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(DOCU));

                    // Row parameter for the DOCU predicate.
                    var whereBody = Expression.Parameter(typeof(DOCU), "o");
                    // Unlike the other five queries, the Guid parameter is converted to Guid?
                    // before comparison. Expression.Equal throws when one operand is Guid and the
                    // other Guid?, so the conversion makes the operands match DOC_Record_REF. The
                    // argument can never be null, so a row whose DOC_Record_REF is null never
                    // matches.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<DOCU>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_DOCU", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<DOCU, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property(
                                            whereBody,
                                            typeof(DOCU).GetMethod("get_DOC_Record_REF", new Type[] { })),
                                        Expression.Convert(
                                            guid,
                                            typeof(Guid?))),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(DOCU).GetMethod("get_DOC_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                    ),
                                    whereBody))
                            }),
                        context,
                        guid
                    );
                    // Caches the compiled DOCU query.
                    _documentsCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _documentsCompiledQuery;
                }
                // Returns the cached or newly compiled DOCU query.
                return internalquery;
            }
        }

        /// <summary>
        /// Same pattern over the SECHIST set. It keeps rows whose H_Section_FK equals the Guid
        /// argument and whose H_Deleted is null; it filters on the same kind of key as
        /// InspectionsCompiledQuery.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<SECHIST>> SectionHistoryCompiledQuery
        {
            get
            {
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<SECHIST>>)null;
                // A non-null cached delegate skips the build.
                if (_sectionHistoryCompiledQuery != null)
                    internalquery = _sectionHistoryCompiledQuery;
                // First-read path: assembles and compiles the SECHIST tree.
                if (internalquery == null)
                {
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");
                    // Closes the predicate-only Where overload over SECHIST.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(SECHIST));

                    // Row parameter for the SECHIST predicate.
                    var whereBody = Expression.Parameter(typeof(SECHIST), "o");
                    // The key comparison uses the Guid unconverted, so H_Section_FK must be a
                    // non-nullable Guid. H_Deleted is compared to a DateTime? typed null.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<SECHIST>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_SECHIST", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<SECHIST, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property(
                                            whereBody,
                                            typeof (SECHIST).GetMethod("get_H_Section_FK", new Type[] {})),
                                        guid),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(SECHIST).GetMethod("get_H_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                    ),
                                    whereBody))
                            }),
                        context,
                        guid
                    );
                    // Caches the compiled SECHIST query for all later reads.
                    _sectionHistoryCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _sectionHistoryCompiledQuery;
                }
                // Returns the cached or newly compiled SECHIST query.
                return internalquery;
            }
        }

        /// <summary>
        /// Same pattern over the JOBPOSCOST set. It keeps rows whose COST_JobPos_FK equals the Guid
        /// argument and whose COST_Deleted is null.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IEnumerable<JOBPOSCOST>> JobPositionCostCompiledQuery
        {
            get
            {
                var internalquery = (Func<WCUSEREntities, Guid, IEnumerable<JOBPOSCOST>>)null;
                // Reuses the stored delegate when one exists.
                if (_jobPositionCostCompiledQuery != null)
                    internalquery = _jobPositionCostCompiledQuery;
                // First-read path: assembles and compiles the JOBPOSCOST tree.
                if (internalquery == null)
                {
                    var context = Expression.Parameter(typeof(WCUSEREntities), "context");
                    var guid = Expression.Parameter(typeof(Guid), "guid");
                    // Closes the predicate-only Where overload over JOBPOSCOST.
                    var method = typeof(Queryable).GetMethods()
                        .Single(m => m.Name == "Where"
                                     && m.IsGenericMethodDefinition
                                     && m.IsStatic
                                     && m.GetGenericArguments().Length == 1
                                     && m.GetParameters().Length == 2
                                     && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                                     && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[]
                                     {
                                        typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                        typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                                     })
                                     )
                        .MakeGenericMethod(typeof(JOBPOSCOST));

                    // Row parameter for the JOBPOSCOST predicate.
                    var whereBody = Expression.Parameter(typeof(JOBPOSCOST), "o");
                    // Reaches the JOBPOSCOST set through its context getter and filters on
                    // COST_JobPos_FK with no conversion. A rename of either the set or these
                    // columns makes GetMethod return null, and this getter then throws on first
                    // read.
                    var lambda = Expression.Lambda<Func<WCUSEREntities, Guid, IQueryable<JOBPOSCOST>>>(
                        Expression.Call(
                            null,
                            method,
                            new Expression[]
                            {
                                Expression.Property(
                                    context,
                                    typeof (WCUSEREntities).GetMethod("get_JOBPOSCOST", new Type[] {})),
                                Expression.Quote(Expression.Lambda<Func<JOBPOSCOST, bool>>(Expression.AndAlso(
                                    Expression.Equal(
                                        Expression.Property(
                                            whereBody,
                                            typeof (JOBPOSCOST).GetMethod("get_COST_JobPos_FK", new Type[] {})),
                                        guid),
                                        Expression.Equal(
                                            Expression.Property(
                                                whereBody,
                                                typeof(JOBPOSCOST).GetMethod("get_COST_Deleted", new Type[] { })),
                                                Expression.Constant(null, typeof(DateTime?))
                                            )
                                    ),
                                    whereBody))
                            }),
                        context,
                        guid
                    );
                    // Caches the compiled JOBPOSCOST query.
                    _jobPositionCostCompiledQuery = CompiledQuery.Compile(lambda);
                    internalquery = _jobPositionCostCompiledQuery;
                }
                // Returns the cached or newly compiled JOBPOSCOST query.
                return internalquery;
            }
        }
    }
}
