/*
 * Builds query text on a shared QueryBuilder, and does it as a side effect of reading properties.
 * Each property getter checks the builder's m_queryType and picks one of two string-table entries:
 * one when the value equals 2, the other for any other value. It appends that entry to m_sqlString
 * and returns a ComparisonOperator wrapping the same builder, so the caller can continue the
 * expression on it. QLIST keeps no state besides the builder reference. The order in which
 * properties are read is the order their fragments land in m_sqlString.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// A thin view over one QueryBuilder. Any other object holding the same builder writes into the
    /// same m_sqlString, so interleaved reads from different helpers interleave their fragments.
    /// </summary>
    public class QLIST
    {
        #region public declarations

        /// <summary>
        /// The builder whose m_queryType is tested and whose m_sqlString is extended. It is
        /// assigned only in the constructor, so every getter on one QLIST writes to the same
        /// builder.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor, so it keeps its own stack
        /// frame. Every accessor below carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public QLIST(QueryBuilder qb)
        {
            // A null qb is accepted without a check. The failure only shows up later: the first
            // property read throws NullReferenceException when it dereferences m_queryBuilder.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// With m_queryType equal to 2, reading this appends entry 78776; with any other value,
        /// including 0, it appends 78812. Either way the text is concatenated with no separator
        /// added here.
        /// </summary>
        public ComparisonOperator LIST_Caption
        {
            // Every read appends again. Reading LIST_Caption twice adds the fragment twice, and so
            // does a debugger evaluating the property in a watch window, which changes the query
            // being built.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(78776); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(78812); ; return new ComparisonOperator(m_queryBuilder); }
            // The setter has an empty body, so assigning to any of these properties leaves the
            // builder unchanged. Only reads have an effect, and that holds for every property in
            // this class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {}
        }

        /// <summary>
        /// Same pattern as LIST_Caption: m_queryType 2 selects entry 78846, otherwise 78884.
        /// </summary>
        public ComparisonOperator LIST_Class_FK
        {
            // The returned ComparisonOperator is given the same builder instance, so whatever it
            // appends follows directly after this fragment.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(78846); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(78884); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 78920; any other value appends 78956.
        /// </summary>
        public ComparisonOperator LIST_Comment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(78920); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(78956); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 78990; any other value appends 79036.
        /// </summary>
        public ComparisonOperator LIST_Construction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(78990); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79036); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79080; any other value appends 79116.
        /// </summary>
        public ComparisonOperator LIST_Deleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79080); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79116); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79150; any other value appends 79194.
        /// </summary>
        public ComparisonOperator LIST_Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79150); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79194); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79236; any other value appends 79270. The GradeO and GradeS
        /// getters below use the next index pairs in the same sequence.
        /// </summary>
        public ComparisonOperator LIST_GradeH
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79236); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79270); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79302; any other value appends 79336.
        /// </summary>
        public ComparisonOperator LIST_GradeO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79302); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79336); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79368; any other value appends 79402.
        /// </summary>
        public ComparisonOperator LIST_GradeS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79368); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79402); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79434; any other value appends 79470.
        /// </summary>
        public ComparisonOperator LIST_Icon_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79434); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79470); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79504; any other value appends 79542.
        /// </summary>
        public ComparisonOperator LIST_Internal
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79504); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79542); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79578; any other value appends 79608. A getter only looks up
        /// its own two entries, so changing either index affects this property alone.
        /// </summary>
        public ComparisonOperator LIST_Item
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79578); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79608); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79636; any other value appends 79672.
        /// </summary>
        public ComparisonOperator LIST_Item_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79636); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79672); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79706; any other value appends 79746.
        /// </summary>
        public ComparisonOperator LIST_ItemColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79706); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79746); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79784; any other value appends 79822.
        /// </summary>
        public ComparisonOperator LIST_Operator
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79784); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79822); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79858; any other value appends 79896.
        /// </summary>
        public ComparisonOperator LIST_Param_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79858); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79896); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79932; any other value appends 79958.
        /// </summary>
        public ComparisonOperator LIST_PK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79932); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(79958); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 79982; any other value appends 80016. ScoreO and ScoreS
        /// follow with the next pairs.
        /// </summary>
        public ComparisonOperator LIST_ScoreH
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(79982); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80016); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80048; any other value appends 80082.
        /// </summary>
        public ComparisonOperator LIST_ScoreO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80048); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80082); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80114; any other value appends 80148.
        /// </summary>
        public ComparisonOperator LIST_ScoreS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80114); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80148); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80180. Any other value appends entry 17624, which lies
        /// outside the ascending run used by the other getters. If that entry is edited, check what
        /// else in the program reads it.
        /// </summary>
        public ComparisonOperator LIST_SortOrder
        {
            // The test is exact equality with 2. Negative values or values above 2 all take the
            // else branch, the same as 0 or 1.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80180); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(17624); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80220; any other value appends 80256.
        /// </summary>
        public ComparisonOperator LIST_SysData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80220); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80256); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80290; any other value appends 80330.
        /// </summary>
        public ComparisonOperator LIST_TimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80290); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80330); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        /// <summary>
        /// m_queryType 2 appends entry 80368; any other value appends 80418. This is the last
        /// column property; adding another means following the same shape of branch, append and
        /// return.
        /// </summary>
        public ComparisonOperator LIST_Translation_ID
        {
            // If m_queryType changes between two reads on the same builder, each read follows the
            // value current at that moment. A single query can then mix fragments from both
            // branches.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get	{if(m_queryBuilder.m_queryType==2)
            m_queryBuilder.m_sqlString += StringTable.Strings.Get(80368); else m_queryBuilder.m_sqlString += StringTable.Strings.Get(80418); ; return new ComparisonOperator(m_queryBuilder); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set	{}
        }

        #endregion
    }
}
