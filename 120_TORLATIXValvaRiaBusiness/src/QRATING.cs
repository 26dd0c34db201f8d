/*
 * Offers a fluent set of properties for building one filter step: reading any of them appends a
 * StringResources string to the shared QueryBuilder's m_sqlString and returns a ComparisonOperator
 * over that same builder, so the caller can go on to the comparison. Each property owns two
 * resource ids and picks one by testing whether m_queryType is 2 at read time. No other state
 * exists. The builder is passed along rather than replaced, so the strings build up in exactly the
 * order properties and operators are used.
 */
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Business
{
  public class QRATING
  {
    /// <summary>
    /// Shared target of every append in this class and in each ComparisonOperator handed out, so
    /// all of them contribute to one m_sqlString.
    /// </summary>
    private QueryBuilder m_queryBuilder;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public QRATING(QueryBuilder qb)
    {
      // Called before the builder is stored. A null qb is accepted here and only fails, with a
      // NullReferenceException, on the first property read.
      ModuleInitializer.Initialize();
      this.m_queryBuilder = null;
      this.m_queryBuilder = qb;
    }

    /// <summary>
    /// Type 2 appends 94696, any other type 94738.
    /// </summary>
    public ComparisonOperator RAT_BaseCode_FK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // m_queryType is checked on every read, not once at construction, so if the builder's type
        // changes between two reads, the same property can append different strings.
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94696);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94738);
        // The returned operator holds the same builder as this class, so its appends continue
        // directly after the string just added.
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Appends resource 94778 when m_queryType is 2 and 94818 otherwise, then returns an operator
    /// over the same builder.
    /// </summary>
    public ComparisonOperator RAT_Catalog_FK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94778);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94818);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Type 2 gives 94856; every other type gives 94896.
    /// </summary>
    public ComparisonOperator RAT_CharExt_FK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94856);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94896);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// For m_queryType 2 the appended text is resource 94934, otherwise 94972.
    /// </summary>
    public ComparisonOperator RAT_CodeClass
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94934);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94972);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Example: with m_queryType 1 and m_sqlString "A", one read leaves "A" followed by the text of
    /// resource 95054. With type 2 it would be 95008 instead.
    /// </summary>
    public ComparisonOperator RAT_CodeExtension
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95008);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95054);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Resource 95098 for type 2, else 95134. The getter inserts nothing between this text and what
    /// was already there, so any separator has to come from the resource text itself or from the
    /// caller.
    /// </summary>
    public ComparisonOperator RAT_CodeMask
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95098);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95134);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Type 2 appends 95168, other types 95212.
    /// </summary>
    public ComparisonOperator RAT_Construction
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95168);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95212);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Type 2 appends 95254, other types 95288. As with every getter here, each read appends again.
    /// </summary>
    public ComparisonOperator RAT_Deleted
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95254);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95288);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95320 when m_queryType is 2, otherwise 95350.
    /// </summary>
    public ComparisonOperator RAT_Grade
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95320);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95350);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95378 when m_queryType is 2, otherwise 95414.
    /// </summary>
    public ComparisonOperator RAT_Operator
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95378);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95414);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95448 for type 2, otherwise 95476.
    /// </summary>
    public ComparisonOperator RAT_Part
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95448);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95476);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95502 for type 2, otherwise 95526.
    /// </summary>
    public ComparisonOperator RAT_PK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95502);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95526);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95548 for type 2, otherwise 95596.
    /// </summary>
    public ComparisonOperator RAT_Quantification
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95548);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95596);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95642 for type 2, otherwise 95686.
    /// </summary>
    public ComparisonOperator RAT_Reference_ID
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95642);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95686);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95728 for type 2, otherwise 95758.
    /// </summary>
    public ComparisonOperator RAT_Score
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95728);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95758);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Type 2 uses 95786. Any other type uses 25578, not an id near this file's others, so look it
    /// up separately when checking what this branch appends.
    /// </summary>
    public ComparisonOperator RAT_SortOrder
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95786);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(25578);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95824 for type 2, otherwise 95858.
    /// </summary>
    public ComparisonOperator RAT_SysData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95824);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95858);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95890 for type 2, otherwise 95928.
    /// </summary>
    public ComparisonOperator RAT_TimeStamp
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95890);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(95928);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 95964 for type 2, otherwise 96000. The V_RAT_ properties follow the same append-then-return
    /// steps as the RAT_ ones.
    /// </summary>
    public ComparisonOperator V_RAT_GradeH
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(95964);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96000);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 96034 for type 2, otherwise 96070.
    /// </summary>
    public ComparisonOperator V_RAT_GradeO
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(96034);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96070);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 96104 for type 2, otherwise 96140.
    /// </summary>
    public ComparisonOperator V_RAT_GradeS
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(96104);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96140);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 96174 for type 2, otherwise 96210.
    /// </summary>
    public ComparisonOperator V_RAT_ScoreH
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(96174);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96210);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 96244 for type 2, otherwise 96280.
    /// </summary>
    public ComparisonOperator V_RAT_ScoreO
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(96244);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96280);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// 96314 for type 2, otherwise 96350. Like every property here, reading it has the side effect
    /// of growing m_sqlString, so it should not be read only to inspect it.
    /// </summary>
    public ComparisonOperator V_RAT_ScoreS
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(96314);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(96350);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }
  }
}
