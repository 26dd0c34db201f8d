/*
 * Sorts entity sequences in memory from a list of sort descriptors. The first descriptor starts an
 * OrderBy and each later one adds a ThenBy level, with ascending or descending chosen per
 * descriptor. String, nullable Guid and nullable decimal keys are compared with an alphanumeric
 * comparer, and other types use the default comparer. A sort key is either a column of the item
 * itself or, when the descriptor names a primary key column, a column read from a referenced
 * table, looked up by the item's RefColumn value. The table's schema picks the user or meta
 * database, and a reflection-built LINQ query is tried before an Entity SQL query. AppendOrderBy
 * adds one more level to a sequence, whether or not it is already ordered.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	using TORLATIX.App.ValvaRia.VX.Models;
	using TORLATIX.Core.Logs;
	using TORLATIX.ValvaRia.Data.Descriptor;
	using TORLATIX.ValvaRia.Data.EF;
	using static TORLATIX.ValvaRia.WCProject;
	using System;
	using System.Collections.Generic;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;

	public static class DynamicMultiSorting
	{
		public static IEnumerable<T> MultipleSort<T>(this IEnumerable<T> data, List<VxFilterSorting> orderBy, WCUSEREntities context) where T : EntityObject
		{
			// A null or empty descriptor list returns the input unchanged.
			if (orderBy == null || orderBy.Count == 0)
			{
				return data;
			}

			var orderedData = data.Select(item => item);
			IOrderedEnumerable<T> orderedQuery = null;

			for (int i = 0; i < orderBy.Count; i++)
			{
				// The loop variable is copied so that each key selector reads its own descriptor
				// when the sort runs later, not the final value of i.
				int index = i;
				// Key selectors run only when the result is enumerated, and a referenced-column
				// key performs a database lookup for each evaluated item.
				Func<T, object> sortExpression = item =>
					orderBy[index].PrimaryKeyColumn == null
						? GetValueByColumn(orderBy[index].Column, item)
						: GetValueByRefTableAndColumn(orderBy[index], item, context);

				// The comparer depends on the type of T's RefColumn property, not on the type of
				// the sorted value; a null comparer means the default one.
				var type = typeof(T).GetProperty(orderBy[index].RefColumn).PropertyType;
				AlphanumComparatorFast<object> alphanumSorting = type == typeof(string) || type == typeof(Guid?) || type == typeof(decimal?) ? new AlphanumComparatorFast<object>() : null;
				// Any OrderType other than "ascending" sorts descending.
				if (orderBy[index].OrderType == "ascending")
				{
					orderedQuery = index == 0
						? orderedData.OrderBy(sortExpression, alphanumSorting)
						: orderedQuery.ThenBy(sortExpression, alphanumSorting);
				}
				else
				{
					orderedQuery = index == 0
						? orderedData.OrderByDescending(sortExpression, alphanumSorting)
						: orderedQuery.ThenByDescending(sortExpression, alphanumSorting);
				}
			}

			// orderedQuery is set here because at least one descriptor was processed.
			orderedData = orderedQuery;
			return orderedData;
		}

		public static IOrderedEnumerable<T> AppendOrderBy<T>(this IOrderedEnumerable<T> orderedQuery, VxFilterSorting sorting, Func<T, object> expression, Type type)
		{
			var alphanumSorting = type == typeof(string) || type == typeof(Guid?) || type == typeof(decimal?) ? new AlphanumComparatorFast<object>() : null;

			return sorting.OrderType == "ascending"
				? orderedQuery.ThenBy(expression, alphanumSorting)
				: orderedQuery.ThenByDescending(expression, alphanumSorting);
		}

		public static IOrderedEnumerable<T> AppendOrderBy<T>(this IEnumerable<T> query, VxFilterSorting sorting, Func<T, object> expression, Type type)
		{
			// Sequences that are already ordered get a secondary ThenBy level; any other sequence
			// starts a new ordering.
			if (query is IOrderedEnumerable<T> orderedQuery)
			{
				return AppendOrderBy(orderedQuery, sorting, expression, type);
			}

			var alphanumSorting = type == typeof(string) || type == typeof(Guid?) || type == typeof(decimal?) ? new AlphanumComparatorFast<object>() : null;

			return sorting.OrderType == "ascending"
				? query.OrderBy(expression, alphanumSorting)
				: query.OrderByDescending(expression, alphanumSorting);
		}

		#region Context value getter

		public static object GetValueByColumn<T>(string column, T item) where T : EntityObject
		{
			return item.GetValue(column);
		}

		/// <summary>
		/// Logs any exception and returns false so the caller can fall back to Entity SQL. A null
		/// result from an unknown entity name still counts as success.
		/// </summary>
		private static bool TryLinqGetValueByRefEntityAndProperty<TContext>(
			string entityName,
			string entityColumn,
			string entityPkColumn,
			object pkValue,
			TContext entityContext,
			out object result)
			where TContext : ObjectContext
		{
			try
			{
				result = LinqGetValueByRefEntityAndProperty(entityName, entityColumn, entityPkColumn, pkValue, entityContext);
				return true;
			}
			catch (Exception ex)
			{
				Logger.Get("DynamicMultiSorting").Exception(ex, "Error retrieving value by reference entity and property using linq expression tree");
				result = null;
				return false;
			}
		}

		private static object LinqGetValueByRefEntityAndProperty<TContext>(
			string entityName,
			string entityColumn,
			string entityPkColumn,
			object pkValue,
			TContext entityContext)
			where TContext : ObjectContext
		{
			// Finds the entity type by simple name among the types in SECTION's assembly, taking
			// the first match.
			var entityType = typeof(SECTION)
				.Assembly
				.GetTypes()
				.FirstOrDefault(t => t.Name == entityName);

			if (entityType == null)
			{
				return null;
			}

			var equalsMethodName = "Equals";
			var queryableWhereMethodName = "Where";
			var queryableSelectMethodName = "Select";
			var queryableFirstOrDefaultMethodName = "FirstOrDefault";

			// Create query m => m.set_id.Equals(parameterValue)
			var parameter = Expression.Parameter(entityType, "t");
			// Builds t => t.<pk>.Equals(pkValue) as an expression tree so it can be translated
			// into the query.
			var idProp = Expression.Property(parameter, entityPkColumn);
			var pkValueConst = Expression.Constant(pkValue);
			var call = Expression.Call(idProp, equalsMethodName, null, pkValueConst);
			var lambda = Expression.Lambda(call, parameter);

			// Create method CreateObjectSet<entityType>()
			var entitySet = typeof(TContext)
				.GetMethod("CreateObjectSet", Type.EmptyTypes)
				.MakeGenericMethod(entityType)
				.Invoke(entityContext, null);

			// Create query Where(query, lambda)
			var queryableWhereMethod = typeof(Queryable)
				.GetMethods()
				.Where(m => m.Name == queryableWhereMethodName && m.GetParameters().Length == 2)
				?.FirstOrDefault()
				?.MakeGenericMethod(entityType);
			if (queryableWhereMethod == null)
			{
				throw new InvalidOperationException($"Method {queryableWhereMethodName} not found for type Queryable");
			}

			var selectQuery = queryableWhereMethod.Invoke(null, new object[] { entitySet, lambda });

			// Create method query Select(x => x.{property or column})
			var propertyMemberExpression = Expression.Property(parameter, entityColumn);
			var propertyLambda = Expression.Lambda(propertyMemberExpression, parameter);
			var selectMethod = typeof(Queryable)
				.GetMethods()
				.Where(m => m.Name == queryableSelectMethodName && m.GetParameters().Length == 2)
				.FirstOrDefault()
				.MakeGenericMethod(entityType, propertyMemberExpression.Type);
			var queryWhereSelect = selectMethod.Invoke(null, new object[] { selectQuery, propertyLambda });

			// Execute query FirstOrDefault(x => x.{property or column})
			var firstOrDefaultMethod = typeof(Queryable)
				.GetMethods()
				.Where(m => m.Name == queryableFirstOrDefaultMethodName && m.GetParameters().Length == 1)
				.FirstOrDefault()
				.MakeGenericMethod(propertyMemberExpression.Type);
			// FirstOrDefault runs the query and returns the column type's default when no row
			// matches.
			return firstOrDefaultMethod.Invoke(null, new object[] { queryWhereSelect });
		}

		private static object GetValueByRefEntityAndProperty<TContext>(
			string entityName,
			string entityColumn,
			string entityPkColumn,
			object pkValue,
			TContext entityContext)
			where TContext : ObjectContext
		{
			// Table and column names are placed into the Entity SQL text, and the key value is
			// passed as parameter p1.
			var sqlString = $"SELECT VALUE {entityName}.{entityColumn} FROM {entityName} WHERE {entityName}.{entityPkColumn} = @p1";

			var objParameter = new ObjectParameter("p1", pkValue);
			return entityContext.CreateQuery<object>(sqlString, objParameter).FirstOrDefault();
		}

		public static object GetValueByRefTableAndColumn<T>(VxFilterSorting sorting, T item,
			WCUSEREntities entityContext = null)
			where T : EntityObject
		{
			// RefColumn holds the key into the referenced table. A null key sorts as null without
			// any query.
			var pkValue = item.GetValue(sorting.RefColumn);

			if (pkValue == null)
			{
				return pkValue;
			}

			var schemaObject = DataDescriptor.Instance.GetSchemaObject(sorting.TableName);
			// Both the value column and the key column must exist in the referenced table's
			// schema; otherwise the key is null.
			if (schemaObject?.GetSchemaProperty(sorting.Column) is null || schemaObject?.GetSchemaProperty(sorting.PrimaryKeyColumn) is null)
			{
				return null;
			}

			// For WCUSER schemas, the supplied context is tried with LINQ and then Entity SQL.
			// With a null context the reflection call throws, the error is logged, and the lookup
			// falls through to the current project's user database.
			if (schemaObject.Schema.Name.StartsWith("WCUSER"))
			{
				if (TryLinqGetValueByRefEntityAndProperty(sorting.TableName, sorting.Column, sorting.PrimaryKeyColumn, pkValue, entityContext, out var result))
				{
					return result;
				}

				if (entityContext != null)
				{
					return GetValueByRefEntityAndProperty(sorting.TableName, sorting.Column, sorting.PrimaryKeyColumn, pkValue, entityContext);
				}

				return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(userContext =>
				{
					return GetValueByRefEntityAndProperty(sorting.TableName, sorting.Column, sorting.PrimaryKeyColumn, pkValue, userContext);
				});
			}
			else if (schemaObject.Schema.Name.StartsWith("WCMETA"))
			{
				// For WCMETA schemas the caller's context is not used; the meta database is opened
				// and the same LINQ-then-Entity-SQL order is followed.
				return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.MetaDatabase.ExecuteFunc(metaContext =>
				{
					if (TryLinqGetValueByRefEntityAndProperty(sorting.TableName, sorting.Column, sorting.PrimaryKeyColumn, pkValue, metaContext, out var result))
					{
						return result;
					}

					return GetValueByRefEntityAndProperty(sorting.TableName, sorting.Column, sorting.PrimaryKeyColumn, pkValue, metaContext);
				});
			}

			// Tables in any other schema give a null sort key.
			return null;
		}

		#endregion
	}
}
