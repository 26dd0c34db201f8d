using System.Runtime.CompilerServices;

/// \addtogroup BO_UserStringRef_AUTOGEN
/// \{
namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Field-access query helper over the system variable table. Each getter appends a SELECT
  /// fragment to the shared builder and hands back a ComparisonOperator on that builder.
  /// </summary>
  public class QSYSVAR
  {
    /// <summary>
    /// The caller's builder, shared rather than copied. Every fragment appended here is visible to
    /// the caller and to the returned operators.
    /// </summary>
    private QueryBuilder m_queryBuilder;

    /// <summary>
    /// Interner Construktor
    /// </summary>
    /// <param name="qb">QueryBuilder</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public QSYSVAR(QueryBuilder qb)
    {
      // No null check is made. A null qb only shows up as a NullReferenceException when a property
      // is first read.
      m_queryBuilder = null;
      // Set Reference to QueryBuilder-Attributes
      m_queryBuilder = qb;
    }
    #region Properties

    /// <summary>
    /// Reading the property is a write to the query text. Each read appends once more, so avoid
    /// evaluating it more than once per query.
    /// </summary>
    public ComparisonOperator VAR_Deleted
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        // Query type 2 gives Count(*) regardless of the field. Other values select the column
        // qualified as QSYSVAR, so the statement must expose the table under that name.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_Deleted"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_Deleted

    /// <summary>
    /// Same pattern as VAR_Deleted, appending "SELECT QSYSVAR.VAR_Description" or the count form.
    /// </summary>
    public ComparisonOperator VAR_Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_Description"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_Description

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_Key" or the count form.
    /// </summary>
    public ComparisonOperator VAR_Key
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_Key"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_Key

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_PK" or the count form.
    /// </summary>
    public ComparisonOperator VAR_PK
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_PK"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_PK

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_SortOrder" or the count form.
    /// </summary>
    public ComparisonOperator VAR_SortOrder
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_SortOrder"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_SortOrder

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_State" or the count form.
    /// </summary>
    public ComparisonOperator VAR_State
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_State"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_State

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_SysData" or the count form.
    /// </summary>
    public ComparisonOperator VAR_SysData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_SysData"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_SysData

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_Template_REF" or the count form.
    /// </summary>
    public ComparisonOperator VAR_Template_REF
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_Template_REF"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_Template_REF

    /// <summary>
    /// Same pattern, appending "SELECT QSYSVAR.VAR_TimeStamp" or the count form.
    /// </summary>
    public ComparisonOperator VAR_TimeStamp
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {  // Add Attribute to Query-String
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "SELECT Count(*)"; 
        else
          m_queryBuilder.m_sqlString += "SELECT QSYSVAR.VAR_TimeStamp"; 
        // Set pointer to ends of Sql-String
        return new ComparisonOperator(m_queryBuilder);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    } //VAR_TimeStamp
    #endregion
    
  } //endOf class 
} //endOf namespace
/// \} End of group BO_UserStringRef_AUTOGEN
