/*
 * Selects report template column definitions (USRCOL rows) by table, field and program view. It
 * also translates raw stored values into display captions through type and list lookups, reads
 * named properties from sections, nodes and their inspections by reflection, and maps symbol
 * numbers to bitmap file paths. All database lookups go through the shared m_commonSystemDatabase
 * and m_commonUserDatabase members, and the view search also reads the InspectionTemplateColumns
 * and ProjectTemplateColumns members. The USRCOL arrays returned by the GetTemplateColumn methods
 * have the type GetTemplateValue takes as colList, so a caller can narrow the columns first and
 * then translate a value against them.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Filters a caller-supplied column array to the entries for one table and field,
        /// preferring those tied to the report program view for nodePartKey. The table key is
        /// resolved first, and an invalid table gives an empty array; no column whose COL_Table_PK
        /// differs from that table's TDIR_PK is ever returned. nodePartKey must not be null, since
        /// its Length is read directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] GetTemplateColumn(TORLATIX.ValvaRia.Data.EF.USRCOL[] templateCol, string nodePartKey, string tableName, string fieldName)
        {
            TORLATIX.ValvaRia.Business.TableDir tableDir = m_commonSystemDatabase.FindTableDirByKey(tableName);
            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(tableDir))
            {
                Guid tablePK = tableDir.Data.TDIR_PK;
                Guid progviewPK = Guid.Empty;

                // The view key starts as the plain report view constant. With a node part it
                // becomes constant + "-" + trimmed part, all lowercased, so part " Abc " gives the
                // constant followed by "-abc" in lower case. Without a node part the constant
                // keeps its own casing. A part made only of spaces still has Length > 0, so the
                // key then ends in a bare "-".
                string progviewKey = TORLATIX.ValvaRia.Resources.Constants.REFERENCE_PROGVIEW_REPORT;
                if(nodePartKey.Length > 0)
                {
                    progviewKey = (progviewKey + "-" + nodePartKey.Trim()).ToLower();
                }
                // A view that is not found or not valid leaves progviewPK as Guid.Empty, which
                // selects the view-independent filter below.
                TORLATIX.ValvaRia.Business.ProgView progView = m_commonSystemDatabase.FindProgViewByKey(progviewKey);
                if(TORLATIX.ValvaRia.Business.BaseObjects.IsValid(progView))
                {
                    progviewPK = progView.Data.PV_PK;
                }

                TORLATIX.ValvaRia.Data.EF.USRCOL[] result = new TORLATIX.ValvaRia.Data.EF.USRCOL[0];
                // With a known view, view-specific columns win. Only if none match on table, field
                // and view does the search widen to every column of that table and field, so a
                // template without view-specific entries still yields its generic ones.
                if(progviewPK != Guid.Empty)
                {
                    result = templateCol.Where(col => col.COL_Table_PK == tablePK && col.COL_Field == fieldName && col.COL_ProgView_FK == progviewPK).ToArray<TORLATIX.ValvaRia.Data.EF.USRCOL>();
                    if(result.Length == 0)
                        result = templateCol.Where(col => col.COL_Table_PK == tablePK && col.COL_Field == fieldName).ToArray<TORLATIX.ValvaRia.Data.EF.USRCOL>();
                }
                else
                {
                    result = templateCol.Where(col => col.COL_Table_PK == tablePK && col.COL_Field == fieldName).ToArray<TORLATIX.ValvaRia.Data.EF.USRCOL>();
                }
                return result;
            }
            else
            {
                return new TORLATIX.ValvaRia.Data.EF.USRCOL[0];
            }
        }

        /// <summary>
        /// Uses the same table-and-field filter as the other overload. The columns come from
        /// GetWorkingTemplateForReports for templatePK, with the user database passed in, instead
        /// of from the caller, and no program view narrows the result. An unresolved table key
        /// returns an empty array before the template is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] GetTemplateColumn(Guid templatePK, string tableName, string fieldName)
        {
            TORLATIX.ValvaRia.Business.TableDir tableDir = m_commonSystemDatabase.FindTableDirByKey(tableName);
            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(tableDir))
            {
                Guid tablePK = tableDir.Data.TDIR_PK;
                // GetWorkingTemplateForReports is called on every call of this method, and the
                // filtering afterwards happens in memory.
                TORLATIX.ValvaRia.Data.EF.USRCOL[] tplList = m_commonSystemDatabase.GetWorkingTemplateForReports(templatePK, m_commonUserDatabase);
                // Table keys and field names are compared exactly; the field comparison is
                // case-sensitive string equality.
                TORLATIX.ValvaRia.Data.EF.USRCOL[] result = tplList.Where(col => col.COL_Table_PK == tablePK && col.COL_Field == fieldName).ToArray<TORLATIX.ValvaRia.Data.EF.USRCOL>();
                return result;
            }
            else
            {
                return new TORLATIX.ValvaRia.Data.EF.USRCOL[0];
            }
        }

        /// <summary>
        /// Finds columns for a field by program view key alone, ignoring the table. viewName must
        /// be non-null. Names shorter than 8 characters, or not starting with the report view
        /// constant, return an empty array before any database access. Inspection template columns
        /// are searched first and project template columns only when that search yields nothing, so
        /// a match in both returns only the inspection entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] GetTemplateColumnByView(string viewName, string fieldName)
        {
            TORLATIX.ValvaRia.Data.EF.USRCOL[] result = new TORLATIX.ValvaRia.Data.EF.USRCOL[0];
            if (viewName.Length < 8 || !viewName.StartsWith(TORLATIX.ValvaRia.Resources.Constants.REFERENCE_PROGVIEW_REPORT))
            {
                return result;
            }

            Guid progviewPK;
 
            // viewName is used as given, with no trimming or lowercasing, unlike the key built in
            // GetTemplateColumn.
            TORLATIX.ValvaRia.Business.ProgView progView = m_commonSystemDatabase.FindProgViewByKey(viewName);
            if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(progView))
            {
                return result;
            }

            progviewPK = progView.Data.PV_PK;
            // A view whose PK is Guid.Empty ends the search with an empty array, the same as a
            // missing view.
            if(progviewPK == Guid.Empty)
            {
                return result;
            }

            result = findInTemplate_ViewAndField(InspectionTemplateColumns, progviewPK, fieldName);
            if (result.Length == 0)
                result = findInTemplate_ViewAndField(ProjectTemplateColumns, progviewPK, fieldName);
            return result;
        }

        /// <summary>
        /// Matches on view FK and field only, so columns of any table qualify. The result is a new
        /// array, empty when nothing matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TORLATIX.ValvaRia.Data.EF.USRCOL[] findInTemplate_ViewAndField(TORLATIX.ValvaRia.Data.EF.USRCOL[] templateColumns, Guid progviewPK, string fieldName)
        {
            return templateColumns.Where(col => col.COL_ProgView_FK == progviewPK && col.COL_Field == fieldName).ToArray<TORLATIX.ValvaRia.Data.EF.USRCOL>();
        }

        /// <summary>
        /// Translates value into a display string using the lookup settings of the columns in
        /// colList. Columns are tried in order, and the first one that produces a non-blank
        /// translation different from value ends the loop. When no column does, value itself is
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTemplateValue(TORLATIX.ValvaRia.Data.EF.USRCOL[] colList, string sField, string value)
        {
            string sValue = value;
            String sName = "";
            for (int i = 0; i < colList.Length; i++)
            {
                // Only columns whose COL_DataSourceType is set and has the 2 bit take part. For
                // example, x = 65538 (65536 + 2) uses the type table, x = 34 (32 + 2) uses the
                // list table matched on internal value, x = 2 uses the list table matched on item,
                // and x = 65536 alone is skipped because the 2 bit is missing.
                if (colList[i].COL_DataSourceType != null)
                {
                        int x = ((int)colList[i].COL_DataSourceType);
                        if ((x & 2) == 2)
                        {
                            // COL_DataSource names the type list or system list to query; null
                            // becomes "" before it goes into the SQL text.
                            sName = colList[i].COL_DataSource ?? "";
                            if ((x & 65536) == 65536)
                            {
                                // Single quotes in the name are doubled so the name stays inside
                                // the quoted literal that the two constants open and close.
                                TORLATIX.ValvaRia.Data.EF.TYPE[] types = m_commonSystemDatabase.TYPES(TORLATIX.ValvaRia.Resources.Constants.SQL_WHERE_EQUALITY_TYPLIST + sName.Replace("'", "''") + TORLATIX.ValvaRia.Resources.Constants.SQL_WHERE_SINGLEQUOTE, Resources.Constants.SQL_DEFAULT_SORTING, 0, 0);
                                // The first type whose code equals value exactly supplies its
                                // description; a null description becomes "".
                                foreach(TORLATIX.ValvaRia.Data.EF.TYPE type in types)
                                {
                                    if((type.TYP_Code ?? "") == value)
                                    {
                                        sValue = type.TYP_Description ?? "";
                                        break;
                                    }
                                }
                                // A blank description falls back to value so the next column can
                                // try. A different description stops the column loop. A
                                // description equal to value also lets the loop continue.
                                if (sValue.Trim() == "")
                                    sValue = value;
                                else if (sValue != value)
                                    break;
                            }
                            else
                            {
                                TORLATIX.ValvaRia.Data.EF.SYSLIST[] lists = m_commonSystemDatabase.SYSLISTS(TORLATIX.ValvaRia.Resources.Constants.SQL_WHERE_EQUALITY_LIST + sName.Replace("'", "''") + TORLATIX.ValvaRia.Resources.Constants.SQL_WHERE_SINGLEQUOTE, Resources.Constants.SQL_WHERE_OPERATOR_EQ, 0, 0);
                                foreach (TORLATIX.ValvaRia.Data.EF.SYSLIST list in lists)
                                {
                                    // With the 32 bit set, value is compared to LIST_Internal,
                                    // otherwise to LIST_Item. In both modes an entry whose caption
                                    // equals value also matches, which maps a value that is
                                    // already a caption to itself. Empty strings never match, so
                                    // an empty value finds nothing.
                                    if ((x & 32) == 32)
                                    {
                                        if ((list.LIST_Internal ?? "") != "" && (list.LIST_Internal ?? "") == value)
                                        {
                                            // LIST_Caption may be null; the check after the loop
                                            // turns a null or blank caption back into value.
                                            sValue = list.LIST_Caption;
                                            break;
                                        }
                                        if ((list.LIST_Caption ?? "") != "" && (list.LIST_Caption ?? "") == value)
                                        {
                                            sValue = list.LIST_Caption;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if ((list.LIST_Item ?? "") != "" && (list.LIST_Item ?? "") == value)
                                        {
                                            sValue = list.LIST_Caption;
                                            break;
                                        }
                                        if ((list.LIST_Caption ?? "") != "" && (list.LIST_Caption ?? "") == value)
                                        {
                                            sValue = list.LIST_Caption;
                                            break;
                                        }
                                    }

                                }
                                // Follows the same outcome rule as the type branch: blank reverts
                                // to value and lets the next column try, a different caption ends
                                // the column loop.
                                if ((sValue ?? "").Trim() == "")
                                    sValue = value;
                                else if (sValue != value)
                                    break;
                            }

                        }
                }
            }

            return sValue;
        }

        /// <summary>
        /// Returns value exactly as passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetNodePartTemplateValue(TORLATIX.ValvaRia.Data.EF.USRCOL[] colList, string sProgView, string sField, string value)
        {
            string sValue = value;
            
            return sValue;
        }

        /// <summary>
        /// Reads one property, named by field, as a string from an inspection record or from the
        /// section or node it belongs to, where inspPK is the inspection key. A null or empty key,
        /// an unknown type, an invalid record, or a field that is not a public property of the
        /// record's Data type all give "". field needs at least four characters, because
        /// Substring(0, 4) throws on a shorter string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFieldValueByINSPPK(string type, Guid? inspPK, string field)
        {
            string sValue = "";

            Boolean fromParent = false;
            // A field whose first four characters equal PARENT_KEY, ignoring case, is read from
            // the parent section or node instead of the inspection. The full field string, prefix
            // included, is then the property name looked up.
            if (field.Substring(0, 4).Equals(TORLATIX.ValvaRia.Resources.Constants.PARENT_KEY, StringComparison.InvariantCultureIgnoreCase))
                fromParent = true;

            if (inspPK != null && inspPK != Guid.Empty)
            {
                switch (type)
                {
                    // The project and section containers take the same path: the key is a section
                    // inspection, and the parent is the section named by its INS_Section_FK.
                    case TORLATIX.ValvaRia.Resources.Constants.PROJECT_CONTAINER:
                        SecInspection insSec = m_commonUserDatabase.FindSecInspectionByPK((Guid)inspPK);
                        // The parent is only looked up when the inspection is valid; otherwise sec
                        // stays null and the parent branch returns "".
                        Section sec = TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insSec) ? m_commonUserDatabase.FindSectionByPK(insSec.Data.INS_Section_FK) : null;
                        if (!fromParent)
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insSec))
                            {
                                // Reflection on the Data type gates the indexer read, so a name
                                // with no matching public property (case-sensitive) returns ""
                                // without calling the indexer. Appending "" turns a null property
                                // value into "" and other values into their ToString text.
                                object propertyInfo = insSec.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) 
                                    sValue = insSec[field]+""; 
                            }
                        }
                        else
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(sec))
                            {
                                object propertyInfo = sec.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) sValue = sec[field] + "";
                            }
                        }
                        break;
                    case TORLATIX.ValvaRia.Resources.Constants.NODE_CONTAINER:
                        // For the node container, the key is a node inspection and INS_Node_FK
                        // leads to the parent node.
                        NodeInspection insNode = m_commonUserDatabase.FindNodeInspectionByPK((Guid)inspPK);
                        Node node = TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insNode) ? m_commonUserDatabase.FindNodeByPK(insNode.Data.INS_Node_FK) : null;
                        if (!fromParent)
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insNode))
                            {
                                object propertyInfo = insNode.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) sValue = insNode[field] + "";
                            }
                        }
                        else
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(node))
                            {
                                object propertyInfo = node.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) sValue = node[field] + "";
                            }
                        }
                        break;
                    case TORLATIX.ValvaRia.Resources.Constants.SECTION_CONTAINER:
                        SecInspection sectionInspection = m_commonUserDatabase.FindSecInspectionByPK((Guid)inspPK);
                        Section section = TORLATIX.ValvaRia.Business.BaseObjects.IsValid(sectionInspection) ? m_commonUserDatabase.FindSectionByPK(sectionInspection.Data.INS_Section_FK) : null;
                        if (!fromParent)
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(sectionInspection))
                            {
                                object propertyInfo = sectionInspection.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) sValue = sectionInspection[field] + "";
                            }
                        }
                        else
                        {
                            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(section))
                            {
                                object propertyInfo = section.Data.GetType().GetProperty(field);
                                if (propertyInfo != null) sValue = section[field] + "";
                            }
                        }
                        break;
                    default:
                        sValue = "";
                        break;
                }
            }

            return sValue;
        }

        /// <summary>
        /// Counterpart of GetFieldValueByINSPPK where objPK is the key of the section or node
        /// itself. With the parent prefix, the property comes from that object; otherwise it comes
        /// from the object's first inspection. objPK has no null check: for a matching type, a null
        /// objPK makes the (Guid) cast throw InvalidOperationException, while an unknown type
        /// returns "" before any cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFieldValueByOBJPK(string type, Guid? objPK, string field)
        {
            string sValue = "";

            Boolean fromParent = false;
            if (field.Substring(0, 4).Equals(TORLATIX.ValvaRia.Resources.Constants.PARENT_KEY, StringComparison.InvariantCultureIgnoreCase))
                fromParent = true;

            switch (type)
            {
                case TORLATIX.ValvaRia.Resources.Constants.PROJECT_CONTAINER:
                    // The project and section containers both look up a section by objPK and read
                    // it the same way.
                    Section sec = m_commonUserDatabase.FindSectionByPK((Guid)objPK);
                    if (fromParent)
                    {
                        if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(sec))
                        {
                            object propertyInfo = sec.Data.GetType().GetProperty(field);
                            if (propertyInfo != null)
                                sValue = sec[field] + "";
                        }
                    }
                    else
                    {
                        if(TORLATIX.ValvaRia.Business.BaseObjects.IsValid(sec))
                        {
                            // Only element [0] of the returned inspection array is used. It is
                            // reloaded by its INS_PK to get the business object whose indexer
                            // reads the field. An empty array leaves the result "".
                            Data.EF.SECINSP[] inspections = sec.SECINSPS(null, null, 0, 1);
                            if(inspections.Count<Data.EF.SECINSP>() > 0)
                            {
                                Guid insPK = inspections[0].INS_PK;
                                SecInspection insSec = m_commonUserDatabase.FindSecInspectionByPK(insPK);
                                if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insSec))
                                {
                                    object propertyInfo = insSec.Data.GetType().GetProperty(field);
                                    if (propertyInfo != null)
                                        sValue = insSec[field] + "";
                                }
                            }
                        }
                    }
                    break;
                case TORLATIX.ValvaRia.Resources.Constants.NODE_CONTAINER:
                    Node node = m_commonUserDatabase.FindNodeByPK((Guid)objPK);
                    if (fromParent)
                    {
                        if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(node))
                        {
                            object propertyInfo = node.Data.GetType().GetProperty(field);
                            if (propertyInfo != null)
                                sValue = node[field] + "";
                        }
                    }
                    else
                    {
                        if(TORLATIX.ValvaRia.Business.BaseObjects.IsValid(node))
                        {
                            // The node case uses the first node inspection from NODINSPS in the
                            // same way.
                            Data.EF.NODINSP[] inspections = node.NODINSPS(null, null, 0, 1);
                            if (inspections.Count<Data.EF.NODINSP>() > 0)
                            {
                                Guid insPK = inspections[0].INS_PK;
                                NodeInspection insNode = m_commonUserDatabase.FindNodeInspectionByPK(insPK);
                                if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insNode))
                                {
                                    object propertyInfo = insNode.Data.GetType().GetProperty(field);
                                    if (propertyInfo != null)
                                        sValue = insNode[field] + "";
                                }
                            }
                        }
                    }
                    break;
                case TORLATIX.ValvaRia.Resources.Constants.SECTION_CONTAINER:
                    Section section = m_commonUserDatabase.FindSectionByPK((Guid)objPK);
                    if (fromParent)
                    {
                        if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(section))
                        {
                            object propertyInfo = section.Data.GetType().GetProperty(field);
                            if (propertyInfo != null)
                                sValue = section[field] + "";
                        }
                    }
                    else
                    {
                        if(TORLATIX.ValvaRia.Business.BaseObjects.IsValid(section))
                        {
                            Data.EF.SECINSP[] inspections = section.SECINSPS(null, null, 0, 1);
                            if (inspections.Count<Data.EF.SECINSP>() > 0)
                            {
                                Guid insPK = inspections[0].INS_PK;
                                SecInspection insSec = m_commonUserDatabase.FindSecInspectionByPK(insPK);
                                if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(insSec))
                                {
                                    object propertyInfo = insSec.Data.GetType().GetProperty(field);
                                    if (propertyInfo != null)
                                        sValue = insSec[field] + "";
                                }
                            }
                        }
                    }
                    break;
                default:
                    sValue = "";
                    break;
            }

            return sValue;
        }

        /// <summary>
        /// Passes the three arguments to AssignNodeSymbolByField and returns its number unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetNodeSymbolNumber(Guid tplPK, Guid nodePK, string opCode)
        {
            int iSymbolNo = AssignNodeSymbolByField(tplPK, nodePK, opCode);
            return iSymbolNo;
        }

        /// <summary>
        /// Maps a node symbol number to the full path of a bitmap in the Resources\Node\Symbols
        /// folder under m_commonResourcesPath. Numbers 1 to 7 and 11 to 25 each have their own
        /// case. Any other number, such as 0, 8, 10 or 26, falls to the default case and gets
        /// EntryShaftOvalCascade.bmp, the same file as 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ConvertSymbolNumberToKey(int symbolNumber)
        {
            string symbolKey = @"\DefaultManhole.bmp";
            switch(symbolNumber)
            {
                // Path.Combine joins the three parts with separators, so a resources path R with
                // number 14 gives R\Resources\Node\Symbols\ManholeRound.bmp. An empty resources
                // path gives a relative path.
                case 1: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftOval.bmp"); break;
                case 2: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftOvalCascade.bmp");break;
                case 3: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftRound.bmp");break;
                case 4: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftRoundCascade.bmp");break;
                case 5: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftAngle90.bmp");break;
                case 6: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftAngle180.bmp");break;
                case 7: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftPipe.bmp");break;
                case 11: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeOval.bmp");break;
                case 12: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeOvalCascade.bmp");break;
                case 13: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeOvalCurve90.bmp");break;
                case 14: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeRound.bmp");break;
                case 15: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeRoundCascade.bmp");break;
                case 16: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeRoundCurve90.bmp");break;
                case 17: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeAngle90.bmp");break;
                case 18: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeAngle180.bmp");break;
                case 19: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeAngle270.bmp");break;
                case 20: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"ManholeRectangle.bmp");break;
                case 21: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"CultureCharacteristicPipesAbove.bmp");break;
                case 22: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"CultureCharacteristicPipesBelow.bmp");break;
                case 23: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"CultureCharacteristicAngleLeft.bmp");break;
                case 24: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"CultureCharacteristicAngleRigth.bmp");break;
                case 25: symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"CultureCharacteristicAngleUp.bmp");break;
                default:symbolKey = System.IO.Path.Combine(m_commonResourcesPath, @"Resources\Node\Symbols", @"EntryShaftOvalCascade.bmp"); break;
            }
            return symbolKey;
        }

        /// <summary>
        /// Returns 1 when inspDir is 1 and 0 otherwise. flowDir picks a branch, but both branches
        /// map inspDir the same way. So (flowDir 1, inspDir 1) and (flowDir 2, inspDir 1) both give
        /// 1, while (1, 2) and (2, 2) both give 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetWaterFlowSymbolNumber(int flowDir, int inspDir)
        {
            int symbolNo = 0;
            if (flowDir == 1)
            {
                if (inspDir == 1)
                    symbolNo = 1;
                else
                    symbolNo = 0;
            }
            else
            {
                if (inspDir == 1)
                    symbolNo = 1;
                else
                    symbolNo = 0;
            }
            return symbolNo;
        }
    }
}
