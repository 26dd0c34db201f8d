/*
 * Turns C# property reads into column-name fragments of a SQL string held by a shared
 * QueryBuilder, with one wrapper class per table prefix (OMM, UDC, GOX). Each wrapper keeps the
 * builder passed to its constructor. Every property getter checks the builder's m_queryType,
 * appends either the prefix-qualified or the bare column name plus a trailing space to
 * m_sqlString, and returns a new ComparisonOperator bound to the same builder. Because reading a
 * property writes to the builder, the order of reads is the order of text in the query, and each
 * repeated read appends again. The setters accept a value and change nothing.
 */
namespace TORLATIX.ValvaRia.Business
{
   //Query builner methods for Table  QNODOBSMM
   public class QNODOBSMM
   {
      /// <summary>
      /// Shared by reference with the caller and with every ComparisonOperator the getters return,
      /// so text appended through any of them lands in one m_sqlString.
      /// </summary>
      private TORLATIX.ValvaRia.Business.QueryBuilder m_queryBuilder;
      /// <summary>
      /// Stores qb as given, with no null check; a null builder only shows up when a getter
      /// dereferences it and throws NullReferenceException.
      /// </summary>
      public QNODOBSMM(TORLATIX.ValvaRia.Business.QueryBuilder qb)
      {
         m_queryBuilder = null; // Set next value later for old DOT NET

         // From here the wrapper and the caller hold the same builder object, so a later change to
         // its m_queryType changes what the getters below append.
         m_queryBuilder = qb;
      }


   
      /// <summary>
      /// Attribute OMM_Deleted
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_Deleted
      {
         // This getter has a side effect: each evaluation appends text, so reading it twice in one
         // expression, or inspecting it in a debugger, adds the column name twice.
         get
         {
               // Only QueryTypeAlias yields the "OMM." prefix; every other query type takes the
               // else branch. Starting from an empty m_sqlString, this read leaves "OMM.Deleted "
               // in alias mode and "Deleted " otherwise.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.Deleted ";
               else
                  m_queryBuilder.m_sqlString += "Deleted ";

            // A new ComparisonOperator is built on every read, but it wraps the same builder, so
            // whatever it appends follows the column name directly; the trailing space added above
            // keeps the two apart.
            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         // Assigning to this property compiles, but the value is discarded: nothing is appended
         // and the builder is left unchanged, unlike a read.
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_FileName
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_FileName
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.FileName ";
               else
                  m_queryBuilder.m_sqlString += "FileName ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_FileNo
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_FileNo
      {
         get
         {
               // Reads accumulate without separators: from an empty m_sqlString in alias mode,
               // reading OMM_FileNo and then OMM_FilePath gives "OMM.FileNo OMM.FilePath ",
               // because nothing here inserts commas or operators between names.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.FileNo ";
               else
                  m_queryBuilder.m_sqlString += "FileNo ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_FilePath
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_FilePath
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.FilePath ";
               else
                  m_queryBuilder.m_sqlString += "FilePath ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_FileType
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_FileType
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.FileType ";
               else
                  m_queryBuilder.m_sqlString += "FileType ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_HostDir_REF
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_HostDir_REF
      {
         get
         {
               // The alias prefix is fixed text, so it resolves only if the surrounding query
               // introduces this table under the alias OMM.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.HostDir_REF ";
               else
                  m_queryBuilder.m_sqlString += "HostDir_REF ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_Key
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_Key
      {
         get
         {
               // Square brackets delimit Key as a T-SQL identifier, so it is read as a column name
               // and not as a keyword; both branches keep the brackets.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.[Key] ";
               else
                  m_queryBuilder.m_sqlString += "[Key] ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_Observation_FK
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_Observation_FK
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.Observation_FK ";
               else
                  m_queryBuilder.m_sqlString += "Observation_FK ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_PK
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_PK
      {
         get
         {
               // Bare names such as "PK", "TimeStamp", "SortOrder", "SysData" and "Deleted" are
               // produced by more than one class in this file, so outside alias mode the text
               // names the column unambiguously only when a single table is in scope.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.PK ";
               else
                  m_queryBuilder.m_sqlString += "PK ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_SortOrder
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_SortOrder
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.SortOrder ";
               else
                  m_queryBuilder.m_sqlString += "SortOrder ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_SysData
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_SysData
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.SysData ";
               else
                  m_queryBuilder.m_sqlString += "SysData ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_TargetDisk
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_TargetDisk
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.TargetDisk ";
               else
                  m_queryBuilder.m_sqlString += "TargetDisk ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_TargetName
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_TargetName
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.TargetName ";
               else
                  m_queryBuilder.m_sqlString += "TargetName ";

            // As in every getter here, the returned operator must be used on the same builder;
            // discarding it still leaves "TargetName " or "OMM.TargetName " in m_sqlString.
            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_TimeStamp
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_TimeStamp
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.TimeStamp ";
               else
                  m_queryBuilder.m_sqlString += "TimeStamp ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute OMM_Type
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OMM_Type
      {
         get
         {
               // "Type" is emitted without brackets in both branches, unlike "[Key]" above.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "OMM.Type ";
               else
                  m_queryBuilder.m_sqlString += "Type ";

            // The last OMM getter follows the same contract: one append, then a new operator on
            // the shared builder.
            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }



   }

   //Query builner methods for Table  QLSUDC
   public class QLSUDC
   {
      /// <summary>
      /// Same role as the OMM wrapper's field: the single builder that all UDC getters and their
      /// returned operators write to.
      /// </summary>
      private TORLATIX.ValvaRia.Business.QueryBuilder m_queryBuilder;
      /// <summary>
      /// Behaves like the OMM constructor: qb is stored unchecked, and a null builder fails at the
      /// first property read.
      /// </summary>
      public QLSUDC(TORLATIX.ValvaRia.Business.QueryBuilder qb)
      {
         m_queryBuilder = null; // Set next value later for old DOT NET

         m_queryBuilder = qb;
      }


   
      /// <summary>
      /// Attribute UDC_Deleted
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_Deleted
      {
         get
         {
               // In alias mode the prefix is "UDC."; from an empty m_sqlString this read yields
               // "UDC.Deleted ", otherwise "Deleted ".
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.Deleted ";
               else
                  m_queryBuilder.m_sqlString += "Deleted ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute UDC_Description
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_Description
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.Description ";
               else
                  m_queryBuilder.m_sqlString += "Description ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute UDC_PK
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_PK
      {
         get
         {
               // This emits the same bare text "PK " as OMM_PK and GOX_PK, so outside alias mode
               // the generated SQL cannot tell these three tables apart.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.PK ";
               else
                  m_queryBuilder.m_sqlString += "PK ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute UDC_SortOrder
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_SortOrder
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.SortOrder ";
               else
                  m_queryBuilder.m_sqlString += "SortOrder ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute UDC_SysData
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_SysData
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.SysData ";
               else
                  m_queryBuilder.m_sqlString += "SysData ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute UDC_TimeStamp
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator UDC_TimeStamp
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "UDC.TimeStamp ";
               else
                  m_queryBuilder.m_sqlString += "TimeStamp ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Auf die View View_UDC
      /// Attribute Source
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator V_UDC_Source
      {
         get
         {
               // Bracketed in both branches, as with [Key], so the column name is read as an
               // identifier and not as a keyword.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "View_UDC.[Source] ";
               else
                  m_queryBuilder.m_sqlString += "[Source] ";

            // Returns an operator on the same shared builder, so a comparison on this view column
            // is appended in the same m_sqlString as the UDC columns.
            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }
   }

   //Query builner methods for Table  QGEOOBJX
   public class QGEOOBJX
   {
      /// <summary>
      /// Builder shared with the caller and with the ComparisonOperator objects the GOX getters
      /// hand back.
      /// </summary>
      private TORLATIX.ValvaRia.Business.QueryBuilder m_queryBuilder;
      public QGEOOBJX(TORLATIX.ValvaRia.Business.QueryBuilder qb)
      {
         // The constructor keeps qb without validation, as in the two classes above.
         m_queryBuilder = null; // Set next value later for old DOT NET

         m_queryBuilder = qb;
      }


   
      /// <summary>
      /// Attribute GOX_GeoObject_FK
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator GOX_GeoObject_FK
      {
         get
         {
               // With QueryTypeAlias the prefix is "GOX."; for an empty m_sqlString this read
               // gives "GOX.GeoObject_FK ", and in any other mode "GeoObject_FK ".
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "GOX.GeoObject_FK ";
               else
                  m_queryBuilder.m_sqlString += "GeoObject_FK ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute GOX_PK
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator GOX_PK
      {
         get
         {
               // Same bare "PK " as the OMM and UDC wrappers, so outside alias mode this text
               // identifies GOX's key column only when GOX is the single table in scope.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "GOX.PK ";
               else
                  m_queryBuilder.m_sqlString += "PK ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute GOX_Record_REF
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator GOX_Record_REF
      {
         get
         {
               // The name is appended exactly as written, with only the "GOX." prefix decided by
               // the query type; no quoting or escaping is applied.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "GOX.Record_REF ";
               else
                  m_queryBuilder.m_sqlString += "Record_REF ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute GOX_TableDir_REF
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator GOX_TableDir_REF
      {
         get
         {
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "GOX.TableDir_REF ";
               else
                  m_queryBuilder.m_sqlString += "TableDir_REF ";

            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         set
         {
         }
      }


      /// <summary>
      /// Attribute GOX_TimeStamp
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator GOX_TimeStamp
      {
         get
         {
               // Another bare name shared with the other classes: outside alias mode, "TimeStamp "
               // is the same text that OMM_TimeStamp and UDC_TimeStamp emit.
               if (this.m_queryBuilder.m_queryType ==
                  TORLATIX.ValvaRia.Business.SQLQueryTypes.QueryTypeAlias)
                  m_queryBuilder.m_sqlString += "GOX.TimeStamp ";
               else
                  m_queryBuilder.m_sqlString += "TimeStamp ";

            // Ends the read chain for GOX_TimeStamp: the builder now ends with the column name and
            // a space, ready for whatever the returned operator appends.
            return new ComparisonOperator (this.m_queryBuilder);
   
         }
   
         // As with every setter in these classes, assignment is a no-op and appends nothing.
         set
         {
         }
      }



   }

}
