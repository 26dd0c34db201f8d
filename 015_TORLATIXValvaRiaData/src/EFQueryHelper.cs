/*
 * Wraps caller-supplied LINQ expression text in generated C# source for a class implementing
 * IValvaRiaQueryProvider, compiles it at runtime with CodeDOM, and runs its PrepareQuery against
 * the given context. The three PrepareQuery overloads differ only in the locals declared before
 * the return statement: queryJobInvoice, subQuery, or subQuery and subQuery2. The query text can
 * refer to these locals and to "ctx" by name. Compiled providers are cached by their full source
 * text, so repeating an identical query string compiles it only once.
 */
using TORLATIX.ValvaRia.Data.EF;
using Microsoft.CSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Data.Entity.Core.EntityClient;

namespace TORLATIX.ValvaRia.Data
{
    /// <summary>
    /// Help class to generate query string to execute EF query by predifened protocol. The main need of this class is that it wraps around the query to dynamically compile it at runtime.
    /// </summary>
    public class EFQueryHelper
    {
        /// <summary>
        /// Public and replaceable; GetQuery always resolves providers through this delegate rather
        /// than calling GetQueryProvider directly.
        /// </summary>
        public static Func<string, IValvaRiaQueryProvider> QueryProvider = new Func<string, IValvaRiaQueryProvider>(GetQueryProvider);

        /// <summary>
        /// Keyed by the complete generated source; entries are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, IValvaRiaQueryProvider> ProviderCache = new ConcurrentDictionary<string, IValvaRiaQueryProvider>();

        /// <summary>
        /// Create query without and subquery
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="context"></param>
        /// <param name="query">Query between index [4, n-6]</param>
        /// <param name="queryJobInvoice"></param>
        /// <returns></returns>
        public static IQueryable<T> PrepareQuery<T>(WCUSEREntities context, string query, string queryJobInvoice = null)
        {
            // Null or empty adds no declaration. Otherwise the generated method declares
            // queryJobInvoice as the POS_JobPos_REF values of non-deleted JOBINVPOS rows joined to
            // JOBINVOICE where the caller's condition holds.
            var queryJobInv = string.IsNullOrEmpty(queryJobInvoice) ? string.Empty : $"var queryJobInvoice = from jobpos in ctx.JOBINVPOS from jobinvoice in ctx.JOBINVOICE where jobpos.POS_JobInvoice_FK == jobinvoice.JI_PK && jobpos.POS_Deleted == null && jobpos.POS_JobPos_REF != null && ({queryJobInvoice}) select jobpos.POS_JobPos_REF; ";
            // Doubled braces produce literal braces in the source. The "as" cast makes
            // PrepareQuery return null, rather than fail, when the expression is not an
            // IQueryable<T>.
            var fullQuery = $"using System; using System.Collections.Generic; using System.Linq; using TORLATIX.ValvaRia.Data.EF; using TORLATIX.ValvaRia.Data;" +
                $"namespace TempQuery {{ " +
                $"public class QueryProvider : IValvaRiaQueryProvider {{ " +
                $" public IQueryable<T> PrepareQuery<T>(WCUSEREntities ctx){{{queryJobInv} return {query} as IQueryable<T>;}}}}}}";  
            return GetQuery<T>(context, fullQuery);
        }

        /// <summary>
        /// Create query with one sub query
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="context"></param>
        /// <param name="query">Query between index [4, n-6]</param>
        /// <param name="subQuery"></param>
        /// <param name="subQueryKey"></param>
        /// <returns></returns>
        public static IQueryable<T> PrepareQuery<T>(WCUSEREntities context, string query, string subQuery, string subQueryKey) 
        {
            // subQueryKey is inserted as a member name after "x.". Because of ToList, the subquery
            // runs when PrepareQuery executes and keeps only non-null key values, which the main
            // query can read as the list "subQuery".
            var fullQuery = $"using System; using System.Collections.Generic; using System.Linq; using TORLATIX.ValvaRia.Data.EF; using TORLATIX.ValvaRia.Data;" +
                $"namespace TempQuery {{ "+
                $"public class QueryProvider : IValvaRiaQueryProvider {{ "+
                $" public IQueryable<T> PrepareQuery<T>(WCUSEREntities ctx){{ var subQuery = {subQuery}.Where(x => x.{subQueryKey} != null).Select(x => x.{subQueryKey}).ToList(); return {query} as IQueryable<T>;}}}}}}";
            return GetQuery<T>(context, fullQuery);
        }

        /// <summary>
        /// Create query with two sub queries
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="context"></param>
        /// <param name="query">Query between index [4, n-6]</param>
        /// <param name="subQuery"></param>
        /// <param name="subQueryKey"></param>
        /// <param name="subQuery2"></param>
        /// <param name="subQueryKey2"></param>
        /// <returns></returns>
        public static IQueryable<T> PrepareQuery<T>(WCUSEREntities context, string query, string subQuery, string subQueryKey, string subQuery2, string subQueryKey2)
        {
            // Both subqueries are materialised in order, subQuery first, before the main query
            // expression is built.
            var fullQuery = $"using System; using System.Collections.Generic; using System.Linq; using TORLATIX.ValvaRia.Data.EF; using TORLATIX.ValvaRia.Data;" +
                $"namespace TempQuery {{ " +
                $"public class QueryProvider : IValvaRiaQueryProvider {{ " +
                $" public IQueryable<T> PrepareQuery<T>(WCUSEREntities ctx){{ var subQuery = {subQuery}.Where(x => x.{subQueryKey} != null).Select(x => x.{subQueryKey}).ToList(); var subQuery2 = {subQuery2}.Where(x => x.{subQueryKey2} != null).Select(x => x.{subQueryKey2}).ToList(); return {query} as IQueryable<T>;}}}}}}";
            return GetQuery<T>(context, fullQuery);
        }

        private static IQueryable<T> GetQuery<T>(WCUSEREntities context, string code)
        {
            var qp = EFQueryHelper.QueryProvider.Invoke(code);
            // The returned query is built on the caller's context, not on a context owned by the
            // cached provider.
            return qp.PrepareQuery<T>(context);
        }

        private static IValvaRiaQueryProvider GetQueryProvider(string code)
        {
            IValvaRiaQueryProvider cached;
            // A cache hit skips compilation entirely; only new source text pays the compile cost.
            if (ProviderCache.TryGetValue(code, out cached))
            {
                return cached;
            }

            CSharpCodeProvider codeProvider;
            codeProvider = new CSharpCodeProvider();

            CompilerParameters param = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };

            // Add only the needed assemblies and the current assembly to the referenced assemblies
            List<string> requiredAssemblies = new List<string> { "mscorlib.dll", "System.dll", "TORLATIX.ValvaRia.Data.dll", "System.Core.dll", "EntityFramework.dll", "System.Linq.dll", "System.Data.dll" };
            // Only assemblies already loaded in the current AppDomain whose file path ends with
            // one of the names above are referenced. Dynamic assemblies are excluded because they
            // have no file location.
            IEnumerable<string> thisAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && requiredAssemblies.Any(ra => a.Location.EndsWith(ra))).Select(a => a.Location);
            param.ReferencedAssemblies.AddRange(thisAssembly.ToArray());

            CompilerResults res = codeProvider.CompileAssemblyFromSource(param, code);

            // Every compiler error is appended on its own line after "Compile error: ".
            if (res.Errors.HasErrors)
            {
                throw new Exception(res.Errors.Cast<CompilerError>().Aggregate("Compile error: ", (current, ce) => current + ("\r\n" + ce)));
            }

            // CreateInstance returns null if the type is absent, and the "as" cast yields null if
            // the type does not implement the interface.
            var provider = res.CompiledAssembly.CreateInstance("TempQuery.QueryProvider") as IValvaRiaQueryProvider;
            if (provider == null)
            {
                return null;
            }
            // If another thread cached the same source meanwhile, its instance is returned and
            // this one is discarded.
            return ProviderCache.GetOrAdd(code, provider);
        }
    }
}
