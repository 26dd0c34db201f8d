using System.Runtime.CompilerServices;

/// \addtogroup BO_UserStringRef_AUTOGEN
/// \{
namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Builds one query through field access: each property getter appends a SELECT fragment to the
  /// shared QueryBuilder and returns a ComparisonOperator bound to that same builder. Instances
  /// hold no SQL of their own, so several QTYPE objects over one builder all write into the same
  /// text.
  /// </summary>
  public class QTYPE
  {
    /// <summary>
    /// Shared with the caller and with every ComparisonOperator returned here. It is not copied, so
    /// all appends land in the caller's builder.
    /// </summary>
    private QueryBuilder m_queryBuilder;

    /// <summary>
    /// Interner Construktor
    /// </summary>
    /// <param name="qb">QueryBuilder</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public QTYPE(QueryBuilder qb)
    {
      // qb is not checked. A null builder is accepted here and only fails with a
      // NullReferenceException on the first property read.
      m_queryBuilder = null;
      // Set Reference to QueryBuilder-Attributes
      m_queryBuilder = qb;
    }
    #region Properties

    /// <summary>
    /// Reading this property changes the query. Every read appends again, so reading it twice,
    /// including from a debugger watch, leaves two SELECT fragments in the text.
    /// </summary>
    public ComparisonOperator TYP_Code
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        // Query type 2 always selects Count(*), whatever field was read. Any other value selects
        // the column qualified as TYP, so the rest of the statement must make the table reachable
        // under that name.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Code"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Code

    /// <summary>
    /// Same pattern as TYP_Code. A read appends "SELECT TYP.TYP_Color", or "SELECT Count(*)" when
    /// the query type is 2.
    /// </summary>
    public ComparisonOperator TYP_Color
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Color"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Color

    /// <summary>
    /// Same pattern. The fragment goes after whatever text the builder already holds, so the caller
    /// decides what comes before it.
    /// </summary>
    public ComparisonOperator TYP_Deleted
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Deleted"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Deleted

    /// <summary>
    /// Same pattern. Nothing separates the new fragment from earlier text, so the ordering of reads
    /// and comparisons is the caller's responsibility.
    /// </summary>
    public ComparisonOperator TYP_Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Description"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Description

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_Icon_ID" or the count form.
    /// </summary>
    public ComparisonOperator TYP_Icon_ID
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Icon_ID"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Icon_ID

    /// <summary>
    /// Same pattern. With query type 2 this yields the same Count(*) text as every other field.
    /// </summary>
    public ComparisonOperator TYP_Icon_Image
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Icon_Image"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Icon_Image

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_IsSystem" or the count form.
    /// </summary>
    public ComparisonOperator TYP_IsSystem
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_IsSystem"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_IsSystem

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_Lang_REF" or the count form.
    /// </summary>
    public ComparisonOperator TYP_Lang_REF
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Lang_REF"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Lang_REF

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_Name" or the count form.
    /// </summary>
    public ComparisonOperator TYP_Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_Name"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_Name

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_PK" or the count form.
    /// </summary>
    public ComparisonOperator TYP_PK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_PK"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_PK

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_SortOrder" or the count form.
    /// </summary>
    public ComparisonOperator TYP_SortOrder
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_SortOrder"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_SortOrder

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_SysData" or the count form.
    /// </summary>
    public ComparisonOperator TYP_SysData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_SysData"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_SysData

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_TimeStamp" or the count form.
    /// </summary>
    public ComparisonOperator TYP_TimeStamp
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_TimeStamp"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_TimeStamp

    /// <summary>
    /// Same pattern, appending "SELECT TYP.TYP_UsedAt" or the count form.
    /// </summary>
    public ComparisonOperator TYP_UsedAt
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT TYP.TYP_UsedAt"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //TYP_UsedAt
    #endregion
    
  } //endOf class 
} //endOf namespace
/// \} End of group BO_UserStringRef_AUTOGEN
