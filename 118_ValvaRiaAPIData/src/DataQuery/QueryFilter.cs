/*
 * Wraps a typed row predicate for a query. The non-generic base keeps the expression tree so the
 * properties it touches can be listed. The generic subclass compiles the tree and applies it to
 * rows. The visitor result and the compiled delegate are each built on first use and then reused,
 * with no locking.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using ValvaRia.API.Data.DataSet;

namespace ValvaRia.API.Data.DataQuery
{
    internal abstract class QueryFilter
    {
        QueryFilterExpressionVisitor? _queryFilterExpressionVisitor;

        public QueryFilter(Expression predicate)
        {
            PredicateExpression = predicate;
        }

        internal Expression PredicateExpression { get; private set; }
        public abstract bool IsMatch(ValvaRiaDataRow row);

        /// <summary>
        /// The first call walks the tree once and later calls reuse that list. A property read
        /// twice appears twice, and GetAllColumns removes the duplicate by PropertyName.
        /// </summary>
        internal IReadOnlyList<PropertyInfo> GetPropertiesAccessed()
        {
            if (_queryFilterExpressionVisitor == null)
            {
                _queryFilterExpressionVisitor = QueryFilterExpressionVisitor.Execute(this.PredicateExpression);
            }
            return _queryFilterExpressionVisitor.PropertiesInvolved.AsReadOnly();
        }
    }

    internal class QueryFilter<T> : QueryFilter where T: ValvaRiaDataRow
    {
        Func<T, bool>? _predicate;
        public QueryFilter(Expression<Func<T, bool>> predicate):base(predicate)
        {
          
        }

        internal new Expression<Func<T, bool>> PredicateExpression => (Expression<Func<T, bool>>)base.PredicateExpression;

        internal Func<T, bool> Predicate
        {
            get
            {
                if (_predicate == null)
                {
                    // Compilation happens once per filter instance, so repeated IsMatch calls over
                    // many rows pay the cost only on the first row.
                    _predicate = this.PredicateExpression.Compile();
                }
                return _predicate;
            }
        }

        public override bool IsMatch(ValvaRiaDataRow row)
        {
            // Throws InvalidCastException when the row is not a T, for example a
            // QueryFilter<ProjectData> tested against another row type.
            T _row= (T)row;

            return Predicate.Invoke(_row);
        }
    }


    class QueryFilterExpressionVisitor : ExpressionVisitor
    {
        public static QueryFilterExpressionVisitor Execute(Expression expression)
        {
            var _ret = new QueryFilterExpressionVisitor();
            _ret.Visit(expression);
            return _ret;
        }

        public List<PropertyInfo> PropertiesInvolved = new List<PropertyInfo>();

        protected override Expression VisitMember(MemberExpression node)
        {
            // Every property access in the tree is recorded, not only those on the row parameter.
            // For t.PRJ_Deleted.Value, both PRJ_Deleted and Value are added, and GetAllColumns
            // turns each name into a column reference. Field accesses are skipped.
            if (node.Member.MemberType == MemberTypes.Property)
            {
                this.PropertiesInvolved.Add((PropertyInfo)node.Member);
            }
            return base.VisitMember(node);
        }
    }
}
