/*
 * Builds report print settings and joins referenced database records into report data tables. The
 * three constructors chain downward: the three-argument form runs the one-argument form, which
 * runs the parameterless one. The parameterless one fills every section title through
 * Translation.Txt and then calls InitializePrintSettings. The outer constructors then store the
 * inspection ID list, the cache and the XML options, and ReadXMLOptions runs last. ConnectData
 * loads the project through GetProject, and AddREFTable widens a DataTable with prefixed columns
 * copied from the NODE, LOCATION or OPERATOR record each row references.
 */
using System;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using System.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        //
        //CONSTRUCTOR
        //
        public PrintSettings()
        {
            //
            //Инициализируем переменные
            //
            m_cache = null;

            //Название формировки отчетов
            ReportTitle_CoverPage = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings","Cover Page","Титульный лист");
            // Each title uses the same class-name context with an English and a Russian text, so a
            // new title must follow the same three-argument pattern to be translated.
            ReportTitle_TableOfContents = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Table of Contents", "Оглавление");
            ReportTitle_ProjectInfomation = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Project Information", "Информация о проекте");
            ReportTitle_LegendSection = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Legend - Section Condition Grade (SCG)", "Обозначения на фотографиях, схемах, дефектах участка");
            ReportTitle_LegendNode = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Legend Manhole Condition Grade (MCG)", "Обозначения на фотографиях, схемах, дефектах колодцев");
            ReportTitle_LegendLateral = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Legend - Lateral Condition Grade (LCG)", "Обозначения на фотографиях, схемах, дефектах ответвлений");
            ReportTitle_SectionProfile = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Section Profile", "Профиль участка");
            ReportTitle_LateralProfile = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Lateral Profile", "Профиль ответвления");
            ReportTitle_SectionSummary = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Section Summary", "Результат обследования участка");
            ReportTitle_LateralSummary = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Lateral Summary", "Результат обследования ответвления");
            ReportTitle_SectionInspection = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Section Inspection", "Обследование участка");
            ReportTitle_SectionPictures = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Section Photos", "Фотографии участка");
            ReportTitle_SectionDrawings = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Section Drawings", "Схемы участка");
            ReportTitle_Inclination = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Inclination Graph", "Измерения наклона");
            ReportTitle_Deformation = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Deformation Graph", "Измерения деформации");
            ReportTitle_Temperature = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Temperature Graph", "Измерения Температуры");
            ReportTitle_ScanExOverview = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "ScanEX Overview", "Панорама");
            ReportTitle_3D = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "3D Overview", "3D панорама");
            ReportTitle_NodeInspection = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Node Inspection", "Обследование смотрового колодца");
            ReportTitle_NodePictures = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Node Pictures", "Фотографии смотрового колодца");
            ReportTitle_NodeDrawings = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Node Drawings", "Схемы");
            ReportTitle_LateralInspection = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Lateral Inspection", "Обследование ответвления");
            ReportTitle_LateralPictues = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Lateral Photos", "Фотографии ответвления");
            ReportTitle_LateralDrawings = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Lateral Drawings", "Схемы ответвления");
            ReportTitle_Statistics = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics", "Статистика");
            ReportTitle_StatMaterial = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Material", "Статистика - Материалы");
            ReportTitle_StatInspected = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Inspected Sections and Manholes", "Статистика - Обработанные участки и колодцы");
            ReportTitle_StatWaterProtectionZone = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Water Protection Zones I - III", "Статистика - Зоны санитарной охраны I - III");
            ReportTitle_StatProfile = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Profile", "Статистика - Формы профиля");
            ReportTitle_StatClassification = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Classification", "Статистика - Классификация");
            ReportTitle_StatSectionType = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Section Function", "Статистика - Типы участков");
            ReportTitle_StatWasteWaterType = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Wastewater Function", "Статистика - Типы отходов");
            ReportTitle_StatConstructionYear = TORLATIX.Core.Translation.Txt("TORLATIX.ValvaRia.Reporting.PrintSettings", "Statistics - Year of Construction", "Статистика - Год строительства");

            //
            //Инициализируем настройки
            //
            InitializePrintSettings();
        }

        /// <summary>
        /// Chaining to this() means the titles and InitializePrintSettings defaults already exist
        /// before the inspection ID list is stored.
        /// </summary>
        public PrintSettings(string xmlInspID): this()
        {
            // The ID list is kept as a string and is not parsed here.
            m_xmlInspIDList = xmlInspID;
        }

        //
        //CONSTRUCTOR #2
        //
        // Подключает кэш и заранее инициализируем настройки
        //
        public PrintSettings(string xmlInspID, string xmlOptions, ICache cache): this(xmlInspID)
        {
            //
            //Инициализируем переменные
            //
            m_cache = cache;
            // The cache set here replaces the null that the parameterless constructor assigned,
            // because chained constructors run before this body.
            m_xmlOptions = xmlOptions;

            // ReadXMLOptions runs only after m_xmlOptions and m_cache are assigned and after
            // InitializePrintSettings has run, so these assignments must stay above this call.
            ReadXMLOptions();
        }

        
        //
        //Загружаем данные по проекту и инспекции из БД
        //
        //
        public void ConnectData()
        {
            //
            //получаем выбранный проект. Он связан с выбранной инспекцией. указывает на объект проекта.
            //
            GetProject();

        }

        /// <summary>
        /// Adds one column per field of the referenced entity, named newTable + "." + field, then
        /// fills each row from the record whose GUID is in refField. The GUID field itself is left
        /// out in both steps.
        /// </summary>
        public void AddREFTable(System.Data.DataTable sourceTable, String refTable, String refField, String newTable)
        {
            // A refTable value other than NODE, LOCATION or OPERATOR matches no case, so
            // sourceTable is returned unchanged.
            switch (refTable)
            {
                case "NODE":

                    Boolean bref = false;

                    Guid blockGuid;

                    String columnName;

                    // Linear search for the reference column. If refField is absent, bref stays
                    // false and the case adds no columns.
                    for (Int32 i = 0; i < sourceTable.Columns.Count; i++)
                    {
                        if (sourceTable.Columns[i].ColumnName == refField)
                        {
                            bref = true;
                            break;
                        }
                    }

                    if (bref == true)
                    {
                        System.Data.DataTable designationBlockTable;

                        // This list is used only to derive the set of columns to add. The values
                        // come later from each row's own lookup.
                        var NodeArray = m_commonUserDatabase.NODES("", "", 0, 1);

                        //блоки
                        designationBlockTable = NodeArray.CopyEntityObjectToDataTable("BLOCK_", new String[] { "GUID" });

                        for (Int32 i = 0; i < designationBlockTable.Columns.Count; i++)
                        {
                            // For example, with newTable "StartNode" and a field "NAME", the added
                            // column is "StartNode.NAME".
                            columnName = (newTable + "." + designationBlockTable.Columns[i].ColumnName);

                            // DataColumnCollection.Add throws if the name already exists, so
                            // calling this twice with the same newTable on one table fails at this
                            // point.
                            sourceTable.Columns.Add(columnName, designationBlockTable.Columns[i].DataType);
                        }

                        // The schema table is disposed before the variable is reused for each
                        // row's lookup result.
                        designationBlockTable.Dispose();

                        for (Int32 i = 0; i < sourceTable.Rows.Count; i++)
                        {
                            // DBNull.ToString() also gives an empty string, so null references are
                            // skipped like empty ones. Those rows keep DBNull in every added
                            // column.
                            if (sourceTable.Rows[i][refField].ToString().Equals("") == false) // Если это пустая строка, то значит на нее нет ссылок
                            {
                                // The Guid string constructor throws FormatException on text that
                                // is not a GUID. That ends the method with the columns already
                                // added and earlier rows already filled.
                                blockGuid = new System.Guid(sourceTable.Rows[i][refField].ToString());

                                // Each non-empty row triggers its own database lookup, so the cost
                                // grows with the row count.
                                Node node = m_commonUserDatabase.FindNodeByPK(blockGuid);
                                
                                // When the lookup is not valid, the row's added columns stay
                                // DBNull instead of raising an error.
                                if(node.IsValid() == true)
                                {
                                    // This copies the found node's own data, again without GUID,
                                    // under the table name newTable.
                                    designationBlockTable = node.DataSet.CopyEntityObjectToDataTable(newTable, new String[] { "GUID" });

                                    for (Int32 j = 0; j < designationBlockTable.Columns.Count; j++)
                                    {
                                        columnName = (newTable + "." + designationBlockTable.Columns[j].ColumnName);
                                        // Values are matched by position j but written by name.
                                        // This relies on the lookup table having the same column
                                        // names as the schema table used when the columns were
                                        // added. Only the first row, Rows[0], is read.
                                        sourceTable.Rows[i][columnName] = designationBlockTable.Rows[0][j];
                                    }
                                }
                            }
                        }
                    }
                    // Only the NODE branch runs. C# forbids falling through into the next case.
                    break;

                // The same pattern applies to locations: look up the column, add the schema
                // columns, then fill each row by its GUID.
                case "LOCATION":

                    // bref is declared in the NODE case but scoped to the whole switch, so it is
                    // reset here before reuse.
                    bref = false;

                    for (Int32 i = 0; i < sourceTable.Columns.Count; i++)
                    {
                        if (sourceTable.Columns[i].ColumnName == refField)
                        {
                            bref = true;
                            break;
                        }
                    }

                    if (bref == true)
                    {
                        var LocationArray = m_commonUserDatabase.LOCATIONS("", "", 0, 1);

                        // The schema here is copied under the name "EQUIPMENT". The added column
                        // names still use newTable as their prefix.
                        System.Data.DataTable designationEquipmentTable = LocationArray.CopyEntityObjectToDataTable("EQUIPMENT", new String[] { "GUID" });


                        for (Int32 i = 0; i < designationEquipmentTable.Columns.Count; i++)
                        {
                            columnName = (newTable + "." + designationEquipmentTable.Columns[i].ColumnName);

                            // Each new column keeps the data type of the matching schema column,
                            // so assigned values must convert to that type.
                            sourceTable.Columns.Add(columnName, designationEquipmentTable.Columns[i].DataType);
                        }

                        designationEquipmentTable.Dispose();

                        for (Int32 i = 0; i < sourceTable.Rows.Count; i++)
                        {
                            // An empty or null location reference leaves the row's added columns
                            // at DBNull.
                            if (sourceTable.Rows[i][refField].ToString().Equals("") == false) // Если это пустая строка, то значит на нее нет ссылок
                            {
                                blockGuid = new System.Guid(sourceTable.Rows[i][refField].ToString());

                                var location = m_commonUserDatabase.FindLocationByPK(blockGuid);

                                if (location.IsValid() == true)
                                {
                                    // The location's own data is copied, GUID excluded, and its
                                    // first row supplies all values.
                                    designationEquipmentTable = location.DataSet.CopyEntityObjectToDataTable(newTable, new String[] { "GUID" });

                                    for (Int32 j = 0; j < designationEquipmentTable.Columns.Count; j++)
                                    {
                                        columnName = (newTable + "." + designationEquipmentTable.Columns[j].ColumnName);
                                        // Any column present here but missing from the added set
                                        // would make this indexer throw.
                                        sourceTable.Rows[i][columnName] = designationEquipmentTable.Rows[0][j];
                                    }
                                }
                            }
                        }
                    }
                    // The LOCATION branch ends here.
                    break;

                // Operators follow the same flow as the NODE and LOCATION cases.
                case "OPERATOR":


                    // bref is reset here because it still holds its value from any earlier
                    // assignment in the switch.
                    bref = false;

                    for (Int32 i = 0; i < sourceTable.Columns.Count; i++)
                    {
                        if (sourceTable.Columns[i].ColumnName == refField)
                        {
                            bref = true;
                            break;
                        }
                    }

                    if (bref == true)
                    {
                        var OprerationArray = m_commonUserDatabase.OPERATORS("", "", 0, 1);

                        // The schema table for operators is copied under the name "OPERATOR". The
                        // new columns still take the newTable prefix.
                        System.Data.DataTable designationOperatorTable = OprerationArray.CopyEntityObjectToDataTable("OPERATOR", new String[] { "GUID" });


                        for (Int32 i = 0; i < designationOperatorTable.Columns.Count; i++)
                        {
                            columnName = (newTable + "." + designationOperatorTable.Columns[i].ColumnName);

                            sourceTable.Columns.Add(columnName, designationOperatorTable.Columns[i].DataType);
                        }

                        designationOperatorTable.Dispose();

                        for (Int32 i = 0; i < sourceTable.Rows.Count; i++)
                        {
                            if (sourceTable.Rows[i][refField].ToString().Equals("") == false) // Если это пустая строка, то значит на нее нет ссылок
                            {
                                // blockGuid is reused for operator references. As in the other
                                // cases, malformed GUID text throws here.
                                blockGuid = new System.Guid(sourceTable.Rows[i][refField].ToString());
                                
                                // The underscore is needed because "operator" is a C# keyword.
                                var _operator = m_commonUserDatabase.FindOperatorByPK(blockGuid);

                                // A lookup that is not valid leaves the row's operator columns
                                // unset.
                                if (_operator.IsValid() == true)
                                {
                                    designationOperatorTable = _operator.DataSet.CopyEntityObjectToDataTable(newTable, new String[] { "GUID" });

                                    for (Int32 j = 0; j < designationOperatorTable.Columns.Count; j++)
                                    {
                                        columnName = (newTable + "." + designationOperatorTable.Columns[j].ColumnName);
                                        // The value is copied from Rows[0] of the single-record
                                        // table into the row's prefixed column.
                                        sourceTable.Rows[i][columnName] = designationOperatorTable.Rows[0][j];
                                    }
                                }
                            }
                        }
                    }
                    // The switch has no default case, so any other refTable value does nothing.
                    break;
            }
        }
    }
}
