/*
 * Widens a report's source DataTable with values from referenced NODE and LOCATION records, and
 * with list captions for coded columns. AddREFTable copies every column of the referenced entity
 * under a prefixed name, while AddREFField copies one chosen property into one new column.
 * AddTemplateField adds a caption column for the first entry of a column list bound to a given
 * source column. All three methods add their new columns to sourceTable before filling them row by
 * row, so calling one of them twice with the same target names throws on the second Columns.Add.
 * The lookups go through the class's m_commonUserDatabase and m_commonSystemDatabase fields, or
 * through the udb context that is passed in.
 */
using System;
using System.Linq;
using System.Windows;
using System.Data;
using System.Data.SqlClient;
using System.Data.Objects ;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.InteropServices;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Business;
using TORLATIX.Core_VX;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class PrintSettings
	{
		/// <summary>
		/// Picks the entity set by comparing refTable with two looked-up strings. When refTable
		/// matches neither, sourceTable is left unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddREFTable(TORLATIX.ValvaRia.Data.EF.WCUSEREntities udb, System.Data.DataTable sourceTable, string refTable, string refField, string newTable)
		{
			System.Data.Objects.ObjectSet<TORLATIX.ValvaRia.Data.EF.NODE> TORLATIXValvaRiaDataEFNODE = udb.NODE;
			System.Data.Objects.ObjectSet<TORLATIX.ValvaRia.Data.EF.LOCATION> TORLATIXValvaRiaDataEFLOCATION = udb.LOCATION;
			
			string thisColumn;
			
			if (refTable == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3190)) {
				
				System.Data.DataTable NODETable = null;
				int colCount = 0;
				
				// This table has at most one row and is used only for its schema: its column names
				// and types decide which columns are added to sourceTable.
				NODETable = TORLATIXValvaRiaDataEFNODE.Select((TORLATIX.ValvaRia.Data.EF.NODE _) => _).Take(1).CopyEntityObjectToDataTable(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3242), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3260));
				
				for (colCount = 0; colCount <= (NODETable.Columns.Count - 1); colCount++) {
					// Each new column is named newTable, then a looked-up separator, then the
					// entity column name, so newTable "Parent" and column "X" give "Parent" +
					// separator + "X".
					thisColumn = newTable + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3272) + NODETable.Columns[colCount].ColumnName;
					// DataColumnCollection.Add throws DuplicateNameException if that name is
					// already present, for example after an earlier call with the same newTable.
					sourceTable.Columns.Add( thisColumn, NODETable.Columns[colCount].DataType );
				} // for
				
				NODETable.Dispose();
				
				// we populate all the new columns with relevant data if possible
				int dataTableRow = default(int);
				Guid thisGUID = new Guid();

				for (dataTableRow = 0; dataTableRow <= (sourceTable.Rows.Count - 1); dataTableRow++) {
					
					// A DBNull reference converts to "" and is skipped here, so rows with no
					// reference keep DBNull in every added column.
					if (!(sourceTable.Rows[dataTableRow][refField].ToString().Equals(""))) {
						// The Guid constructor throws FormatException for text that is not a GUID,
						// which stops the loop with the earlier rows already filled.
						thisGUID = new System.Guid(sourceTable.Rows[dataTableRow][refField].ToString());
						var thisNODEQuery = from NODE in TORLATIXValvaRiaDataEFNODE  where NODE.OBJ_PK == thisGUID select new { n = NODE };
						// Count() runs the query once and CopyEntityObjectToDataTable runs it
						// again. Only Rows[0], the first match, is copied into the row.
						if (thisNODEQuery.Count() > 0) {
							NODETable = thisNODEQuery.CopyEntityObjectToDataTable( newTable, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3260));
							for (colCount = 0; colCount <= (NODETable.Columns.Count - 1); colCount++) {
								thisColumn = newTable + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3272) + NODETable.Columns[colCount].ColumnName;
								// The per-row table must use the same column names as the schema
								// table, or the row indexer throws ArgumentException for the
								// unknown column.
								sourceTable.Rows[dataTableRow][thisColumn] = NODETable.Rows[0][colCount];
							} // for
						} // if
					} // if

				} // for
				
			}
			else if (refTable == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3202)) {
				System.Data.DataTable LOCATIONTable = null;
				int colCount = 0;
				
				// Mirrors the NODE branch for LOCATION records, with its own table-name strings
				// but the same separator.
				LOCATIONTable = TORLATIXValvaRiaDataEFLOCATION.Select((TORLATIX.ValvaRia.Data.EF.LOCATION _) => _).Take(1).CopyEntityObjectToDataTable(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3278), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3294));
				
				for (colCount = 0; colCount <= (LOCATIONTable.Columns.Count - 1); colCount++) {
					thisColumn = newTable + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3272) + LOCATIONTable.Columns[colCount].ColumnName;
					sourceTable.Columns.Add(thisColumn, LOCATIONTable.Columns[colCount].DataType);
				} // for
				
				LOCATIONTable.Dispose();
				
				int dataTableRow = default(int);
				Guid thisGUID = new Guid();

				for (dataTableRow = 0; dataTableRow <= (sourceTable.Rows.Count - 1); dataTableRow++) {
					
					if (!(sourceTable.Rows[dataTableRow][refField].ToString().Equals(""))) {
						thisGUID = new System.Guid(sourceTable.Rows[dataTableRow][refField].ToString());
						// LOCATION rows are matched on LOC_PK, while NODE rows are matched on
						// OBJ_PK.
						var thisLOCATIONQuery = from LOCATION in TORLATIXValvaRiaDataEFLOCATION  where LOCATION.LOC_PK == thisGUID select new { loc = LOCATION };
						if (thisLOCATIONQuery.Count() > 0) {
							LOCATIONTable = thisLOCATIONQuery.CopyEntityObjectToDataTable(newTable, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3294));
							for (colCount = 0; colCount <= (LOCATIONTable.Columns.Count - 1); colCount++) {
								thisColumn = newTable + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3272) + LOCATIONTable.Columns[colCount].ColumnName;
								sourceTable.Rows[dataTableRow][thisColumn] = LOCATIONTable.Rows[0][colCount];
							} // for
						} // if
					} // if

				} // for
				
			} // if
		}
		
		
		/// <summary>
		/// Adds the single column newColumn and fills it from property valField of the referenced
		/// business object, which is found through m_commonUserDatabase by primary key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddREFField(System.Data.DataTable sourceTable, string refTable, string refField, string valField, string newColumn)
		{

			if (refTable == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3190)) {
				
				Guid thisGUID = new Guid();
				bool newColExists = false;
				
				// we first check if the reference column exists
				int colCount = default(int);
				// Looks for refField among sourceTable's columns. If it is absent, the branch adds
				// nothing and leaves the table unchanged.
				for (colCount = 0; colCount <= (sourceTable.Columns.Count - 1); colCount++) {
					if (sourceTable.Columns[colCount].ColumnName == refField) {
						newColExists = true;
						break;
					}
				}
				
				// if so, we add the new column
				if (newColExists) {
					System.Data.DataTable NODETable = null;
					// The one-row NODES result supplies only the type of the valField column. If
					// valField is not one of its columns, Columns[valField] is null and reading
					// DataType throws.
					NODETable = m_commonUserDatabase.NODES("", "", 0, 1).CopyEntityObjectToDataTable( e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ( 3242 ), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3260));
					sourceTable.Columns.Add(newColumn, NODETable.Columns[valField].DataType);
					NODETable.Dispose();
					
					// we populate the new column with data if possible
					int dataTableRow = default(int);
					for (dataTableRow = 0; dataTableRow <= (sourceTable.Rows.Count - 1); dataTableRow++) {
						
						if (!(sourceTable.Rows[dataTableRow][refField].ToString().Equals(""))) {
							thisGUID = new System.Guid(sourceTable.Rows[dataTableRow][refField].ToString());
							TORLATIX.ValvaRia.Business.Node thisTORLATIXValvaRiaBusinessNode = null;
							thisTORLATIXValvaRiaBusinessNode = m_commonUserDatabase.FindNodeByPK(thisGUID);
							if ((TORLATIX.ValvaRia.Business.BaseObjects.IsValid(thisTORLATIXValvaRiaBusinessNode))) {
								// Reads valField by reflection from the runtime type of Data.
								// GetProperty returns null when no public property has that name,
								// so the GetValue call would then throw.
								sourceTable.Rows[dataTableRow][newColumn] = thisTORLATIXValvaRiaBusinessNode.Data.GetType().GetProperty(valField).GetValue(thisTORLATIXValvaRiaBusinessNode.Data, null);
							}
							else {
								// Unmatched and empty references are set to an empty string rather
								// than left as DBNull. For a column that is not a string, DBNull is
								// stored instead.
								sourceTable.Rows[dataTableRow][newColumn] = sourceTable.Columns[newColumn].DataType == typeof(string) ? (object)"" : DBNull.Value;
							}
						}
						else {
							// An empty reference gives "" in a string column and DBNull in any
							// other column type. For example, an empty refField with an Int32
							// newColumn stores DBNull.
							sourceTable.Rows[dataTableRow][newColumn] = sourceTable.Columns[newColumn].DataType == typeof(string) ? (object)"" : DBNull.Value;
						}

					} // for
				} // if
				
			}
			else if (refTable == e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3202)) {
				
				Guid thisGUID = new Guid();
				bool newColExists = false;
				
				// we first check if the reference column exists
				int colCount = default(int);
				for (colCount = 0; colCount <= (sourceTable.Columns.Count - 1); colCount++) {
					if (sourceTable.Columns[colCount].ColumnName == refField) {
						newColExists = true;
						break;
					}
				}
				
				// if so, we add the new column
				if (newColExists) {
					System.Data.DataTable LOCATIONTable = null;
					LOCATIONTable =  m_commonUserDatabase.LOCATIONS("", "", 0, 1).CopyEntityObjectToDataTable(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3278), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3294));
					sourceTable.Columns.Add(newColumn, LOCATIONTable.Columns[valField].DataType);
					LOCATIONTable.Dispose();
					
					// we populate the new column with data if possible
					int dataTableRow = default(int);
					for (dataTableRow = 0; dataTableRow <= (sourceTable.Rows.Count - 1); dataTableRow++) {
						
						if (!(sourceTable.Rows[dataTableRow][refField].ToString().Equals(""))) {
							thisGUID = new System.Guid(sourceTable.Rows[dataTableRow][refField].ToString());
							TORLATIX.ValvaRia.Business._Location thisLOCATIONTable = null;
							// Same lookup as the NODE branch, using FindLocationByPK and the
							// _Location business type.
							thisLOCATIONTable = m_commonUserDatabase.FindLocationByPK(thisGUID);
							if ((TORLATIX.ValvaRia.Business.BaseObjects.IsValid(thisLOCATIONTable))) {
								sourceTable.Rows[dataTableRow][newColumn] = thisLOCATIONTable.Data.GetType().GetProperty(valField).GetValue(thisLOCATIONTable.Data, null);
							}
							else {
								sourceTable.Rows[dataTableRow][newColumn] = sourceTable.Columns[newColumn].DataType == typeof(string) ? (object)"" : DBNull.Value;
							} // if
						}
						else {
							sourceTable.Rows[dataTableRow][newColumn] = sourceTable.Columns[newColumn].DataType == typeof(string) ? (object)"" : DBNull.Value;
						} // if

					} // for
				} // if
				
			} // if
			
		}
		/// <summary>
		/// Adds a caption column, named sourceColName plus a looked-up suffix, and fills it by
		/// matching each row's value against a SYSLIST list named by the column's COL_DataSource.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		
		public void AddTemplateField(System.Data.DataTable sourceTable, USRCOL[] colList, string sourceColName)
		{
			foreach (USRCOL colItem in colList) {
				// Only the first colList entry whose COL_Bound_Column equals sourceColName is
				// used. If none matches, sourceTable is unchanged.
				string colName = colItem. COL_Bound_Column ;
				
				// we found the source column
				if (colName == sourceColName) {
					
					TORLATIX.ValvaRia.Standards.ListClassTypeFlag thisColType = (TORLATIX.ValvaRia.Standards.ListClassTypeFlag) colItem.COL_DataSourceType.Value;
					
					// The double negation reduces to "the INT flag is set or the TEXT flag is
					// set". Columns with neither flag get no caption column.
					if (!((thisColType & ListClassTypeFlag.INT) != ListClassTypeFlag.INT) || !((thisColType & ListClassTypeFlag.TEXT) != ListClassTypeFlag.TEXT)) {
						// adding a new column
						sourceTable.Columns.Add(sourceColName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3358), System.Type.GetType(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3374)));
						// retrieving the list
						string thisCOL_DataSource = colItem.COL_DataSource ;
						// The list is fetched once per call, before the row loop, and then scanned
						// again for every row.
						SYSLIST[] syslistTable = m_commonSystemDatabase.SYSLISTS(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3404) + thisCOL_DataSource + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3434), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3440), 0, 0);
						// reading all rows of sourceTable
						for (int dataBandRow = 0; dataBandRow <= (sourceTable.Rows.Count - 1); dataBandRow++) {
							string thisValue = (sourceTable.Rows[dataBandRow][sourceColName].ToString());
							// scanning the SYSLIST for the corresponding value
							foreach (SYSLIST thisListItem in syslistTable) {
								// With the BIT flag set, a row value is compared with
								// LIST_Internal, otherwise with LIST_Item. In both cases a value
								// that already equals LIST_Caption also matches, and its caption
								// is copied unchanged.
								if ((thisColType & ListClassTypeFlag.BIT) == ListClassTypeFlag.BIT) {
									if (thisListItem.LIST_Internal == thisValue) {
										// The first matching list item wins. Rows with no matching
										// item keep DBNull in the caption column.
										sourceTable.Rows[dataBandRow][sourceColName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3358)] = thisListItem.LIST_Caption;
										break;
									}

									if (thisListItem.LIST_Caption == thisValue) {
										sourceTable.Rows[dataBandRow][sourceColName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3358)] = thisListItem.LIST_Caption;
										break;
									}
								}
								else {
									if (thisListItem.LIST_Item == thisValue) {
										sourceTable.Rows[dataBandRow][sourceColName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3358)] = thisListItem.LIST_Caption;
										break;
									}
									if (thisListItem.LIST_Caption == thisValue) {
										sourceTable.Rows[dataBandRow][sourceColName + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3358)] = thisListItem.LIST_Caption;
										break;
									}
								}
							}
						}
					}
					// finally we found what we were seeking so we can leave
					break;
				}
			}
		}
	}
	
	
	
}
