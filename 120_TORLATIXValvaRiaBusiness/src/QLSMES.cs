/*
 * Exposes each column of the MES table as a property whose getter appends that column's name to
 * the SQL text held by a shared QueryBuilder. The getter then returns a ComparisonOperator bound
 * to that same builder. The builder arrives once through the constructor. Every getter reads its
 * m_queryType and writes its m_sqlString, so the text grows in the order the properties are read.
 * When m_queryType is 2, the name is written with the "MES." qualifier; otherwise it is a
 * bracketed bare name, except MES_PK, which is written bare. The setters do nothing, so the class
 * only feeds column names into a query being built.
 */
using System.Data.SqlServerCe;
using TORLATIX.CORE;

namespace TORLATIX.ValvaRia.Business
{
	#region QLSMES
/// <summary>
/// The class keeps no state of its own beyond the builder reference, so several QLSMES instances
/// created over one QueryBuilder all append into the same string.
/// </summary>
public class QLSMES {
	/// <summary>
	/// Reference to the caller's builder, not a copy. The getters change its m_sqlString in place,
	/// so every other holder of that builder sees the added column names.
	/// </summary>
	private QueryBuilder m_queryBuilder;
	/// <summary>
	/// No null check is made. With a null qb the constructor still succeeds, but the first property
	/// read throws NullReferenceException when it dereferences m_queryBuilder.
	/// </summary>
	public QLSMES(QueryBuilder qb){
	        m_queryBuilder = null;
                // Only the reference is stored, so m_queryType is read again at each property
                // access rather than captured here. Changing the query type on the builder later
                // changes how the following columns are written.
                m_queryBuilder=qb;
	}

/// <summary>
/// Reading a property has side effects: each read appends the column text again. Two reads of
/// MES_AllowedLoss, or a single evaluation in a debugger watch, put the name into the SQL twice.
/// </summary>
public ComparisonOperator MES_AllowedLoss
{
  get {
             // Worked example: with m_queryType 2 and m_sqlString "WHERE ", this read leaves
             // "WHERE MES.MES_AllowedLoss". With any other value, including 0 or a negative
             // number, it leaves "WHERE [MES_AllowedLoss]". Only the exact value 2 selects the
             // qualified form.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_AllowedLoss";}
	     else{m_queryBuilder.m_sqlString+="[MES_AllowedLoss]";}
	     // A new ComparisonOperator is created on every read but wraps the same builder, so it
	     // continues this SQL text rather than starting a separate one.
	     return new ComparisonOperator(m_queryBuilder);
     }
  // Assignments to this property compile but are discarded; nothing reaches the builder.
  set {}
}

public ComparisonOperator MES_Control
{
  get {
             // No separator is added before the name. Any space, comma or operator between this
             // column and the preceding text must already be at the end of m_sqlString when the
             // property is read.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Control";}
	     else{m_queryBuilder.m_sqlString+="[MES_Control]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_CorrectionValue
{
  get {
             // If m_sqlString is null, C# string concatenation treats it as empty, so after this
             // read the text is just the column name, for example "[MES_CorrectionValue]".
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_CorrectionValue";}
	     else{m_queryBuilder.m_sqlString+="[MES_CorrectionValue]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Date
{
  get {
             // The appended name is a fixed literal. No value supplied by the caller is placed
             // into the SQL text by this getter or any other getter in the class.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Date";}
	     else{m_queryBuilder.m_sqlString+="[MES_Date]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Deleted
{
  get {
             // In the unqualified branch the square brackets quote the identifier, a form SQL
             // Server and SQL Server Compact accept. In the qualified branch the name follows the
             // MES prefix without quoting.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Deleted";}
	     else{m_queryBuilder.m_sqlString+="[MES_Deleted]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Description
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Description";}
	     else{m_queryBuilder.m_sqlString+="[MES_Description]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_EndPoint
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_EndPoint";}
	     else{m_queryBuilder.m_sqlString+="[MES_EndPoint]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Equipment_REF
{
  get {
             // Every getter returns the same ComparisonOperator type whatever the column holds, so
             // nothing here checks whether the later comparison suits a reference, date, text or
             // numeric column.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Equipment_REF";}
	     else{m_queryBuilder.m_sqlString+="[MES_Equipment_REF]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_GelActive
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_GelActive";}
	     else{m_queryBuilder.m_sqlString+="[MES_GelActive]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_GelAmount
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_GelAmount";}
	     else{m_queryBuilder.m_sqlString+="[MES_GelAmount]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Inspection_FK
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Inspection_FK";}
	     else{m_queryBuilder.m_sqlString+="[MES_Inspection_FK]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

/// <summary>
/// Reading MES_Inspection_FK and then MES_Job_FK with nothing written in between gives
/// "[MES_Inspection_FK][MES_Job_FK]" when m_queryType is not 2, because neither getter adds spacing
/// or a comma.
/// </summary>
public ComparisonOperator MES_Job_FK
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Job_FK";}
	     else{m_queryBuilder.m_sqlString+="[MES_Job_FK]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Memo
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Memo";}
	     else{m_queryBuilder.m_sqlString+="[MES_Memo]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Method
{
  get {
             // C# evaluates operands left to right. When one expression reads several of these
             // properties, their names land in m_sqlString in the order they appear in that
             // expression.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Method";}
	     else{m_queryBuilder.m_sqlString+="[MES_Method]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_MinAllowed
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_MinAllowed";}
	     else{m_queryBuilder.m_sqlString+="[MES_MinAllowed]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Name
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Name";}
	     else{m_queryBuilder.m_sqlString+="[MES_Name]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Number
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Number";}
	     else{m_queryBuilder.m_sqlString+="[MES_Number]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_PK
{
  get {
             // Unlike every other column in this class, the unqualified form is the bare name
             // MES_PK without brackets. With m_queryType 2 it matches the rest as "MES.MES_PK".
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_PK";}
	     else{m_queryBuilder.m_sqlString+="MES_PK";}
	     // The returned operator sits on text that ends in the key column's name, for example
	     // "MES_PK" or "MES.MES_PK". Whatever comparison it adds follows directly after that name.
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Point_REF
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Point_REF";}
	     else{m_queryBuilder.m_sqlString+="[MES_Point_REF]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Precision
{
  get {
             // Each getter tests m_queryType separately. If the type changes between two reads,
             // one query can mix forms, for example "MES.MES_Precision" followed by
             // "[MES_Procedure]".
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Precision";}
	     else{m_queryBuilder.m_sqlString+="[MES_Precision]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Procedure
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Procedure";}
	     else{m_queryBuilder.m_sqlString+="[MES_Procedure]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Quality
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Quality";}
	     else{m_queryBuilder.m_sqlString+="[MES_Quality]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Reason
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Reason";}
	     else{m_queryBuilder.m_sqlString+="[MES_Reason]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_SlowDownDuration
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_SlowDownDuration";}
	     else{m_queryBuilder.m_sqlString+="[MES_SlowDownDuration]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Socket_FK
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Socket_FK";}
	     else{m_queryBuilder.m_sqlString+="[MES_Socket_FK]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_SortOrder
{
  get {
             // Anything that enumerates and reads all properties, such as a debugger variables
             // window or a property grid, appends every column name in turn, changing the query.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_SortOrder";}
	     else{m_queryBuilder.m_sqlString+="[MES_SortOrder]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_StartPoint
{
  get {
             // The start and end columns are separate properties. A range test on both means
             // reading MES_StartPoint and MES_EndPoint one after the other, each time starting
             // from the text left by the previous step.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_StartPoint";}
	     else{m_queryBuilder.m_sqlString+="[MES_StartPoint]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_SysData
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_SysData";}
	     else{m_queryBuilder.m_sqlString+="[MES_SysData]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TestDuration
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TestDuration";}
	     else{m_queryBuilder.m_sqlString+="[MES_TestDuration]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TestValue
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TestValue";}
	     else{m_queryBuilder.m_sqlString+="[MES_TestValue]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeEnd
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeEnd";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeEnd]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeSlowDown
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeSlowDown";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeSlowDown]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeStamp
{
  get {
             // The qualified string is the prefix "MES." joined to the same name that the other
             // branch puts in brackets. Renaming the column means editing both literals here and
             // keeping them equal.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeStamp";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeStamp]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeStart
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeStart";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeStart]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeTestEnd
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeTestEnd";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeTestEnd]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_TimeTestStart
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_TimeTestStart";}
	     else{m_queryBuilder.m_sqlString+="[MES_TimeTestStart]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Type
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Type";}
	     else{m_queryBuilder.m_sqlString+="[MES_Type]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Visa
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Visa";}
	     else{m_queryBuilder.m_sqlString+="[MES_Visa]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_WaterLevel
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_WaterLevel";}
	     else{m_queryBuilder.m_sqlString+="[MES_WaterLevel]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Weather
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Weather";}
	     else{m_queryBuilder.m_sqlString+="[MES_Weather]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_Axis
{
  get {
             // The X, Y and Z column groups follow exactly the same two-branch pattern. Adding a
             // column means copying one property block and changing both literals.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_Axis";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_Axis]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_AxisFrom
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_AxisFrom";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_AxisFrom]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_AxisTo
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_AxisTo";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_AxisTo]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_AxisUnit
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_AxisUnit";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_AxisUnit]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_Color
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_Color";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_Color]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_Dim
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_Dim";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_Dim]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_EndRef
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_EndRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_EndRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_X_StartRef
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_X_StartRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_X_StartRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_Axis
{
  get {
             // With m_queryType 2, reading MES_Y_Axis after text "SELECT " gives "SELECT
             // MES.MES_Y_Axis"; with any other value it gives "SELECT [MES_Y_Axis]".
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_Axis";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_Axis]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_AxisFrom
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_AxisFrom";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_AxisFrom]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_AxisTo
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_AxisTo";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_AxisTo]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_AxisUnit
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_AxisUnit";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_AxisUnit]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_Color
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_Color";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_Color]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_Dim
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_Dim";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_Dim]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_EndRef
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_EndRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_EndRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Y_StartRef
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Y_StartRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_Y_StartRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_Axis
{
  get {
             // As with the other getters, the builder reference is dereferenced before any text is
             // added. If the constructor received null, this line is where the exception would be
             // thrown for this column.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_Axis";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_Axis]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_AxisFrom
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_AxisFrom";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_AxisFrom]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_AxisTo
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_AxisTo";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_AxisTo]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_AxisUnit
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_AxisUnit";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_AxisUnit]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_Color
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_Color";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_Color]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_Dim
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_Dim";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_Dim]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_EndRef
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_EndRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_EndRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator MES_Z_StartRef
{
  get {
             // A property read leaves the builder changed even when the returned
             // ComparisonOperator is ignored. An unused read still leaves "[MES_Z_StartRef]" or
             // "MES.MES_Z_StartRef" in the text.
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.MES_Z_StartRef";}
	     else{m_queryBuilder.m_sqlString+="[MES_Z_StartRef]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator V_MES_Cancelled
{
  get {
             // The three V_MES_ columns follow the same pattern. With m_queryType 2 they are also
             // qualified by MES, as in "MES.V_MES_Cancelled".
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.V_MES_Cancelled";}
	     else{m_queryBuilder.m_sqlString+="[V_MES_Cancelled]";}
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator V_MES_Executed
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.V_MES_Executed";}
	     else{m_queryBuilder.m_sqlString+="[V_MES_Executed]";}
	     // As with every other getter, no bracket is added in the qualified branch, so
	     // "MES.V_MES_Executed" goes into the text unquoted.
	     return new ComparisonOperator(m_queryBuilder);
     }
  set {}
}

public ComparisonOperator V_MES_Initialized
{
  get {
             if (m_queryBuilder.m_queryType==2){m_queryBuilder.m_sqlString+="MES.V_MES_Initialized";}
	     else{m_queryBuilder.m_sqlString+="[V_MES_Initialized]";}
	     // Like all the others, this operator shares the builder's state. Any comparison it adds
	     // is appended right after "[V_MES_Initialized]" or "MES.V_MES_Initialized".
	     return new ComparisonOperator(m_queryBuilder);
     }
  // As with every other property here, a value assigned to V_MES_Initialized is dropped and leaves
  // the builder unchanged.
  set {}
}

}
#endregion
}
