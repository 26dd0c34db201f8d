using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using TORLATIX.Core;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;
using TORLATIX.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Represents the SystemDatabase of the application. The SystemDatabase contains all the descriptions of the Application - tables and dictionairies etc...
    /// </summary>
    /// <example>
    /// <code>
    /// using ( DatabaseManager Dm = ValvaRia.DbDefinition.Manager() )
    ///	{
    ///		Dm.SystemDatabase.FindTableDirByCode("inspection");
    ///		Dm.SystemDatabase.FindTableDirsByDataCategory(DataCategoryEnum.Dictionary);			
    ///	}
    /// </code>
    /// </example>
    public partial class SystemDatabase : Database, IDisposable
    {
        #region SYSCOL

        /// <summary>
        /// Gets a working template according to the specified template
        /// </summary>
        /// <param name="template">Specifies the template</param>
        /// <param name="progView">Specifies the sourrounding program view</param>
        /// <param name="userDatabase">Specifies the user database for conditions and values</param>
        /// <param name="evalProgViewType">Specifies whether to evaluate and transfer the program view type of the system column</param>
        /// <returns>the resulting user columns according to the template and with the conditions based on the user database</returns>
        /// <example>
        /// <code>
        ///  USERCOL[] userColumns = dictionaryDatabase.ValvaRia.SystemDatabase.GetWorkingTemplate
        ///                                                    ( 
        ///                                                        Control.Template,
        ///                                                        Control.ProgView,
        ///                                                        Control.Databinding.UserDatabase 
        ///                                                    );
        /// </code>        
        /// </example>
        public USRCOL[] GetWorkingTemplate(Guid template, Guid? progView, UserDatabase userDatabase, bool evalProgViewType = false)
        {
            USRCOL[] resultUserColumns = new USRCOL[0];
            SYSCOL[] sysColumns = null;

            string filter = string.Empty;
            // Without a program view, only the template restricts the rows, so columns of every
            // program view for that template are returned. Guid.ToString() gives the 36-character
            // hyphenated hex form, which is inserted between single quotes.
            if (!progView.HasValue)
                filter = "(" + ESQL.EqualGUID("COL_Template_FK") + " '" + template.ToString() + "')";
            else
                filter = "(" + ESQL.EqualGUID("COL_Template_FK") + " '" + template.ToString() + "') AND (" + ESQL.EqualGUID("COL_ProgView_FK") + " '" + progView.ToString() + "')";

            try
            {
                // The same filter and the "T0.COL_SortOrder" order clause go to both the system
                // and the user query. Both column tables must therefore expose COL_Template_FK,
                // COL_ProgView_FK and COL_SortOrder under these names.
                sysColumns = SYSCOLS(filter, "T0.COL_SortOrder", 0, 0);
                if (userDatabase != null)
                    resultUserColumns = userDatabase.USRCOLS(filter, "T0.COL_SortOrder", 0, 0);
                // Once the user database returns any column, the result is exactly the user set in
                // user sort order. System columns with no user counterpart are not added here,
                // unlike the merge variant below.
                if (resultUserColumns.Length > 0)
                {
                    foreach (USRCOL usrCol in resultUserColumns)
                    {
                        // If several system columns share the same template, view and binding, the
                        // first one in COL_SortOrder order wins. The search is linear per user
                        // column, so cost grows with system count times user count.
                        SYSCOL syscol = sysColumns.Where(r => r.COL_Template_FK == usrCol.COL_Template_FK &&
                                                                r.COL_ProgView_FK == usrCol.COL_ProgView_FK &&
                                                                r.COL_Bound_TableDir_REF == usrCol.COL_Bound_TableDir_REF &&
                                                                r.COL_Bound_Column == usrCol.COL_Bound_Column)
                                                                .FirstOrDefault();
                        // A user column without a system match is not touched at all, so its
                        // V_COL_IsStandalone and V_COL_Source keep whatever the user query
                        // delivered.
                        if (syscol != null)
                        {                            
                            usrCol.V_COL_IsStandalone = false;
                            // Only unmodified user columns are overwritten from the system column.
                            // COL_PK, the template, program view and binding keys, COL_SortOrder
                            // and COL_Modified keep the user values, so the row still maps to its
                            // user record.
                            if (!CoreLib.ToBool(usrCol.COL_Modified))
                            {
                                usrCol.COL_BasedOn_REF = syscol.COL_BasedOn_REF;
                                usrCol.COL_Caption = syscol.COL_Caption;
                                usrCol.COL_ToolTip = syscol.COL_ToolTip;
                                usrCol.COL_DataType = syscol.COL_DataType;                                
                                usrCol.COL_Length = syscol.COL_Length;
                                usrCol.COL_TextRange = syscol.COL_TextRange;
                                usrCol.COL_RangeFrom = syscol.COL_RangeFrom;
                                usrCol.COL_RangeTo = syscol.COL_RangeTo;
                                usrCol.COL_Steps = syscol.COL_Steps;
                                usrCol.COL_Precision = syscol.COL_Precision;
                                usrCol.COL_Unit = syscol.COL_Unit;
                                usrCol.COL_Multiplier = syscol.COL_Multiplier;
                                usrCol.COL_StateBits = syscol.COL_StateBits;
                                usrCol.COL_Visible = syscol.COL_Visible;
                                usrCol.COL_ReadOnly = syscol.COL_ReadOnly;
                                usrCol.COL_Mandatory = syscol.COL_Mandatory;                                
                                usrCol.COL_Default = syscol.COL_Default;
                                usrCol.COL_ValueTransfer = syscol.COL_ValueTransfer;
                                usrCol.COL_TransferTo = syscol.COL_TransferTo;
                                usrCol.COL_InputFmt = syscol.COL_InputFmt;
                                usrCol.COL_DisplayFmt = syscol.COL_DisplayFmt;
                                usrCol.COL_EvalObjSymbol = syscol.COL_EvalObjSymbol;
                                usrCol.COL_EvalObjColor = syscol.COL_EvalObjColor;
                                usrCol.COL_Condition = syscol.COL_Condition;
                                usrCol.COL_DataSourceType = syscol.COL_DataSourceType;
                                usrCol.COL_DataSource = syscol.COL_DataSource;
                                usrCol.COL_TabIndex = syscol.COL_TabIndex;
                                usrCol.COL_RowIndex = syscol.COL_RowIndex;
                                usrCol.COL_ColIndex = syscol.COL_ColIndex;
                                usrCol.COL_ControlType = syscol.COL_ControlType;

                                usrCol.COL_TextAlign = syscol.COL_TextAlign;                                

                                usrCol.COL_Left = syscol.COL_Left;
                                usrCol.COL_Top = syscol.COL_Top;
                                usrCol.COL_Width = syscol.COL_Width;
                                usrCol.COL_Height = syscol.COL_Height;
                                usrCol.COL_Font1 = syscol.COL_Font1;
                                usrCol.COL_Font2 = syscol.COL_Font2;
                                usrCol.COL_Font3 = syscol.COL_Font3;
                                usrCol.COL_ForeColor = syscol.COL_ForeColor;
                                usrCol.COL_BackColor = syscol.COL_BackColor;
                                usrCol.COL_ColorCondition = syscol.COL_ColorCondition;
                                // Without evalProgViewType, V_COL_ProgViewType keeps the value
                                // loaded with the user column. It is not cleared as in the
                                // projection below.
                                if (evalProgViewType)
                                    usrCol.V_COL_ProgViewType = syscol.V_COL_ProgViewType;                                
                                // Same source value that the system-only projection assigns, so an
                                // unmodified user row looks system-derived to consumers.
                                usrCol.V_COL_Source = 1;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when no user database is given or it returns no columns. Every
                    // system column is projected with COL_Modified false and V_COL_IsStandalone
                    // false.
                    resultUserColumns = sysColumns.Select(r => new USRCOL 
                                                        { 
                                                            COL_PK = r.COL_PK,
                                                            COL_Template_FK = r.COL_Template_FK,
                                                            COL_ProgView_FK = r.COL_ProgView_FK,
                                                            COL_BasedOn_REF = r.COL_BasedOn_REF,
                                                            COL_Bound_TableDir_REF = r.COL_Bound_TableDir_REF,
                                                            COL_Bound_Column = r.COL_Bound_Column,
                                                            COL_Caption = r.COL_Caption,
                                                            COL_ToolTip = r.COL_ToolTip,
                                                            COL_DataType = r.COL_DataType,
                                                            COL_Length = r.COL_Length,
                                                            COL_TextRange = r.COL_TextRange,
                                                            COL_RangeFrom = r.COL_RangeFrom,
                                                            COL_RangeTo = r.COL_RangeTo,
                                                            COL_Steps = r.COL_Steps,
                                                            COL_Precision = r.COL_Precision,
                                                            COL_Unit = r.COL_Unit,
                                                            COL_Multiplier = r.COL_Multiplier,
                                                            COL_StateBits = r.COL_StateBits,
                                                            COL_Visible = r.COL_Visible,
                                                            COL_ReadOnly = r.COL_ReadOnly,
                                                            COL_Mandatory = r.COL_Mandatory,
                                                            COL_Default = r.COL_Default,                                                            
                                                            COL_ValueTransfer = r.COL_ValueTransfer,
                                                            COL_TransferTo = r.COL_TransferTo,
                                                            COL_TextAlign = r.COL_TextAlign,
                                                            COL_InputFmt = r.COL_InputFmt,
                                                            COL_DisplayFmt = r.COL_DisplayFmt,
                                                            COL_EvalObjSymbol = r.COL_EvalObjSymbol,
                                                            COL_EvalObjColor = r.COL_EvalObjColor,
                                                            COL_Condition = r.COL_Condition,
                                                            COL_DataSourceType = r.COL_DataSourceType,
                                                            COL_DataSource = r.COL_DataSource,
                                                            COL_TabIndex = r.COL_TabIndex,
                                                            COL_RowIndex = r.COL_RowIndex,
                                                            COL_ColIndex = r.COL_ColIndex,
                                                            COL_ControlType = r.COL_ControlType,                                                            
                                                            COL_Left = r.COL_Left,
                                                            COL_Top = r.COL_Top,
                                                            COL_Width = r.COL_Width,
                                                            COL_Height = r.COL_Height,
                                                            COL_Font1 = r.COL_Font1,
                                                            COL_Font2 = r.COL_Font2,
                                                            COL_Font3 = r.COL_Font3,
                                                            COL_ForeColor = r.COL_ForeColor,
                                                            COL_BackColor = r.COL_BackColor,
                                                            COL_ColorCondition = r.COL_ColorCondition,
                                                            COL_Modified = false,
                                                            COL_SortOrder = r.COL_SortOrder,
                                                            V_COL_ProgViewType = evalProgViewType ? r.V_COL_ProgViewType : null,
                                                            V_COL_Source = 1,
                                                            V_COL_IsStandalone = false
                                                        }).ToArray();
                }
                // The count reported is the number of returned columns, which in the user branch
                // is the user column count, not the system count.
                CurrentState = new ObjectState(true, resultUserColumns.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // Runs after the catch on both paths and receives the method name and every argument.
            // resultUserColumns is still returned on failure, possibly the empty initial array.
            DetectError("GetWorkingTemplate()", template, progView, userDatabase, evalProgViewType);
            return resultUserColumns;
        }


        public USRCOL [] GetWorkingTemplate_Merge(Guid template, Guid? progView, UserDatabase userDatabase, bool evalProgViewType = false)
        {
            List<USRCOL> result = new List<USRCOL>();
            List<string> filters = new List<string>();
            // String.Format renders the Guid value in the same hyphenated form as ToString(). With
            // a program view the filter reads "(template clause) AND (view clause)"; without one,
            // only the template clause is used.
            filters.Add(String.Format("({0} '{1}')", ESQL.EqualGUID("COL_Template_FK"), template));
            if (progView.HasValue)
                filters.Add(String.Format("({0} '{1}')", ESQL.EqualGUID("COL_ProgView_FK"), progView));

            string filter = String.Join(" AND ", filters);

            try
            {
                // The system columns form the base list in COL_SortOrder order. Example: 5 system
                // columns and 3 user columns (one modified match at index 2, one unmodified match,
                // one without a match) give 6 entries. Index 2 becomes the user row, the
                // unmodified match is ignored, and the standalone column lands at index 5.
                result = SYSCOLS(filter, "T0.COL_SortOrder", 0, 0).Select(r => new USRCOL
                {
                    COL_PK = r.COL_PK,
                    COL_Template_FK = r.COL_Template_FK,
                    COL_ProgView_FK = r.COL_ProgView_FK,
                    COL_BasedOn_REF = r.COL_BasedOn_REF,
                    COL_Bound_TableDir_REF = r.COL_Bound_TableDir_REF,
                    COL_Bound_Column = r.COL_Bound_Column,
                    COL_Caption = r.COL_Caption,
                    COL_ToolTip = r.COL_ToolTip,
                    COL_DataType = r.COL_DataType,
                    COL_Length = r.COL_Length,
                    COL_TextRange = r.COL_TextRange,
                    COL_RangeFrom = r.COL_RangeFrom,
                    COL_RangeTo = r.COL_RangeTo,
                    COL_Steps = r.COL_Steps,
                    COL_Precision = r.COL_Precision,
                    COL_Unit = r.COL_Unit,
                    COL_Multiplier = r.COL_Multiplier,
                    COL_StateBits = r.COL_StateBits,
                    COL_Visible = r.COL_Visible,
                    COL_ReadOnly = r.COL_ReadOnly,
                    COL_Mandatory = r.COL_Mandatory,
                    COL_Default = r.COL_Default,
                    COL_ValueTransfer = r.COL_ValueTransfer,
                    COL_TransferTo = r.COL_TransferTo,
                    COL_TextAlign = r.COL_TextAlign,
                    COL_InputFmt = r.COL_InputFmt,
                    COL_DisplayFmt = r.COL_DisplayFmt,
                    COL_EvalObjSymbol = r.COL_EvalObjSymbol,
                    COL_EvalObjColor = r.COL_EvalObjColor,
                    COL_Condition = r.COL_Condition,
                    COL_DataSourceType = r.COL_DataSourceType,
                    COL_DataSource = r.COL_DataSource,
                    COL_TabIndex = r.COL_TabIndex,
                    COL_RowIndex = r.COL_RowIndex,
                    COL_ColIndex = r.COL_ColIndex,
                    COL_ControlType = r.COL_ControlType,
                    COL_Left = r.COL_Left,
                    COL_Top = r.COL_Top,
                    COL_Width = r.COL_Width,
                    COL_Height = r.COL_Height,
                    COL_Font1 = r.COL_Font1,
                    COL_Font2 = r.COL_Font2,
                    COL_Font3 = r.COL_Font3,
                    COL_ForeColor = r.COL_ForeColor,
                    COL_BackColor = r.COL_BackColor,
                    COL_ColorCondition = r.COL_ColorCondition,
                    COL_Modified = false,
                    COL_SortOrder = r.COL_SortOrder,
                    V_COL_ProgViewType = evalProgViewType ? r.V_COL_ProgViewType : null,
                    V_COL_Source = 1,
                    V_COL_IsStandalone = false
                }).ToList();

                if (userDatabase != null)
                {
                    // iterate trough all user columns
                    List<USRCOL> newUsrColumns = new List<USRCOL>();// this list holds all new standalone user columns which do not exist in valvaria system columns
                    // Queried with the identical filter, so user columns of other templates or
                    // views never enter the merge.
                    var userColumns = userDatabase.USRCOLS(filter, "T0.COL_SortOrder", 0, 0);
                    foreach (USRCOL usrCol in userColumns)                    
                    {
                        // Select is lazy, so Take(1) stops at the first system entry with the same
                        // template, program view, bound table directory and bound column. A
                        // replaced entry keeps those four keys, so a later user column with the
                        // same binding matches the replaced entry again.
                        var indexes = result.Select((r, i) =>
                        {
                                if (r.COL_Template_FK == usrCol.COL_Template_FK && // if a valvaria system column fits with user column
                                    r.COL_ProgView_FK == usrCol.COL_ProgView_FK &&
                                    r.COL_Bound_TableDir_REF == usrCol.COL_Bound_TableDir_REF &&
                                    r.COL_Bound_Column == usrCol.COL_Bound_Column)
                                    return i;
                                else
                                    return -1;
                        }).Where(i => i >= 0).Take(1).ToList();
                        // A matched user column is used only when it is flagged as modified. An
                        // unmodified match is dropped, and the system-derived copy at that index
                        // stays with V_COL_Source = 1.
                        if (indexes.Count > 0)
                        {
                            if(CoreLib.ToBool(usrCol.COL_Modified))
                            {
                                usrCol.V_COL_IsStandalone = false;
                                // The whole user row replaces the system copy, including its
                                // COL_PK, COL_SortOrder and V_COL_ProgViewType. evalProgViewType
                                // therefore has no effect on replaced entries.
                                result[indexes[0]] = usrCol;
                            }                            
                        }
                        else
                        {
                            newUsrColumns.Add(usrCol);
                        }
                    }
                    // Standalone user columns are appended only after the loop, behind every
                    // system-derived entry. Their COL_SortOrder is not merged with the system
                    // order, so they always come last. Their V_COL_IsStandalone value is left as
                    // loaded.
                    result.AddRange(newUsrColumns);
                }
                // The count includes appended standalone columns.
                CurrentState = new ObjectState(true, result.Count);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("GetWorkingTemplate()", template, progView, userDatabase, evalProgViewType);
            // After an exception the list is returned as far as it was built. That is either empty
            // or the system columns with some user rows already merged in.
            return result.ToArray();
        }

        /// <summary>
        /// Gets a working template according to the specified template
        /// </summary>
        /// <param name="templateName">Specifies the template</param>
        /// <param name="viewName">Specifies the sourrounding program view</param>
        /// <returns>the resulting sys columns according to the template and with the conditions on the program level (program view)</returns>
        /// <example>
        /// <code>
        ///  SYSCOL[] sysColumns = systemDatabase.GetWorkingTemplateByNameAndProgramViewName(dti.Template,dti.ProgView);
        /// </code>        
        /// </example>
        public SYSCOL[] GetWorkingTemplateByNameAndProgramViewName(string templateName, string viewName)
        {
            SYSCOL[] resultSysColumns = new SYSCOL[0];

            try
            {
                var sysTemplate = this.FindSysTemplateByKey(templateName);
                if (sysTemplate.IsFound())
                {
                    ProgView progView = null;

                    if (!String.IsNullOrEmpty(viewName))
                    {
                        progView = this.FindProgViewByKey(viewName);
                    }

                    // The result stays empty unless both the template and the program view
                    // resolve. An empty or unknown view name never falls back to a template-only
                    // query, unlike GetWorkingTemplate.
                    if (!progView.IsFound())
                        progView = null;

                    if (progView != null)
                    {
                        string filter = "(" + ESQL.EqualGUID("COL_Template_FK") + " '" + sysTemplate.PrimaryKey.ToString() + "') AND (" + ESQL.EqualGUID("COL_ProgView_FK") + " '" + progView.PrimaryKey.ToString() + "')";

                        resultSysColumns = SYSCOLS(filter, "T0.COL_SortOrder", 0, 0);
                    }

                }
                // A missing template or view still records success, with a count of 0.
                CurrentState = new ObjectState(true, resultSysColumns.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("GetWorkingTemplateByNameAndProgramViewName()", templateName, viewName);
            return resultSysColumns;
        }

        /// <summary>
        /// finds one SypColumn object at the systemdatabase by using the primary key
        /// </summary>
        /// <param name="pk">specifies the primary key</param>        
        /// <returns>the syscolumn object (maybe null if not found)</returns>
        /// <example>
        /// <code>
        ///    SYSCOL syscol = systemDatabase.FindSysColumnByPK(new Guid("12df8b3e-09b9-49c2-8858-1ac8ec55fbde"));
        /// </code>
        /// </example>
        public SysColumn FindSysColumnByPK(Guid pk)
        {
            SysColumn sysColumn = null;            
            try
            {
                // The constructor result is never null, so a missing record comes back as a
                // non-null wrapper whose ObjectState reports it. The method returns null only when
                // a step throws before the assignment.
                sysColumn = new SysColumn(SysColumn.FindByPK(m_entity, pk));
                CurrentState = sysColumn.ObjectState;
                // Callbacks are installed after CurrentState is taken from the object. If
                // installing throws, the catch replaces that state with the exception.
                InstallCallBacks( sysColumn );
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysColumnByPK()", pk);
            return sysColumn;
        }

        /// <summary>
        /// finds one SysColumn object at the systemdatabase by using the boundTableDir and boundColumn
        /// </summary>
        /// <param name="boundTableDir">specifies the binding tabledirectory</param>
        /// <param name="boundColumn">specifies the binding column</param>        
        /// <returns>the syscolumn object (maybe null if not found)</returns>
        /// <example>
        /// <code>
        ///    SYSCOL syscol = systemDatabase.FindSysColumnByBinding(new Guid("4d59c586-3c95-49da-aa48-d3a40acbabb9", "Pipe_Code"));
        /// </code>
        /// </example>
        public SysColumn FindSysColumnByBinding(Guid? boundTableDir, string boundColumn)
        {
            SysColumn sysColumn = null;
            try
            {
                // A miss still yields a wrapper object. Callers have to test its state rather than
                // compare with null.
                sysColumn = new SysColumn(SysColumn.FindByBinding(m_entity, boundTableDir, boundColumn));
                CurrentState = sysColumn.ObjectState;
                InstallCallBacks(sysColumn);                
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysColumnByBinding()", boundTableDir, boundColumn);
            return sysColumn;
        }

        /// <summary>
        /// finds one SysColumn object at the systemdatabase by using the template and progview and boundTableDir and boundColumn
        /// </summary>
        /// <param name="template">specifies the template</param>
        /// <param name="programView">specifies the program view</param>
        /// <param name="boundTableDir">specifies the binding tabledirectory</param>
        /// <param name="boundColumn">specifies the binding column</param>        
        /// <returns>the syscolumn object (maybe null if not found)</returns>
        /// <example>
        /// <code>
        ///    SYSCOL syscol = systemDatabase.FindSysColumnByBinding(new Guid("1fc03d98-caa5-4b59-a0be-1736b2caf387"), new Guid("7c71bbc0-00bb-4694-bad4-089305226d27"), new Guid("4d59c586-3c95-49da-aa48-d3a40acbabb9", "Pipe_Code"));
        /// </code>
        /// </example>
        public SysColumn FindSysColumnByTemplateAndProgViewAndBinding( Guid template, Guid programView, Guid? boundTableDir, string boundColumn )
        {
            SysColumn sysColumn = null;
            try
            {
                sysColumn = new SysColumn(SysColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                CurrentState = sysColumn.ObjectState;
                InstallCallBacks(sysColumn);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysColumnByTemplateAndProgViewAndBinding()", template, programView, boundTableDir, boundColumn);
            return sysColumn;
        }

        /// <summary>
        /// Creates a new sysColumn object. It doesnt evaluate if a columns allready exists
        /// </summary>
        /// <param name="boundTableDir">specifies the binding tabledirectory</param>
        /// <param name="boundColumn">specifies the binding column</param>        
        /// <param name="caption">specifies the caption of the SysColumn objects</param>
        /// <returns>a newly created SysColumn object</returns>
        public SysColumn NewSysColumn(Guid? boundTableDir, string boundColumn, string caption = "New Column")
        {
            SysColumn sysColumn = null;
            try
            {
                // No lookup is done, so calling this twice for one binding builds two separate
                // column objects.
                sysColumn = new SysColumn(boundTableDir, boundColumn, caption);
                CurrentState = sysColumn.ObjectState;
                InstallCallBacks(sysColumn);                
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);                
            }
            DetectError("NewSysColumn()", boundTableDir, boundColumn, caption);
            return sysColumn;
        }

        public SysColumn NewSysColumn(Guid template, Guid programView, Guid? boundTableDir, string boundColumn, string caption = "New Column", bool seekFirst = false)
        {
            SysColumn sysColumn = null;
            try
            {
                // Without seekFirst no lookup happens and DetectDeleted receives null.
                if (seekFirst)
                   sysColumn = new SysColumn(SysColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                // A new column is constructed only when DetectDeleted returns false. A looked-up
                // column is kept only when it returns true for it.
                if(!DetectDeleted("NewSysColumn()", sysColumn))
                    sysColumn = new SysColumn(template, programView, boundTableDir, boundColumn, caption);                
                // Reads the state of whichever object was kept or newly constructed.
                CurrentState = sysColumn.ObjectState;
                InstallCallBacks(sysColumn);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColumn()", template, programView, boundTableDir, boundColumn, caption, seekFirst);
            return sysColumn;
        }

        /// <summary>
        /// Creates a new sysColumn object
        /// </summary>
        /// <param name="obj">specifies the EF data entity of type obj to construct the SysColumn object</param>        
        /// <returns>a newly created SysColumn object</returns>
        public SysColumn NewSysColumn(SYSCOL obj)
        {
            SysColumn sysColumn = null;
            try
            {
                sysColumn = new SysColumn(obj);
                CurrentState = sysColumn.ObjectState;
                InstallCallBacks(sysColumn);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColumn()", obj);
            return sysColumn;
        }

        /// <summary>
        /// Creates a new sysColumn object for the specified binding, template and program view
        /// </summary>
        /// <returns>a newly created SysColumn object</returns>
        private SysColumn NewSysColumn(Guid? boundTableDir, string boundColumn, string caption, Guid template, Guid programView, bool seekFirst)
        {
            // Only forwards with the arguments rearranged. The last flag is seekFirst of the
            // public overload.
            return NewSysColumn(template, programView, boundTableDir, boundColumn, caption, seekFirst);
        }


        /// <summary>
        /// Casts an SYSCOL data entity to a business object
        /// </summary>
        /// <param name="obj">the data entity to cast</param>
        /// <returns>the casted business object</returns>
        public SysColumn Cast(SYSCOL obj)
        {
            // Goes through NewSysColumn, so every cast installs callbacks and overwrites
            // CurrentState.
            return NewSysColumn(obj);
        }
        #endregion SYSCOL

        #region syscolext
        /// <summary>
        /// gets all data entities of type syscolext by using a certain filter, order and skip/take conditions
        /// </summary>
        /// <param name="criteria">specifies the filter condition in SQL</param>
        /// <param name="orderBy">specifies an order condition in SQL</param>
        /// <param name="skip">specifies the number of records to be skipped</param>
        /// <param name="take">specifies the number of records to be taken</param>
        /// <returns>an array of syscolext data entities</returns>
        public SYSCOLEXT[] SYSCOLEXTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Stays null when the query throws, unlike the working-template methods, which return
            // an empty array. Callers must check for null before reading Length.
            SYSCOLEXT[] result = null;
            try
            {
                // skip and take are handed on unchanged. The criteria and orderBy text is used as
                // given.
                result = SysColExt.SYSCOLEXTS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSCOLEXTS()", criteria, orderBy, skip, take);
            return result;
        }

        /// <summary>
        /// Gets an syscolext object by using the primary key, if not found, returns null
        /// </summary>
        /// <param name="pk">specifies the primary key</param>
        /// <returns>returns the found syscolext object or null</returns>
        public SysColExt FindSysColExtByPK(Guid pk)
        {
            SysColExt result = null;
            try
            {
                // As with the column lookups, a miss gives a non-null wrapper, and null comes back
                // only after an exception.
                result = new SysColExt(SysColExt.FindByPK(m_entity, pk));
                CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysColExtByPK()", pk);
            return result;
        }

        /// <summary>
        /// Creates a new syscolext business object of type specified by parameter type ans sets the binding column
        /// </summary>        
        /// <param name="column">specifies the foreign key to the syscol object</param>
        /// <param name="type">specifies the type of the syscol extension</param>
        /// <returns>the newly created syscolext business object</returns>       
        public SysColExt NewSysColExt(Guid column, string type = "UKN")
        {
            SysColExt result = null;
            try
            {
                // Only builds the object around the given column key. No check is made here that
                // the column exists.
                result = new SysColExt(column, type);
                CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColExt()", column, type);
            return result;
        }

        /// <summary>
        /// Creates a new syscolext business object from an EF data entity and returns the SysColumn object as a proxy to access some extended data (like NameSpaces etc..)
        /// </summary>
        /// <param name="obj">specifies the EF data entity</param>        
        /// <returns>the newly created SysColExt business object</returns>               
        public SysColExt NewSysColExt(SYSCOLEXT obj)
        {
            SysColExt result = null;
            try
            {
                // The state of the wrapper becomes the database state before callbacks are
                // installed.
                result = new SysColExt(obj);
                CurrentState = result.ObjectState;

                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColExt()", obj);
            return result;
        }

        /// <summary>
        /// Casts an EF data entity to a business object
        /// </summary>
        /// <param name="obj">specifies the EF data entity</param>        
        /// <returns>the casted syscolext business object</returns>               
        public SysColExt Cast(SYSCOLEXT obj)
        {
            // Casting sets CurrentState and installs callbacks, as NewSysColExt does.
            return NewSysColExt(obj);
        }
        #endregion syscolext

        #region syscolcond
        /// <summary>
        /// gets all data entities of type syscolcond by using a certain filter, order and skip/take conditions
        /// </summary>
        /// <param name="criteria">specifies the filter condition in SQL</param>
        /// <param name="orderBy">specifies an order condition in SQL</param>
        /// <param name="skip">specifies the number of records to be skipped</param>
        /// <param name="take">specifies the number of records to be taken</param>
        /// <returns>an array of syscolcond data entities</returns>
        public SYSCOLCOND[] SYSCOLCONDS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null after a failed query, not an empty array.
            SYSCOLCOND[] result = null;
            try
            {
                result = SysColCond.SYSCOLCONDS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSCOLCONDS()", criteria, orderBy, skip, take);
            return result;
        }

        /// <summary>
        /// Find an object of typ SysColCond
        /// </summary>
        /// <param name="pk">specfies the primary key</param>
        public SysColCond FindSysColCondByPK( Guid pk )
        {
            SysColCond result = null;
            try
            {
                // A miss yields a wrapper whose state reports it. Null is returned only after an
                // exception.
                result = new SysColCond(SysColCond.FindByPK(m_entity, pk));
                CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysColCondByPK()", pk);
            return result;
        }

        /// <summary>
        /// Creates a new syscolcond business object for the specified column extension
        /// </summary>        
        /// <param name="extension">specifies the foreign key to the syscolext object</param>        
        /// <returns>the newly created syscolcond business object</returns>       
        public SysColCond NewSysColCond(Guid extension)
        {
            SysColCond result = null;
            try
            {
                // No check is made here that the extension key refers to an existing extension.
                result = new SysColCond(extension);
                CurrentState = result.ObjectState;
                InstallCallBacks( result );
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColCond()", extension);
            return result;
        }

        /// <summary>
        /// Creates a new syscolcond business object from an EF data entity and returns the SysColCond object as a proxy to access some extended data (like NameSpaces etc..)
        /// </summary>
        /// <param name="obj">specifies the EF data entity</param>        
        /// <returns>the newly created SysColCond business object</returns>               
        public SysColCond NewSysColCond(SYSCOLCOND obj)
        {
            SysColCond result = null;
            try
            {
                result = new SysColCond(obj);
                CurrentState = result.ObjectState;
                InstallCallBacks(result);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysColCond()", obj);
            return result;
        }

        /// <summary>
        /// Casts an EF data entity to a business object
        /// </summary>
        /// <param name="obj">specifies the EF data entity</param>        
        /// <returns>the casted SysColCond business object</returns>               
        public SysColCond Cast(SYSCOLCOND obj)
        {
            // Casting sets CurrentState and installs callbacks, as NewSysColCond does.
            return NewSysColCond(obj);
        }
        #endregion syscolcond


        #region SYSLIST
        /// <summary>
        /// gets all data entities of type syslist by using a certain filter, order and skip/take conditions
        /// </summary>
        /// <param name="criteria">specifies the filter condition in SQL</param>
        /// <param name="orderBy">specifies an order condition in SQL</param>
        /// <param name="skip">specifies the number of records to be skipped</param>
        /// <param name="take">specifies the number of records to be taken</param>
        /// <returns>an array of syslist data entities</returns>
        public SYSLIST[] SYSLISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null after a failed query, not an empty array.
            SYSLIST[] result = null;
            try
            {
                // The list entries are read through SysListItem. No business objects are built and
                // no callbacks are installed for them.
                result = SysListItem.SYSLISTS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, result.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSLISTS()", criteria, orderBy, skip, take);
            return result;
        }
        #endregion SYSLIST
    }

}
