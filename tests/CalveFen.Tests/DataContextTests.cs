/*
 * Tests WCv2DataContext against a provider backed by a plain list. The list holds models of mixed
 * types, and a Section data set is taken from the context. Queries run by expression and by an id
 * list, and only Section items may come back. Values set with SetValue must return through
 * GetValue and GetValues. A query typed with a non-model type must be refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CalveFen.Data;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using Xunit;

namespace CalveFen.Tests
{
    public class DataContextTests
    {
        /// <summary>A provider over a list, as a caller of the context hands one in.</summary>
        class ListProvider : IWCv2DataProvider
        {
            /// <summary>
            /// Holds models of every type; each GetItems overload filters this list with OfType, so
            /// the Node added below never reaches a Section query.
            /// </summary>
            public List<WCv2DataModel> Items = new List<WCv2DataModel>();
            /// <summary>
            /// Returns false, and the two provider-query members below do nothing but throw
            /// NotSupportedException.
            /// </summary>
            public bool CanExecuteProviderQueries => false;
            public IEnumerable<T> GetItems<T>() where T : WCv2DataModel => Items.OfType<T>();
            public IEnumerable<T> GetItems<T>(IEnumerable<Guid> ids) where T : WCv2DataModel => GetItems<T>().Where(t => ids.Contains(t.Id));
            /// <summary>
            /// A null query yields every item of the type; otherwise the expression is compiled and
            /// applied in memory to the already type-filtered items.
            /// </summary>
            public IEnumerable<T> GetItems<T>(Expression<Func<IEnumerable<T>, IEnumerable<T>>> query) where T : WCv2DataModel
                => query == null ? GetItems<T>() : query.Compile()(GetItems<T>());
            public IEnumerable<T> ExecuteProviderQuery<T, TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> q)
                where T : WCv2DataModel where TProvider : class => throw new NotSupportedException();
            public IEnumerable<Guid> Find<T, TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> q, string s, IEnumerable<string> f)
                where T : WCv2DataModel where TProvider : class => throw new NotSupportedException();
        }

        [Fact]
        public void QueriesReturnTheModelsOfTheirTypeByExpressionOrIds()
        {
            var provider = new ListProvider();
            var s1 = new Section { Id = Guid.NewGuid(), Name = "H1", Type = "SEC" };
            var s2 = new Section { Id = Guid.NewGuid(), Name = "L1", Type = "LAT" };
            s2.SetValue("Length", 12.5);
            provider.Items.AddRange(new WCv2DataModel[] { s1, s2, new Node { Id = Guid.NewGuid(), Name = "S1" } });
            var sections = new WCv2DataContext(provider).GetDataSet<Section>();

            // Of the two sections only s1 has Type "SEC", so the expression query yields just
            // "H1".
            Assert.Equal(new[] { "H1" }, sections.NewQuery(q => q.Where(s => s.Type == "SEC")).Execute().Select(s => s.Name));
            // Only s2's id is passed, so exactly one section comes back and its stored Length of
            // 12.5 must be intact.
            var byId = Assert.Single(sections.NewQuery(new[] { s2.Id }).Execute());
            Assert.Equal(12.5, byId.GetValue<double>("Length"));
            Assert.Equal("L1", byId.GetValues()["Name"]);
            // A query whose element type is object instead of Section must throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => sections.NewQuery<object>(q => q));
        }
    }
}
