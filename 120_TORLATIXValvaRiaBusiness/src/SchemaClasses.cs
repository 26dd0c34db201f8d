/*
 * Provides column accessors for a fluent query builder. Each of the four classes wraps one shared
 * QueryBuilder. Reading any property appends a column fragment to that builder's m_sqlString,
 * choosing between two resolved strings depending on whether m_queryType equals 2, and then
 * returns a ComparisonOperator over the same builder so the caller can continue the expression.
 * These classes hold nothing except the builder reference, so all state lives in the builder, and
 * the query text grows in exactly the order the properties are read. Every setter discards its
 * value, and every constructor calls ProtectedRuntime.ModuleInitializer.Initialize before storing
 * the builder.
 */
using TORLATIX.Data.DddotNetInvocation;
using TORLATIX.Core_VX;
using System.Data.SqlServerCe;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Exposes twelve column properties whose getters all follow one pattern. The class never
    /// copies or resets the builder, so each read writes into whatever query that builder is
    /// currently composing.
    /// </summary>
    public class QSYSTRASH
    {
        /// <summary>
        /// Shared, not owned: the same instance is handed to every ComparisonOperator returned
        /// below, so text appended through this class and through those operators ends up in one
        /// m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// Takes the builder to append to. There is no null check, so passing null succeeds here,
        /// and the first property read later throws NullReferenceException when it touches
        /// m_queryType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QSYSTRASH (QueryBuilder qb)
        {
            // Runs on every construction, before the field is set, so the module setup precedes
            // any property access made through this instance.
            ProtectedRuntime.ModuleInitializer.Initialize();
			m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        /// <summary>
        /// Reading this property has a side effect. Each read appends again, so reading T_Memo
        /// twice puts its fragment into the query text twice.
        /// </summary>
        public ComparisonOperator T_Memo
        {

// NoInlining stops the JIT from inlining this accessor into callers; every accessor and
// constructor in these classes carries the same attribute.
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Only an m_queryType exactly equal to 2 selects the first key; any other value,
                // including 0 or a negative, falls to the else branch. For example, type 2 appends
                // the text resolved for key 84408, and type 1 appends the text for key 84432.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84408); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84432);
				// Creates a fresh ComparisonOperator on each read but gives it the same builder,
				// so the chain continues on the shared query text rather than on a copy.
				return new ComparisonOperator(m_queryBuilder);
            }
// The setter is empty. Assigning to T_Memo compiles but leaves m_sqlString unchanged, so
// assignment cannot be used to add a column.
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Type 2 appends the text for key 84454, and any other type uses key 27620. That key lies
        /// far from its neighbours' keys, so don't infer a key from the surrounding properties when
        /// adding a column.
        /// </summary>
        public ComparisonOperator T_PK
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84454); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(27620);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 84474 for type 2 and 84510 otherwise. The fragment is appended before the
        /// ComparisonOperator is created, so the operator receives a builder whose text already
        /// ends with this column.
        /// </summary>
        public ComparisonOperator T_Record_REF
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84474); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84510);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 84544 or 84586. Because += builds a new string and stores it in the
        /// builder's field, a caller holding an earlier value of m_sqlString does not see this
        /// addition.
        /// </summary>
        public ComparisonOperator T_Reference_REF
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84544); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84586);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 84626 when m_queryType is 2. A builder with m_queryType 3, for example, gets
        /// key 84652, since only exact equality with 2 switches the branch.
        /// </summary>
        public ComparisonOperator T_State
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84626); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84652);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 84676 or 84706. The two branches differ only in which key is resolved, so
        /// the query type changes this column's text but not what happens afterwards.
        /// </summary>
        public ComparisonOperator T_SysData
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84676); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84706);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 84734 for type 2 and 84774 otherwise. Reading this column and then another one
        /// without using the returned operator in between places both fragments back to back.
        /// </summary>
        public ComparisonOperator T_TableDir_REF
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84734); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84774);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 84812 or 84846. Because the field is private, the returned operator is the
        /// only way this class passes the builder onward.
        /// </summary>
        public ComparisonOperator T_TimeStamp
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84812); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84846);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 84878 for type 2 and 84902 otherwise, following the same append-then-wrap order
        /// as the other getters.
        /// </summary>
        public ComparisonOperator T_Type
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84878); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84902);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 84924 or 84958, and each read adds the fragment once more.
        /// </summary>
        public ComparisonOperator T_UndoPoint
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84924); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84958);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 84990 for type 2 and 85014 otherwise, then hands the same builder to a new
        /// ComparisonOperator.
        /// </summary>
        public ComparisonOperator T_User
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(84990); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(85014);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 85036 or 85074. This is the last column accessor of the class, and like the
        /// others it ignores assignment.
        /// </summary>
        public ComparisonOperator T_Workstation
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(85036); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(85074);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
    }
    /// <summary>
    /// Has the same structure as the class above, with fourteen column properties. Every read
    /// against one instance writes into its single shared builder.
    /// </summary>
    public class QUGRIGHTS
    {
        /// <summary>
        /// Refers to the caller's builder rather than a private copy, so this class and the
        /// operators it returns mutate the same m_queryType and m_sqlString state.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// Stores qb without validation. A null builder surfaces only on the first getter call, as
        /// a NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QUGRIGHTS (QueryBuilder qb)
        {
            // Runs before the builder is stored, just as in every other constructor here.
            ProtectedRuntime.ModuleInitializer.Initialize();
			m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        /// <summary>
        /// Uses key 180732 when m_queryType is 2 and 180768 otherwise. Each read appends once, so
        /// the read count decides how often the column appears.
        /// </summary>
        public ComparisonOperator UGR_AllowAdd
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The choice depends only on the builder's current m_queryType at the moment of
                // the read. Changing that field between two reads can mix both key sets within one
                // query string.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180732); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180768);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 180802 or 180844, then wraps the shared builder in a new ComparisonOperator.
        /// </summary>
        public ComparisonOperator UGR_AllowDelete
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180802); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180844);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 180884 for type 2 and 180922 otherwise. The empty setter means assignment has
        /// no effect on the query.
        /// </summary>
        public ComparisonOperator UGR_AllowEdit
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180884); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180922);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 180958 or 181002. Values of m_queryType other than 2 all take the second
        /// key.
        /// </summary>
        public ComparisonOperator UGR_AllowExecute
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(180958); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181002);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181044 for type 2 and 181082 otherwise, using the same append-then-return order
        /// as every getter in these classes.
        /// </summary>
        public ComparisonOperator UGR_AllowView
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181044); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181082);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181118 or 181152. Reading it only adds text to the query; nothing else
        /// changes.
        /// </summary>
        public ComparisonOperator UGR_Deleted
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181118); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181152);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181184 for type 2 and 181226 otherwise, and each read appends again.
        /// </summary>
        public ComparisonOperator UGR_Description
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181184); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181226);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181266 or 181292, then returns an operator bound to the same builder.
        /// </summary>
        public ComparisonOperator UGR_Key
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181266); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181292);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181316 for type 2 and 181352 otherwise.
        /// </summary>
        public ComparisonOperator UGR_Lang_REF
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181316); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181352);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181386 or 181410. With m_queryType 2 the first key is used, and with 0 the
        /// second.
        /// </summary>
        public ComparisonOperator UGR_PK
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181386); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181410);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181432 for type 2 and 181470 otherwise. The returned operator continues the
        /// same query string.
        /// </summary>
        public ComparisonOperator UGR_SortOrder
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181432); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181470);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181506 or 181540, and assigning to the property is ignored.
        /// </summary>
        public ComparisonOperator UGR_SysData
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181506); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181540);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181572 for type 2 and 181610 otherwise.
        /// </summary>
        public ComparisonOperator UGR_TimeStamp
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181572); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181610);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181646 or 181690. This is the last accessor of the class and follows the
        /// same pattern.
        /// </summary>
        public ComparisonOperator UGR_UserGroup_FK
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181646); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181690);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
    }
    /// <summary>
    /// Exposes four column properties built on the same shared-builder pattern.
    /// </summary>
    public class QPROGRAM
    {
        /// <summary>
        /// Refers to the builder passed to the constructor; every getter below appends to it and
        /// passes it on.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// Stores the caller's builder after module initialization, with no null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QPROGRAM (QueryBuilder qb)
        {
            ProtectedRuntime.ModuleInitializer.Initialize();
			m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        /// <summary>
        /// Uses key 181732 for type 2 and 181760 otherwise. Each read appends once.
        /// </summary>
        public ComparisonOperator PROG_Key
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181732); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181760);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181786 or 181830, then wraps the same builder in a new ComparisonOperator.
        /// </summary>
        public ComparisonOperator PROG_Ordinal_REF
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181786); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181830);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 181872 for type 2 and 181898 otherwise.
        /// </summary>
        public ComparisonOperator PROG_PK
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181872); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181898);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 181922 or 181962, and assigning to the property has no effect.
        /// </summary>
        public ComparisonOperator PROG_TimeStamp
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181922); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(181962);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
    }
    /// <summary>
    /// Exposes seven column properties. Several of their keys come from other numeric runs than
    /// their neighbours use.
    /// </summary>
    public class QVXVERSION
    {
        /// <summary>
        /// Refers to the shared builder that all of this class's getters append to.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// Runs module initialization, then keeps qb as given, without validation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QVXVERSION (QueryBuilder qb)
        {
            ProtectedRuntime.ModuleInitializer.Initialize();
			m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        /// <summary>
        /// Uses key 182000 for type 2 and 182032 otherwise. Each read appends once more.
        /// </summary>
        public ComparisonOperator VX_Creator
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182000); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182032);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 182062 or 182088, then returns an operator over the same builder.
        /// </summary>
        public ComparisonOperator VX_Date
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182062); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182088);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 182112 for type 2 and 182138 otherwise.
        /// </summary>
        public ComparisonOperator VX_Memo
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182112); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182138);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 140782 or 140804. These keys break the 182xxx run around them, so a new
        /// column's key cannot be taken from its position in the class.
        /// </summary>
        public ComparisonOperator VX_PK
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(140782); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(140804);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 140824 for type 2 and 140860 otherwise, also outside the neighbouring run.
        /// </summary>
        public ComparisonOperator VX_TimeStamp
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(140824); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(140860);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Appends key 154910 or 154936, another pair separate from the surrounding keys.
        /// </summary>
        public ComparisonOperator VX_Type
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(154910); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(154936);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
        /// <summary>
        /// Uses key 182162 for type 2 and 182194 otherwise. This is the final accessor, and like
        /// every setter here it ignores assignment.
        /// </summary>
        public ComparisonOperator VX_Version
        {

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182162); else m_queryBuilder.m_sqlString += ProtectedStrings.StringResolver.Resolve(182194);
				return new ComparisonOperator(m_queryBuilder);
            }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
            }
        }
    }
}
