/*
 * Maps the columns of one table to properties that write into a SQL text being built by a
 * QueryBuilder. Each property getter reads the builder's m_queryType and appends the bracketed
 * column name to the builder's m_sqlString. It then returns a new ComparisonOperator built on the
 * same builder, so the caller can move on to the comparison step after naming a column. Every
 * effect comes from reading a property, so the order of reads is the order in which the column
 * names appear in the text.
 */
using System;
using TORLATIX.ValvaRia.Data;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;


namespace TORLATIX.ValvaRia.Business
{
  //-------------------------------------------------------------
	public class QSYSTPL
	{
	  /// <summary>
	  /// The builder whose m_sqlString every getter extends and whose m_queryType decides the
	  /// spacing. It is read on every property access and is the only state this class holds, so
	  /// one instance can name any number of columns in turn.
	  /// </summary>
	  QueryBuilder m_queryBuilder;


	  //---------------------------------------------------------------
	  /// <summary>
	  /// Constructor Aggregator
	  /// </summary>
	  /// <param name="qb"></param>
	  public QSYSTPL(QueryBuilder qb)
		{
		  m_queryBuilder = null;
		  // No null check is made: with a null qb the constructor succeeds, and the first property
		  // read throws a NullReferenceException when it reaches m_queryBuilder.m_queryType.
		  m_queryBuilder = qb;
		}

    
    //-------------------------------------------------------------
    /// <summary>
    /// BasedOn_REF Field
    /// </summary>
	  public ComparisonOperator TPL_BasedOn_REF 
	  {
	    // Reading this property changes the query, because each read appends once. Reading it
	    // twice in SELECT mode adds ' [SYS_TPL_BasedOn_REF] [SYS_TPL_BasedOn_REF]'. Evaluating it
	    // for display, for example in a debugger watch, appends as well.
	    get
	    {
	      // Only value 2 gets a leading space to separate the column from the text already in
	      // m_sqlString. Any other m_queryType appends the name directly, so the earlier text must
	      // already end in a separator or the name is joined to it. Example: 'SELECT' becomes
	      // 'SELECT [SYS_TPL_BasedOn_REF]', while 'WHERE ' becomes 'WHERE [SYS_TPL_BasedOn_REF]'.
	      if(m_queryBuilder.m_queryType == 2)     // SELECT
	        m_queryBuilder.m_sqlString += @" [SYS_TPL_BasedOn_REF]";
	      else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_BasedOn_REF]";

	      // A new ComparisonOperator is created on each read. It is given this same builder, which
	      // already holds the column name just written.
	      return new ComparisonOperator(m_queryBuilder);
	    }
	    set
	    {
	    }
	  }


    //-------------------------------------------------------------
    /// <summary>
    /// Catalog_REF Field
    /// </summary>
    public ComparisonOperator TPL_Catalog_REF 
    {
      // Same steps as TPL_BasedOn_REF, for column SYS_TPL_Catalog_REF. In SELECT mode no comma is
      // added between columns, so reading TPL_BasedOn_REF and then this property gives '
      // [SYS_TPL_BasedOn_REF] [SYS_TPL_Catalog_REF]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Catalog_REF]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Catalog_REF]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatClassField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatClassField 
    {
      // Appends SYS_TPL_DefaultLatClassField. The square brackets are part of the literal and are
      // not added by the builder.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatClassField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatClassField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatClassName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatClassName 
    {
      // With m_queryType 2 and m_sqlString 'SELECT [SYS_TPL_DefaultLatClassField]', the result is
      // 'SELECT [SYS_TPL_DefaultLatClassField] [SYS_TPL_DefaultLatClassName]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatClassName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatClassName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatColorField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatColorField 
    {
      // Appends '[SYS_TPL_DefaultLatColorField]', with one leading space when m_queryType is 2.
      // Text already in m_sqlString is kept and never replaced.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatColorField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatColorField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatRehabField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatRehabField 
    {
      // Each read adds SYS_TPL_DefaultLatRehabField again. Keep the returned ComparisonOperator
      // rather than reading the property a second time.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatRehabField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatRehabField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatRehabName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatRehabName 
    {
      // For any m_queryType other than 2, nothing separates this column from the previous text, so
      // 'x' would become 'x[SYS_TPL_DefaultLatRehabName]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatRehabName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatRehabName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultLatSymbolField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultLatSymbolField 
    {
      // Adds SYS_TPL_DefaultLatSymbolField to m_sqlString and returns a fresh ComparisonOperator
      // that wraps the same builder.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultLatSymbolField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultLatSymbolField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodClassField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodClassField 
    {
      // Column SYS_TPL_DefaultNodClassField, written with the same spacing rule as every other
      // getter in this class.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodClassField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodClassField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodClassName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodClassName 
    {
      // Appends SYS_TPL_DefaultNodClassName. Only the builder's m_queryType, not anything in this
      // class, decides whether a space comes first.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodClassName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodClassName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodColorField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodColorField 
    {
      // Column SYS_TPL_DefaultNodColorField. Reading it before any other column in SELECT mode
      // still puts a space first, e.g. an empty m_sqlString becomes '
      // [SYS_TPL_DefaultNodColorField]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodColorField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodColorField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodRehabField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodRehabField 
    {
      // Appends SYS_TPL_DefaultNodRehabField, then returns a ComparisonOperator so the next part
      // of the query is written through it.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodRehabField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodRehabField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodRehabName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodRehabName 
    {
      // Column SYS_TPL_DefaultNodRehabName. Each access appends and creates a new
      // ComparisonOperator, and no result is cached here.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodRehabName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodRehabName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultNodSymbolField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultNodSymbolField 
    {
      // Appends SYS_TPL_DefaultNodSymbolField, preceded by a space only when m_queryType is 2.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultNodSymbolField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultNodSymbolField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultOSD Field
    /// </summary>
    public ComparisonOperator TPL_DefaultOSD 
    {
      // Column SYS_TPL_DefaultOSD. The name is taken as it stands in the literal.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultOSD]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultOSD]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultResourcePath Field
    /// </summary>
    public ComparisonOperator TPL_DefaultResourcePath 
    {
      // Appends SYS_TPL_DefaultResourcePath. In SELECT mode, reading this and then
      // TPL_DefaultSymbolPath yields ' [SYS_TPL_DefaultResourcePath] [SYS_TPL_DefaultSymbolPath]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultResourcePath]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultResourcePath]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecClassField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecClassField 
    {
      // Column SYS_TPL_DefaultSecClassField, using the same space rule and ComparisonOperator
      // return as the other getters.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecClassField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecClassField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecClassName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecClassName 
    {
      // Appends SYS_TPL_DefaultSecClassName to the builder's text on every read.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecClassName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecClassName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecColorField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecColorField 
    {
      // Column SYS_TPL_DefaultSecColorField. For an m_queryType other than 2, the preceding text
      // must supply the separator.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecColorField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecColorField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecRehabField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecRehabField 
    {
      // Appends SYS_TPL_DefaultSecRehabField and returns a new ComparisonOperator on the same
      // builder.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecRehabField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecRehabField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecRehabName Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecRehabName 
    {
      // Column SYS_TPL_DefaultSecRehabName. Reading it for display appends it to the query just as
      // a deliberate read does.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecRehabName]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecRehabName]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSecSymbolField Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSecSymbolField 
    {
      // Appends SYS_TPL_DefaultSecSymbolField, with a leading space for m_queryType 2 and none
      // otherwise.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSecSymbolField]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSecSymbolField]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// DefaultSymbolPath Field
    /// </summary>
    public ComparisonOperator TPL_DefaultSymbolPath 
    {
      // Column SYS_TPL_DefaultSymbolPath. The appended text is fixed; no value from the caller
      // enters it.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_DefaultSymbolPath]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_DefaultSymbolPath]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Deleted Field
    /// </summary>
    public ComparisonOperator TPL_Deleted 
    {
      // Appends SYS_TPL_Deleted. Any value the caller compares it with is written through the
      // returned ComparisonOperator, not here.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Deleted]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Deleted]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Description Field
    /// </summary>
    public ComparisonOperator TPL_Description 
    {
      // Column SYS_TPL_Description, appended to whatever m_sqlString already holds.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Description]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Description]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Editable Field
    /// </summary>
    public ComparisonOperator TPL_Editable 
    {
      // Appends SYS_TPL_Editable. With m_queryType 2, 'SELECT [SYS_TPL_Deleted]' becomes 'SELECT
      // [SYS_TPL_Deleted] [SYS_TPL_Editable]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Editable]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Editable]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// ExportMap Field
    /// </summary>
    public ComparisonOperator TPL_ExportMap 
    {
      // Column SYS_TPL_ExportMap, following the same append-then-return steps as every other
      // column here.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_ExportMap]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_ExportMap]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// ImportMap Field
    /// </summary>
    public ComparisonOperator TPL_ImportMap 
    {
      // Appends SYS_TPL_ImportMap, with the space decided by m_queryType at the moment of the
      // read.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_ImportMap]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_ImportMap]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// InstallDate Field
    /// </summary>
    public ComparisonOperator TPL_InstallDate 
    {
      // Column SYS_TPL_InstallDate. The getter writes only the name; any date value is not handled
      // in this class.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_InstallDate]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_InstallDate]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// InstallUser Field
    /// </summary>
    public ComparisonOperator TPL_InstallUser 
    {
      // Appends SYS_TPL_InstallUser and returns a new ComparisonOperator.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_InstallUser]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_InstallUser]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// IsSystem Field
    /// </summary>
    public ComparisonOperator TPL_IsSystem 
    {
      // Column SYS_TPL_IsSystem. If m_queryType changes between reads, consecutive columns can get
      // different spacing.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_IsSystem]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_IsSystem]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Key Field
    /// </summary>
    public ComparisonOperator TPL_Key 
    {
      // Appends SYS_TPL_Key. Reading it twice writes the name twice.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Key]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Key]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// ListNamePrefix Field
    /// </summary>
    public ComparisonOperator TPL_ListNamePrefix 
    {
      // Column SYS_TPL_ListNamePrefix, appended with the usual space rule.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_ListNamePrefix]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_ListNamePrefix]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// PK Field
    /// </summary>
    public ComparisonOperator TPL_PK 
    {
      // Appends SYS_TPL_PK. With m_queryType other than 2 and m_sqlString 'WHERE ', the result is
      // 'WHERE [SYS_TPL_PK]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_PK]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_PK]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// ProjectDir_REF Field
    /// </summary>
    public ComparisonOperator TPL_ProjectDir_REF 
    {
      // Column SYS_TPL_ProjectDir_REF, written the same way as TPL_BasedOn_REF and
      // TPL_Catalog_REF.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_ProjectDir_REF]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_ProjectDir_REF]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// SortOrder Field
    /// </summary>
    public ComparisonOperator TPL_SortOrder 
    {
      // Appends SYS_TPL_SortOrder to the text and hands back a ComparisonOperator on the same
      // builder.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_SortOrder]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_SortOrder]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// SysData Field
    /// </summary>
    public ComparisonOperator TPL_SysData 
    {
      // Column SYS_TPL_SysData, added to m_sqlString on each access.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_SysData]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_SysData]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// TimeStamp Field
    /// </summary>
    public ComparisonOperator TPL_TimeStamp 
    {
      // Appends SYS_TPL_TimeStamp. The brackets keep the name as one identifier in the SQL text.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_TimeStamp]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_TimeStamp]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Type Field
    /// </summary>
    public ComparisonOperator TPL_Type 
    {
      // Column SYS_TPL_Type. The text is appended each time, with one leading space only for
      // m_queryType 2.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Type]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Type]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Unit Field
    /// </summary>
    public ComparisonOperator TPL_Unit 
    {
      // Appends SYS_TPL_Unit and returns a fresh ComparisonOperator.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Unit]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Unit]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Updatable Field
    /// </summary>
    public ComparisonOperator TPL_Updatable 
    {
      // Column SYS_TPL_Updatable. The caller decides the order of columns by the order of property
      // reads.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Updatable]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Updatable]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// UpdateDate Field
    /// </summary>
    public ComparisonOperator TPL_UpdateDate 
    {
      // Appends SYS_TPL_UpdateDate with the same spacing as the other columns.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_UpdateDate]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_UpdateDate]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// UpdateUser Field
    /// </summary>
    public ComparisonOperator TPL_UpdateUser 
    {
      // Column SYS_TPL_UpdateUser. In SELECT mode, reading this after TPL_UpdateDate yields '
      // [SYS_TPL_UpdateDate] [SYS_TPL_UpdateUser]'.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_UpdateUser]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_UpdateUser]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// VariantNamePrefix Field
    /// </summary>
    public ComparisonOperator TPL_VariantNamePrefix 
    {
      // Appends SYS_TPL_VariantNamePrefix, preceded by a space only when m_queryType is 2.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_VariantNamePrefix]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_VariantNamePrefix]";

        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }


    //-------------------------------------------------------------
    /// <summary>
    /// Version Field
    /// </summary>
    public ComparisonOperator TPL_Version 
    {
      // Column SYS_TPL_Version. Like every getter above, it appends the name once per read and
      // returns a new ComparisonOperator built on the same QueryBuilder.
      get
      {
        if(m_queryBuilder.m_queryType == 2)     // SELECT
          m_queryBuilder.m_sqlString += @" [SYS_TPL_Version]";
				else
					m_queryBuilder.m_sqlString += @"[SYS_TPL_Version]";

        // The builder is the object that carries state forward, so the chain continues from the
        // text that now ends with this column.
        return new ComparisonOperator(m_queryBuilder);
      }
      set
      {
      }
    }
	}
}
