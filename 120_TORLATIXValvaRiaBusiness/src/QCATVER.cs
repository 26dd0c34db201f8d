/*
 * Gives a query chain a set of read-only-in-effect properties: each read appends one
 * StringResources string to the shared QueryBuilder's m_sqlString and returns a ComparisonOperator
 * bound to that same builder. Which of two resource ids is appended depends only on whether the
 * builder's m_queryType equals 2 at the moment of the read. The builder passed to the constructor
 * is the only state. It is shared with every returned operator, so the order in which properties
 * are read is the order their strings appear in m_sqlString.
 */
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Business
{
  public class QCATVER
  {
    /// <summary>
    /// Every getter reads m_queryType from this builder and appends to its m_sqlString, and each
    /// returned ComparisonOperator receives this same instance, so they all write into one growing
    /// string.
    /// </summary>
    private QueryBuilder m_queryBuilder;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public QCATVER(QueryBuilder qb)
    {
      // Runs before the builder is stored. qb is not checked here, so a null builder only surfaces
      // later, as a NullReferenceException when any property is first read.
      ModuleInitializer.Initialize();
      this.m_queryBuilder = null;
      this.m_queryBuilder = qb;
    }

    /// <summary>
    /// Ids 94118 for type 2, otherwise 94152.
    /// </summary>
    public ComparisonOperator VER_Creator
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Reading changes the builder: each read appends again, so two reads of VER_Creator add
        // the chosen string twice. With m_queryType 2 the text of id 94118 is added; with any
        // other value (0, 1, 3…) it is 94152.
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94118);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94152);
        // A new ComparisonOperator is made on every read but is given the same builder, so
        // whatever it appends follows the text just added.
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94184 for type 2, otherwise 94212.
    /// </summary>
    public ComparisonOperator VER_Date
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94184);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94212);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94238 for type 2, otherwise 94266.
    /// </summary>
    public ComparisonOperator VER_GUID
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94238);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94266);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94292 for type 2, otherwise 94320.
    /// </summary>
    public ComparisonOperator VER_Memo
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94292);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94320);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94346 for type 2, otherwise 29488.
    /// </summary>
    public ComparisonOperator VER_PK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94346);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(29488);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94370 for type 2, otherwise 94406.
    /// </summary>
    public ComparisonOperator VER_Security
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94370);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94406);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94440 for type 2, otherwise 94478.
    /// </summary>
    public ComparisonOperator VER_TimeStamp
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94440);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94478);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94514 for type 2, otherwise 94542.
    /// </summary>
    public ComparisonOperator VER_Type
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94514);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94542);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94568 for type 2, otherwise 94600.
    /// </summary>
    public ComparisonOperator VER_Update
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94568);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94600);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }

    /// <summary>
    /// Ids 94630 for type 2, otherwise 94664.
    /// </summary>
    public ComparisonOperator VER_Version
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (this.m_queryBuilder.m_queryType == 2)
          this.m_queryBuilder.m_sqlString += StringResources.Get(94630);
        else
          this.m_queryBuilder.m_sqlString += StringResources.Get(94664);
        return new ComparisonOperator(this.m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
      }
    }
  }
}
