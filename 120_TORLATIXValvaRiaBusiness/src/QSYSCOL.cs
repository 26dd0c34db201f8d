/*
 * Builds column-name fragments for a text query held by a shared QueryBuilder. Each property
 * getter appends one column identifier to the builder's m_sqlString and returns a
 * ComparisonOperator constructed with that same builder, so the string grows by one name per read.
 * The identifier written depends on the builder's m_queryType at the moment of the read. The value
 * 2 gives a bare name and any other value gives the name prefixed with "clncol", though for a few
 * columns the two forms differ by more than that prefix. Because reading is what writes, the order
 * of property reads fixes the order of names in the query text, and assigning to these properties
 * changes nothing.
 */
using System.Data.SqlServerCe;


namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps no state besides the builder reference. Several QSYSCOL instances over one
    /// QueryBuilder therefore all write into the same m_sqlString, and their output interleaves in
    /// the order their properties are read.
    /// </summary>
    public class QSYSCOL
    {

        /// <summary>
        /// Every getter below reads and modifies this builder. It is set only in the constructor,
        /// so one instance stays bound to one builder and one query string for its whole life.
        /// </summary>
        QueryBuilder m_queryBuilder;
        /// <summary>
        /// The argument is stored without a check. A null builder is accepted here and only fails
        /// with a NullReferenceException at the first property read, when m_queryType is
        /// dereferenced.
        /// </summary>
        public QSYSCOL(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property has a side effect, so evaluating it twice, including in a debugger
        /// watch window, appends the name twice. With m_queryType 2 and m_sqlString "WHERE ", one
        /// read gives "WHERE AccessLevel". With m_queryType 0 the same read gives "WHERE
        /// clncolAccessLevel".
        /// </summary>
        public ComparisonOperator COL_AccessLevel
        {
            // The getter adds no space, comma, brackets or quotes around the name. Any separator
            // or operator text must already end m_sqlString, and whatever is written next must
            // supply its own.
            get
            {
                // Only the exact value 2 selects the bare name; 0, 1, 3 or a negative value all
                // take the else branch. m_queryType is checked on each read, so changing it
                // between reads mixes bare and prefixed names in one string.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "AccessLevel";
                else
                    m_queryBuilder.m_sqlString += "clncolAccessLevel";
                // The ComparisonOperator is handed only the builder, not the column name, and a
                // fresh instance is made on each read. The only trace of which column was chosen
                // is the text now at the end of m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter discards the assigned value, so an assignment compiles but leaves the
            // builder and the query text untouched. The same holds for every setter in this class.
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "BackColor"; any other type writes "clncolBackColor".
        /// </summary>
        public ComparisonOperator COL_BackColor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "BackColor";
                else
                    m_queryBuilder.m_sqlString += "clncolBackColor";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The written name does not match the property name. Type 2 writes "BasedOnColREF" and
        /// other types write "clncolBasedOnColREF", so the text "BasedOn_REF" never appears in the
        /// query.
        /// </summary>
        public ComparisonOperator COL_BasedOn_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "BasedOnColREF";
                else
                    m_queryBuilder.m_sqlString += "clncolBasedOnColREF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The underscore in the property name is dropped in both forms, which are "BoundColumn"
        /// and "clncolBoundColumn".
        /// </summary>
        public ComparisonOperator COL_Bound_Column
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "BoundColumn";
                else
                    m_queryBuilder.m_sqlString += "clncolBoundColumn";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The property name and the column name diverge here. The text is "BoundColIndexREF" for
        /// type 2 or "clncolBoundColIndexREF" otherwise, and nothing containing "TableDir" is ever
        /// written.
        /// </summary>
        public ComparisonOperator COL_Bound_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "BoundColIndexREF";
                else
                    m_queryBuilder.m_sqlString += "clncolBoundColIndexREF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Starting from an empty m_sqlString with type 2, one read leaves "Caption". A second read
        /// leaves "CaptionCaption", because consecutive appends are not separated.
        /// </summary>
        public ComparisonOperator COL_Caption
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Caption";
                else
                    m_queryBuilder.m_sqlString += "clncolCaption";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "Category"; other types write "clncolCategory".
        /// </summary>
        public ComparisonOperator COL_Category
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Category";
                else
                    m_queryBuilder.m_sqlString += "clncolCategory";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The identifier writes its first part in capitals, as "COLIndex" or "clncolCOLIndex",
        /// unlike the property's "ColIndex".
        /// </summary>
        public ComparisonOperator COL_ColIndex
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "COLIndex";
                else
                    m_queryBuilder.m_sqlString += "clncolCOLIndex";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "ColorCondition" or "clncolColorCondition". A text search for the bare name of
        /// COL_Condition below will also match this column's name.
        /// </summary>
        public ComparisonOperator COL_ColorCondition
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ColorCondition";
                else
                    m_queryBuilder.m_sqlString += "clncolColorCondition";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The emitted text shortens the property's "Column" to "COL", giving "COLREF" for type 2
        /// and "clncolCOLREF" otherwise.
        /// </summary>
        public ComparisonOperator COL_Column_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "COLREF";
                else
                    m_queryBuilder.m_sqlString += "clncolCOLREF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "Condition"; other types write "clncolCondition".
        /// </summary>
        public ComparisonOperator COL_Condition
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Condition";
                else
                    m_queryBuilder.m_sqlString += "clncolCondition";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The three ControlInitValue properties keep their trailing digit in both forms. This one
        /// writes "ControlInitValue1" or "clncolControlInitValue1".
        /// </summary>
        public ComparisonOperator COL_ControlInitValue1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ControlInitValue1";
                else
                    m_queryBuilder.m_sqlString += "clncolControlInitValue1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Same scheme with digit 2: "ControlInitValue2" or "clncolControlInitValue2".
        /// </summary>
        public ComparisonOperator COL_ControlInitValue2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ControlInitValue2";
                else
                    m_queryBuilder.m_sqlString += "clncolControlInitValue2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Same scheme with digit 3: "ControlInitValue3" or "clncolControlInitValue3".
        /// </summary>
        public ComparisonOperator COL_ControlInitValue3
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ControlInitValue3";
                else
                    m_queryBuilder.m_sqlString += "clncolControlInitValue3";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "ControlType"; other types write "clncolControlType".
        /// </summary>
        public ComparisonOperator COL_ControlType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ControlType";
                else
                    m_queryBuilder.m_sqlString += "clncolControlType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Each DataSource property that follows appends its own full name, so COL_DataSource and
        /// COL_DataSourceField are separate reads producing separate text. This one writes
        /// "DataSource" for type 2 and "clncolDataSource" otherwise.
        /// </summary>
        public ComparisonOperator COL_DataSource
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSource";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSource";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceDisplay" or "clncolDataSourceDisplay".
        /// </summary>
        public ComparisonOperator COL_DataSourceDisplay
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceDisplay";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceDisplay";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceField" or "clncolDataSourceField".
        /// </summary>
        public ComparisonOperator COL_DataSourceField
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceField";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceField";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceFilter" or "clncolDataSourceFilter".
        /// </summary>
        public ComparisonOperator COL_DataSourceFilter
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceFilter";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceFilter";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceSortField" or "clncolDataSourceSortField". This is a different name
        /// from COL_SortOrder further down.
        /// </summary>
        public ComparisonOperator COL_DataSourceSortField
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceSortField";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceSortField";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceType" or "clncolDataSourceType".
        /// </summary>
        public ComparisonOperator COL_DataSourceType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceType";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataSourceVariant" or "clncolDataSourceVariant".
        /// </summary>
        public ComparisonOperator COL_DataSourceVariant
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataSourceVariant";
                else
                    m_queryBuilder.m_sqlString += "clncolDataSourceVariant";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DataType" or "clncolDataType", a separate name from DataSourceType above despite
        /// the shared word.
        /// </summary>
        public ComparisonOperator COL_DataType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DataType";
                else
                    m_queryBuilder.m_sqlString += "clncolDataType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The property is named Default, but the identifier written is "DefaultValue" for type 2
        /// and "clncolDefaultValue" otherwise.
        /// </summary>
        public ComparisonOperator COL_Default
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DefaultValue";
                else
                    m_queryBuilder.m_sqlString += "clncolDefaultValue";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "Deleted"; other types write "clncolDeleted".
        /// </summary>
        public ComparisonOperator COL_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Deleted";
                else
                    m_queryBuilder.m_sqlString += "clncolDeleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "DisplayFmt" or "clncolDisplayFmt". This is distinct from COL_InputFmt below.
        /// </summary>
        public ComparisonOperator COL_DisplayFmt
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "DisplayFmt";
                else
                    m_queryBuilder.m_sqlString += "clncolDisplayFmt";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "EvalObjColor" or "clncolEvalObjColor".
        /// </summary>
        public ComparisonOperator COL_EvalObjColor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "EvalObjColor";
                else
                    m_queryBuilder.m_sqlString += "clncolEvalObjColor";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "EvalObjSymbol" or "clncolEvalObjSymbol".
        /// </summary>
        public ComparisonOperator COL_EvalObjSymbol
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "EvalObjSymbol";
                else
                    m_queryBuilder.m_sqlString += "clncolEvalObjSymbol";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The underscore is kept in both forms: "Export_ID" or "clncolExport_ID".
        /// </summary>
        public ComparisonOperator COL_Export_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Export_ID";
                else
                    m_queryBuilder.m_sqlString += "clncolExport_ID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "ExportMap" or "clncolExportMap".
        /// </summary>
        public ComparisonOperator COL_ExportMap
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ExportMap";
                else
                    m_queryBuilder.m_sqlString += "clncolExportMap";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The Font properties keep their digit in both forms. This one writes "Font1" or
        /// "clncolFont1".
        /// </summary>
        public ComparisonOperator COL_Font1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Font1";
                else
                    m_queryBuilder.m_sqlString += "clncolFont1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Same scheme with digit 2: "Font2" or "clncolFont2".
        /// </summary>
        public ComparisonOperator COL_Font2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Font2";
                else
                    m_queryBuilder.m_sqlString += "clncolFont2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Same scheme with digit 3: "Font3" or "clncolFont3".
        /// </summary>
        public ComparisonOperator COL_Font3
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Font3";
                else
                    m_queryBuilder.m_sqlString += "clncolFont3";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes "ForeColor"; other types write "clncolForeColor".
        /// </summary>
        public ComparisonOperator COL_ForeColor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ForeColor";
                else
                    m_queryBuilder.m_sqlString += "clncolForeColor";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "GroupLevel" or "clncolGroupLevel".
        /// </summary>
        public ComparisonOperator COL_GroupLevel
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "GroupLevel";
                else
                    m_queryBuilder.m_sqlString += "clncolGroupLevel";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Height" or "clncolHeight".
        /// </summary>
        public ComparisonOperator COL_Height
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Height";
                else
                    m_queryBuilder.m_sqlString += "clncolHeight";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "ImportMap" or "clncolImportMap".
        /// </summary>
        public ComparisonOperator COL_ImportMap
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ImportMap";
                else
                    m_queryBuilder.m_sqlString += "clncolImportMap";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "InputFmt" or "clncolInputFmt".
        /// </summary>
        public ComparisonOperator COL_InputFmt
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "InputFmt";
                else
                    m_queryBuilder.m_sqlString += "clncolInputFmt";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The two forms differ beyond the prefix. Type 2 appends "Left1" with a trailing digit,
        /// while other types append "clncolLeft" without it. Converting between the forms by adding
        /// or stripping "clncol" alone gives a name this property never writes.
        /// </summary>
        public ComparisonOperator COL_Left
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Left1";
                else
                    m_queryBuilder.m_sqlString += "clncolLeft";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Length" or "clncolLength".
        /// </summary>
        public ComparisonOperator COL_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Length";
                else
                    m_queryBuilder.m_sqlString += "clncolLength";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Mandatory" or "clncolMandatory".
        /// </summary>
        public ComparisonOperator COL_Mandatory
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Mandatory";
                else
                    m_queryBuilder.m_sqlString += "clncolMandatory";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The underscore is kept in both forms: "Mapping_ID" or "clncolMapping_ID".
        /// </summary>
        public ComparisonOperator COL_Mapping_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Mapping_ID";
                else
                    m_queryBuilder.m_sqlString += "clncolMapping_ID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Multiplier" or "clncolMultiplier".
        /// </summary>
        public ComparisonOperator COL_Multiplier
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Multiplier";
                else
                    m_queryBuilder.m_sqlString += "clncolMultiplier";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "PasswordChar" or "clncolPasswordChar".
        /// </summary>
        public ComparisonOperator COL_PasswordChar
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PasswordChar";
                else
                    m_queryBuilder.m_sqlString += "clncolPasswordChar";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "PK" or "clncolPK". Like the other bare names, "PK" is written without brackets
        /// or quotes.
        /// </summary>
        public ComparisonOperator COL_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PK";
                else
                    m_queryBuilder.m_sqlString += "clncolPK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// As with COL_Left, the forms differ beyond the prefix. Type 2 writes "Precision1" and
        /// other types write "clncolPrecision", so only the bare form carries the digit.
        /// </summary>
        public ComparisonOperator COL_Precision
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Precision1";
                else
                    m_queryBuilder.m_sqlString += "clncolPrecision";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The underscore is kept in both forms: "ProgView_FK" or "clncolProgView_FK".
        /// </summary>
        public ComparisonOperator COL_ProgView_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ProgView_FK";
                else
                    m_queryBuilder.m_sqlString += "clncolProgView_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "RangeFrom" or "clncolRangeFrom".
        /// </summary>
        public ComparisonOperator COL_RangeFrom
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "RangeFrom";
                else
                    m_queryBuilder.m_sqlString += "clncolRangeFrom";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Reading COL_RangeFrom and then this property with no text written in between gives
        /// "RangeFromRangeTo" for type 2, because neither getter adds a separator.
        /// </summary>
        public ComparisonOperator COL_RangeTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "RangeTo";
                else
                    m_queryBuilder.m_sqlString += "clncolRangeTo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes the bare word "ReadOnly" exactly as shown, with no brackets or quotes;
        /// other types write "clncolReadOnly".
        /// </summary>
        public ComparisonOperator COL_ReadOnly
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ReadOnly";
                else
                    m_queryBuilder.m_sqlString += "clncolReadOnly";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "RowIndex" or "clncolRowIndex".
        /// </summary>
        public ComparisonOperator COL_RowIndex
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "RowIndex";
                else
                    m_queryBuilder.m_sqlString += "clncolRowIndex";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "SortOrder" or "clncolSortOrder".
        /// </summary>
        public ComparisonOperator COL_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SortOrder";
                else
                    m_queryBuilder.m_sqlString += "clncolSortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "State" or "clncolState". The bare form is also the start of COL_StateBits' name.
        /// </summary>
        public ComparisonOperator COL_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "State";
                else
                    m_queryBuilder.m_sqlString += "clncolState";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "StateBits" or "clncolStateBits".
        /// </summary>
        public ComparisonOperator COL_StateBits
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "StateBits";
                else
                    m_queryBuilder.m_sqlString += "clncolStateBits";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Steps" or "clncolSteps".
        /// </summary>
        public ComparisonOperator COL_Steps
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Steps";
                else
                    m_queryBuilder.m_sqlString += "clncolSteps";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "SubViewOrField" or "clncolSubViewOrField".
        /// </summary>
        public ComparisonOperator COL_SubViewOrField 
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SubViewOrField";
                else
                    m_queryBuilder.m_sqlString += "clncolSubViewOrField";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "SysData" or "clncolSysData".
        /// </summary>
        public ComparisonOperator COL_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "SysData";
                else
                    m_queryBuilder.m_sqlString += "clncolSysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "TabIndex" or "clncolTabIndex".
        /// </summary>
        public ComparisonOperator COL_TabIndex
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TabIndex";
                else
                    m_queryBuilder.m_sqlString += "clncolTabIndex";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// The underscore is kept in both forms: "Template_FK" or "clncolTemplate_FK".
        /// </summary>
        public ComparisonOperator COL_Template_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Template_FK";
                else
                    m_queryBuilder.m_sqlString += "clncolTemplate_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "TextAlign" or "clncolTextAlign".
        /// </summary>
        public ComparisonOperator COL_TextAlign
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TextAlign";
                else
                    m_queryBuilder.m_sqlString += "clncolTextAlign";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "TextRange" or "clncolTextRange".
        /// </summary>
        public ComparisonOperator COL_TextRange
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TextRange";
                else
                    m_queryBuilder.m_sqlString += "clncolTextRange";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Type 2 writes the bare word "TimeStamp" without quoting; other types write
        /// "clncolTimeStamp".
        /// </summary>
        public ComparisonOperator COL_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "clncolTimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "ToolTip" or "clncolToolTip".
        /// </summary>
        public ComparisonOperator COL_ToolTip
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ToolTip";
                else
                    m_queryBuilder.m_sqlString += "clncolToolTip";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// This is the reverse of COL_Left: the bare form is plain "Top" while the prefixed form
        /// gains a digit, "clncolTop1". Adding or stripping the prefix alone does not map one form
        /// onto the other.
        /// </summary>
        public ComparisonOperator COL_Top
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Top";
                else
                    m_queryBuilder.m_sqlString += "clncolTop1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "TransferTo" or "clncolTransferTo".
        /// </summary>
        public ComparisonOperator COL_TransferTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TransferTo";
                else
                    m_queryBuilder.m_sqlString += "clncolTransferTo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Unit" or "clncolUnit".
        /// </summary>
        public ComparisonOperator COL_Unit
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Unit";
                else
                    m_queryBuilder.m_sqlString += "clncolUnit";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "ValueTransfer" or "clncolValueTransfer".
        /// </summary>
        public ComparisonOperator COL_ValueTransfer
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "ValueTransfer";
                else
                    m_queryBuilder.m_sqlString += "clncolValueTransfer";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Virtual" or "clncolVirtual". The bare form is also the start of
        /// COL_VirtualExpression's name.
        /// </summary>
        public ComparisonOperator COL_Virtual
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Virtual";
                else
                    m_queryBuilder.m_sqlString += "clncolVirtual";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "VirtualExpression" or "clncolVirtualExpression".
        /// </summary>
        public ComparisonOperator COL_VirtualExpression
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VirtualExpression";
                else
                    m_queryBuilder.m_sqlString += "clncolVirtualExpression";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Visible" or "clncolVisible".
        /// </summary>
        public ComparisonOperator COL_Visible
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Visible";
                else
                    m_queryBuilder.m_sqlString += "clncolVisible";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "Width" or "clncolWidth".
        /// </summary>
        public ComparisonOperator COL_Width
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "Width";
                else
                    m_queryBuilder.m_sqlString += "clncolWidth";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// For the V_COL_ properties the prefix goes before the whole name, including its own
        /// V_COL_ part. Type 2 writes "V_COL_HasValueList" and other types write
        /// "clncolV_COL_HasValueList".
        /// </summary>
        public ComparisonOperator V_COL_HasValueList
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "V_COL_HasValueList";
                else
                    m_queryBuilder.m_sqlString += "clncolV_COL_HasValueList";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "V_COL_IsStandalone" or "clncolV_COL_IsStandalone".
        /// </summary>
        public ComparisonOperator V_COL_IsStandalone
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "V_COL_IsStandalone";
                else
                    m_queryBuilder.m_sqlString += "clncolV_COL_IsStandalone";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "V_COL_ProgViewType" or "clncolV_COL_ProgViewType".
        /// </summary>
        public ComparisonOperator V_COL_ProgViewType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "V_COL_ProgViewType";
                else
                    m_queryBuilder.m_sqlString += "clncolV_COL_ProgViewType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }
        /// <summary>
        /// Writes "V_COL_Source" or "clncolV_COL_Source". Like every property above, it returns a
        /// new ComparisonOperator on the same builder.
        /// </summary>
        public ComparisonOperator V_COL_Source
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "V_COL_Source";
                else
                    m_queryBuilder.m_sqlString += "clncolV_COL_Source";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { ;}
        }

    }
}
