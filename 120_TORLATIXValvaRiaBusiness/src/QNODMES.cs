/*
 * Builds column references inside a SQL text held by a shared QueryBuilder, with one getter per
 * column. Reading any property appends that column's name to m_queryBuilder.m_sqlString. It then
 * returns a fresh ComparisonOperator built on the same builder, so the caller picks a column here
 * and carries on through the returned object. The only branching reads m_queryBuilder.m_queryType:
 * when it equals 2 the bare column name is written, and for every other value the name gets an
 * "e." prefix. Because the text grows on each read, the order in which properties are read is the
 * order in which the columns appear in the string.
 */
namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Holds no state of its own beyond the builder reference. Every instance built over the same
  /// QueryBuilder writes into the same m_sqlString, so two QNODMES objects on one builder
  /// interleave their output strictly in read order.
  /// </summary>
  public class QNODMES
  {
    /// <summary>
    /// Both the query type that selects the prefix and the SQL string being extended live on this
    /// object. Changing m_queryType between reads changes the form of later column names only; text
    /// already appended stays as it was.
    /// </summary>
    private QueryBuilder m_queryBuilder;
    /// <summary>
    /// Keeps the reference exactly as given, with no null check. A null builder is accepted here
    /// and only fails with a NullReferenceException on the first property read, when m_queryType is
    /// dereferenced.
    /// </summary>
    public QNODMES(QueryBuilder qb)
    {
      m_queryBuilder = qb;
    }


    /// <summary>
    /// Writes f_Allowed_Loss: the CamelCase part of the property name is split at each capital,
    /// joined with underscores and prefixed with f_, a pattern most getters below follow. Example:
    /// with m_queryType 1 and m_sqlString "WHERE ", reading this leaves "WHERE e.f_Allowed_Loss".
    /// </summary>
    public ComparisonOperator MES_AllowedLoss
    {
      // The getter has a side effect, so a read whose result is discarded still appends text. Two
      // reads in one expression append twice: with m_queryType 2 and an empty string, the result
      // is "f_Allowed_Lossf_Allowed_Loss".
      get
      {
        // Only the exact value 2 selects the unqualified name; 0, 1, negative numbers and any
        // other value fall to the else branch and write the "e."-qualified form. No space or
        // separator is added before the name, so the existing text must already end with whatever
        // is needed ahead of a column.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Allowed_Loss";
        else
          m_queryBuilder.m_sqlString += "e.f_Allowed_Loss";

        // A new ComparisonOperator is created on every read and none is cached. Returned objects
        // are therefore independent of one another apart from the builder they are all given.
        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Same two-way choice for f_Building_FK. With m_queryType 2 and an empty m_sqlString, the
    /// string afterwards is just "f_Building_FK"; with any other type it is "e.f_Building_FK".
    /// </summary>
    public ComparisonOperator MES_Building_FK
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Building_FK";
        else
          m_queryBuilder.m_sqlString += "e.f_Building_FK";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Single-word names such as Control map directly to f_Control, with no extra underscores
    /// inserted.
    /// </summary>
    public ComparisonOperator MES_Control
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Control";
        else
          m_queryBuilder.m_sqlString += "e.f_Control";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Two capitals give two words, so CorrectionValue becomes f_Correction_Value. With m_queryType
    /// 5 the appended text is "e.f_Correction_Value", because only 2 drops the prefix.
    /// </summary>
    public ComparisonOperator MES_CorrectionValue
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Correction_Value";
        else
          m_queryBuilder.m_sqlString += "e.f_Correction_Value";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Writes f_Date. If the existing text is "x = " and m_queryType is 2, the result is "x =
    /// f_Date".
    /// </summary>
    public ComparisonOperator MES_Date
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Date";
        else
          m_queryBuilder.m_sqlString += "e.f_Date";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Appends f_Deleted and nothing more; any comparison value must come through the returned
    /// ComparisonOperator or later text.
    /// </summary>
    public ComparisonOperator MES_Deleted
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Deleted";
        else
          m_queryBuilder.m_sqlString += "e.f_Deleted";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// f_Description follows the single-word rule, like f_Control and f_Date.
    /// </summary>
    public ComparisonOperator MES_Description
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Description";
        else
          m_queryBuilder.m_sqlString += "e.f_Description";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// EndPoint maps to f_End_Point. StartPoint further down writes the matching f_Start_Point with
    /// the same branching.
    /// </summary>
    public ComparisonOperator MES_EndPoint
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_End_Point";
        else
          m_queryBuilder.m_sqlString += "e.f_End_Point";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Unlike the f_ columns, this one is written as o_f_Equipment_REF, so the column text cannot
    /// be derived from the property name alone. With m_queryType 1 the appended text is
    /// "e.o_f_Equipment_REF".
    /// </summary>
    public ComparisonOperator MES_Equipment_REF
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "o_f_Equipment_REF";
        else
          m_queryBuilder.m_sqlString += "e.o_f_Equipment_REF";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// GelActive becomes f_Gel_Active. GelAmount, next, shares the Gel word and writes
    /// f_Gel_Amount.
    /// </summary>
    public ComparisonOperator MES_GelActive
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Gel_Active";
        else
          m_queryBuilder.m_sqlString += "e.f_Gel_Active";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_GelAmount
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Gel_Amount";
        else
          m_queryBuilder.m_sqlString += "e.f_Gel_Amount";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Foreign-key style names keep their _FK suffix unchanged: f_Inspection_FK, and f_Job_FK
    /// below.
    /// </summary>
    public ComparisonOperator MES_Inspection_FK
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Inspection_FK";
        else
          m_queryBuilder.m_sqlString += "e.f_Inspection_FK";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Job_FK
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Job_FK";
        else
          m_queryBuilder.m_sqlString += "e.f_Job_FK";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Appends f_Memo, qualified as e.f_Memo whenever m_queryType is anything but 2.
    /// </summary>
    public ComparisonOperator MES_Memo
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Memo";
        else
          m_queryBuilder.m_sqlString += "e.f_Memo";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Method
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Method";
        else
          m_queryBuilder.m_sqlString += "e.f_Method";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// MinAllowed maps to f_Min_Allowed. Reading it right after MES_AllowedLoss, with nothing
    /// appended by the caller in between, yields run-together text such as
    /// "e.f_Allowed_Losse.f_Min_Allowed".
    /// </summary>
    public ComparisonOperator MES_MinAllowed
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Min_Allowed";
        else
          m_queryBuilder.m_sqlString += "e.f_Min_Allowed";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// f_Name is a single word. With m_queryType 2 and m_sqlString "ORDER BY ", reading this leaves
    /// "ORDER BY f_Name".
    /// </summary>
    public ComparisonOperator MES_Name
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Name";
        else
          m_queryBuilder.m_sqlString += "e.f_Name";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Number
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Number";
        else
          m_queryBuilder.m_sqlString += "e.f_Number";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Writes f_PK. The suffix stays upper case, as in the _FK and _REF names.
    /// </summary>
    public ComparisonOperator MES_PK
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_PK";
        else
          m_queryBuilder.m_sqlString += "e.f_PK";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Like MES_Equipment_REF, this writes an o_f_ name, o_f_Point_REF, and the "e." prefix goes in
    /// front of the whole name: "e.o_f_Point_REF".
    /// </summary>
    public ComparisonOperator MES_Point_REF
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "o_f_Point_REF";
        else
          m_queryBuilder.m_sqlString += "e.o_f_Point_REF";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// f_Precision, with the prefix choice made per read from the builder's current m_queryType.
    /// </summary>
    public ComparisonOperator MES_Precision
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Precision";
        else
          m_queryBuilder.m_sqlString += "e.f_Precision";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Procedure
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Procedure";
        else
          m_queryBuilder.m_sqlString += "e.f_Procedure";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Appends f_Quality. Reading MES_Reason next, without a separator, would produce
    /// "f_Qualityf_Reason" under query type 2.
    /// </summary>
    public ComparisonOperator MES_Quality
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Quality";
        else
          m_queryBuilder.m_sqlString += "e.f_Quality";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Reason
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Reason";
        else
          m_queryBuilder.m_sqlString += "e.f_Reason";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Three capitals give three words: SlowDownDuration becomes f_Slow_Down_Duration.
    /// </summary>
    public ComparisonOperator MES_SlowDownDuration
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Slow_Down_Duration";
        else
          m_queryBuilder.m_sqlString += "e.f_Slow_Down_Duration";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// SortOrder maps to f_Sort_Order.
    /// </summary>
    public ComparisonOperator MES_SortOrder
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Sort_Order";
        else
          m_queryBuilder.m_sqlString += "e.f_Sort_Order";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Pairs by name with MES_EndPoint above; writes f_Start_Point, or e.f_Start_Point for any type
    /// other than 2.
    /// </summary>
    public ComparisonOperator MES_StartPoint
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Start_Point";
        else
          m_queryBuilder.m_sqlString += "e.f_Start_Point";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// SysData maps to f_Sys_Data.
    /// </summary>
    public ComparisonOperator MES_SysData
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Sys_Data";
        else
          m_queryBuilder.m_sqlString += "e.f_Sys_Data";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// TestDuration and TestValue write f_Test_Duration and f_Test_Value.
    /// </summary>
    public ComparisonOperator MES_TestDuration
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Test_Duration";
        else
          m_queryBuilder.m_sqlString += "e.f_Test_Duration";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_TestValue
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Test_Value";
        else
          m_queryBuilder.m_sqlString += "e.f_Test_Value";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The time-related getters from here to MES_TimeTestStart all follow the CamelCase rule:
    /// f_Time_End, f_Time_Slow_Down, f_Time_Stamp, f_Time_Start, f_Time_Test_End and
    /// f_Time_Test_Start.
    /// </summary>
    public ComparisonOperator MES_TimeEnd
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_End";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_End";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_TimeSlowDown
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_Slow_Down";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_Slow_Down";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_TimeStamp
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_Stamp";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_Stamp";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_TimeStart
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_Start";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_Start";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Four words in TimeTestEnd give f_Time_Test_End; with m_queryType 0 it is written as
    /// "e.f_Time_Test_End".
    /// </summary>
    public ComparisonOperator MES_TimeTestEnd
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_Test_End";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_Test_End";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_TimeTestStart
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Time_Test_Start";
        else
          m_queryBuilder.m_sqlString += "e.f_Time_Test_Start";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// f_Type, appended after whatever text the builder already holds.
    /// </summary>
    public ComparisonOperator MES_Type
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Type";
        else
          m_queryBuilder.m_sqlString += "e.f_Type";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Visa
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Visa";
        else
          m_queryBuilder.m_sqlString += "e.f_Visa";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// WaterLevel maps to f_Water_Level, and Weather below to f_Weather.
    /// </summary>
    public ComparisonOperator MES_WaterLevel
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Water_Level";
        else
          m_queryBuilder.m_sqlString += "e.f_Water_Level";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Weather
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Weather";
        else
          m_queryBuilder.m_sqlString += "e.f_Weather";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The X, Y and Z groups already carry an underscore after the axis letter in the property
    /// name, and that letter is kept: X_Axis becomes f_X_Axis.
    /// </summary>
    public ComparisonOperator MES_X_Axis
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Axis";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Axis";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// X_AxisFrom becomes f_X_Axis_From. The same From, To and Unit endings repeat for the Y and Z
    /// axes.
    /// </summary>
    public ComparisonOperator MES_X_AxisFrom
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Axis_From";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Axis_From";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_X_AxisTo
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Axis_To";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Axis_To";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_X_AxisUnit
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Axis_Unit";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Axis_Unit";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Writes f_X_Color; the Y and Z groups have the same Color, Dim, EndRef and StartRef members
    /// with their own letter.
    /// </summary>
    public ComparisonOperator MES_X_Color
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Color";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Color";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_X_Dim
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Dim";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Dim";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// X_EndRef becomes f_X_End_Ref; the Ref here is mixed case, unlike the _REF columns above.
    /// </summary>
    public ComparisonOperator MES_X_EndRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_End_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_X_End_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_X_StartRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_X_Start_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_X_Start_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The Y group mirrors the X group exactly, with Y in place of X in every name, starting with
    /// f_Y_Axis.
    /// </summary>
    public ComparisonOperator MES_Y_Axis
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Axis";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Axis";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_AxisFrom
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Axis_From";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Axis_From";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_AxisTo
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Axis_To";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Axis_To";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Y_AxisUnit writes f_Y_Axis_Unit, or e.f_Y_Axis_Unit for any type other than 2.
    /// </summary>
    public ComparisonOperator MES_Y_AxisUnit
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Axis_Unit";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Axis_Unit";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_Color
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Color";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Color";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_Dim
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Dim";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Dim";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_EndRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_End_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_End_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Y_StartRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Y_Start_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_Y_Start_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The Z group mirrors X and Y, starting with f_Z_Axis.
    /// </summary>
    public ComparisonOperator MES_Z_Axis
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Axis";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Axis";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Z_AxisFrom
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Axis_From";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Axis_From";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Z_AxisTo
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Axis_To";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Axis_To";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Z_AxisUnit writes f_Z_Axis_Unit.
    /// </summary>
    public ComparisonOperator MES_Z_AxisUnit
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Axis_Unit";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Axis_Unit";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Z_Color
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Color";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Color";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Z_Dim
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Dim";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Dim";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    public ComparisonOperator MES_Z_EndRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_End_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_End_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The last f_ column, f_Z_Start_Ref; the three getters that follow use a different prefix.
    /// </summary>
    public ComparisonOperator MES_Z_StartRef
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "f_Z_Start_Ref";
        else
          m_queryBuilder.m_sqlString += "e.f_Z_Start_Ref";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// The property prefix V_MES_ does not match the written prefix: this appends v_LMES_Cancelled.
    /// With m_queryType 3 the text added is "e.v_LMES_Cancelled".
    /// </summary>
    public ComparisonOperator V_MES_Cancelled
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "v_LMES_Cancelled";
        else
          m_queryBuilder.m_sqlString += "e.v_LMES_Cancelled";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Writes v_LMES_Executed, with the same v_LMES_ prefix and the same choice of "e." for every
    /// type except 2.
    /// </summary>
    public ComparisonOperator V_MES_Executed
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "v_LMES_Executed";
        else
          m_queryBuilder.m_sqlString += "e.v_LMES_Executed";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }

    /// <summary>
    /// Writes v_LMES_Initialized. As with every getter here, each read appends once more and hands
    /// back a new ComparisonOperator over the same builder.
    /// </summary>
    public ComparisonOperator V_MES_Initialized
    {
      get
      {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "v_LMES_Initialized";
        else
          m_queryBuilder.m_sqlString += "e.v_LMES_Initialized";

        return new ComparisonOperator(m_queryBuilder);
      }
      set { }
    }
  }
}
