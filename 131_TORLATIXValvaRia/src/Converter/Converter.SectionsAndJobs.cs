/*
 * Reads section or lateral rows from the S_T source table and turns each into a Section with start
 * and end nodes, a line geometry, a profile text and default keys. Each section is inserted and
 * committed through m_userDatabase on its own, and only after that commit succeeds are its
 * dependent records (ConvertSF_T, ConvertSI_T, CreateHistory) converted and committed a second
 * time. Job rows are read from NI_T or SI_T, created as Job objects and recorded by key in
 * m_jobsList. Both converters open m_v8Connector, walk the prepared reader row by row, log a
 * failed row and go on with the next one, and close the reader and connector in a finally block.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Plugin;

using ValvaRiaStandards = TORLATIX.ValvaRia.Standards.ValvaRiaStandards;

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TORLATIX.ValvaRia.Data.EF;
using System.Security.Cryptography;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        /// <summary>
        /// Converts sections when convertLaterals is false, or laterals when it is true. Returns
        /// true only after the reader was prepared and every row was read. Returns false when the
        /// matching flag is off, when CreateReader returns null, or when an exception reaches the
        /// outer catch. An exception inside one row is logged for that row and does not stop the
        /// loop.
        /// </summary>
        private bool ConvertS_T(bool convertLaterals)
        {
            // m_convertS_T gates sections and m_convertSat_T gates laterals. If the flag for the
            // requested kind is off, nothing is read and the method returns false.
            if ((m_convertS_T && !convertLaterals) || (m_convertSat_T && convertLaterals)) // Convert Sections
            {
                // obj is set each time a section is created and keeps that value until the next
                // one, so error messages report the most recently created section.
                BaseObjects obj = null ;
                // Declared outside the try so the finally block can dispose a reader that is still
                // open.
                BaseReader reader = null;
                try
                {
                    string historyTableName;
                    string startNodeField;
                    string endNodeField;
                    string defaultSectionType;
                    string defaultNodeType;
                    string defaultEndNodeType;
                    // Laterals and sections differ in their node field names and fallback type
                    // codes. The third argument of each MapDefaultType call is the default code
                    // handed in for that source field. For example, a lateral's start node gets
                    // "LNO" and its end node "CON", while both ends of a section get "NOD".
                    if (convertLaterals)
                    {
                        historyTableName = "S_T.LS";
                        startNodeField = "FROMLSNODE";
                        endNodeField = "TOLSNODE";
                        defaultSectionType = MappingDataSet.MapDefaultType(m_mapping, historyTableName, "LAT");
                        defaultNodeType = MappingDataSet.MapDefaultType(m_mapping,"S_T."+startNodeField, "LNO");
                        defaultEndNodeType = MappingDataSet.MapDefaultType(m_mapping, "S_T." + endNodeField, "CON");
                    }
                    else
                    {
                        historyTableName = "S_T.SECTION";
                        startNodeField = "FROMNODE";
                        endNodeField = "TONODE";
                        defaultSectionType = MappingDataSet.MapDefaultType(m_mapping, "S_T.SECTION", "SEC");
                        defaultNodeType = MappingDataSet.MapDefaultType(m_mapping, "S_T." + startNodeField, "NOD");
                        defaultEndNodeType = MappingDataSet.MapDefaultType(m_mapping, "S_T." + endNodeField, "NOD");
                    }
                    string defaultHistorySketchType = MappingDataSet.MapDefaultType(m_mapping, "S_T.DOCU", "SKE");
                    string defaultFromLocationType = MappingDataSet.MapDefaultType(m_mapping, "S_T.FROMLOCATION", "ADR");
                    string defaultToLocationType = MappingDataSet.MapDefaultType(m_mapping, "S_T.TOLOCATION", "ADR");
                    string defaultFromPointType = MappingDataSet.MapDefaultType(m_mapping, "S_T.FROMPOINT", "PNT");
                    string defaultToPointType = MappingDataSet.MapDefaultType(m_mapping, "S_T.TOPOINT", "PNT");


                    // These arrays are passed positionally to ConvertSI_T, so the order of their
                    // elements must match what that method expects.
                    string[] defaultInspectionFileTypes = {
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.SECINSP", "TVI"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.OPERATOR", "OPE"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.PRESENT", "DRV"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.CAMERA", "CAM"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.VEHICLE", "TVV")
					};
                    string[] defaultInspectionPhotoTypes =  {
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.PHOTO1", "PI1"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.PHOTO2", "PI2"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.CLIP", "CLI"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.SCANEX", "SCA"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.LASERSCAN", "LSC")
					};
                    string[] defaultInspectionSketchTypes = {
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.STRUCT", "STR"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.OPERATING", "OPE"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.HYDRAULIC", "HYD"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.MAINT", "MNT")
					};
                    // Element 0 (S_T.HISTORY) is also handed to CreateHistory for the section
                    // itself, while the whole array goes to ConvertSI_T.
                    string[] defaultInspectionHistoryTypes = {
						MappingDataSet.MapDefaultType(m_mapping, "S_T.HISTORY", "MEM"),
						MappingDataSet.MapDefaultType(m_mapping, "SI_T.HISTORY", "MEM")
					};
                    string[] defaultAssemblyFileTypes = {
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.STRUCT", "STR"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.OPERATING", "OPE"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.HYDRAULIC", "HYD"),
						MappingDataSet.MapDefaultType(m_mapping, "SO_T.MAINT", "MNT")
					};
                    // Fetched once before the loop and reused by CopyRow for every new section.
                    DataRow[] sectionTemplateMappingRows = m_mapping.MappedRows("S_T.SECTION", "", "");


                    // When CreateReader returns null, this block is skipped and the method returns
                    // false after the finally block runs.
                    if ((reader = m_v8Connector.CreateReader()) != null)
                    {
                        // Opened here and closed either after the loop or in the finally block, so
                        // on success Close is called twice.
                        m_v8Connector.Open();
                        Dictionary<string, BaseReader.FieldProperty> mappedFieldsList = new Dictionary<string, BaseReader.FieldProperty>();
                        string selectTableCommand;
                        string nounForMessages;
                        // An explicit criteria text takes precedence and is placed verbatim into
                        // the WHERE clause. Otherwise, when m_convertAs equals the kind being
                        // converted ("LAT" or "SEC"), every row is read. Failing that, rows are
                        // split on S_Sat_ID: laterals are rows where it is not null and sections
                        // are rows where it is null. The {0} placeholder is passed on unfilled to
                        // PrepareMapping along with the table name.
                        if (convertLaterals)
                        {
                            // For Oracle sources the whole statement, including any criteria text,
                            // goes through CoreLib.UCase. Other sources receive it exactly as
                            // written.
                            if (m_sourceIsOracle)
                            {
                                if (!string.IsNullOrEmpty(m_lateralCriteria))
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} WHERE (" + m_lateralCriteria + ") ORDER BY S_Counter");
                                }
                                else if (m_convertAs == "LAT")
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} ORDER BY S_Counter");
                                }
                                else
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} WHERE (S_Sat_ID Is Not Null) ORDER BY S_Counter");
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(m_lateralCriteria))
                                {
                                    selectTableCommand = "SELECT * FROM {0} WHERE (" + m_lateralCriteria + ") ORDER BY S_Counter";
                                }
                                else if (m_convertAs == "LAT")
                                {
                                    selectTableCommand = "SELECT * FROM {0} ORDER BY S_Counter";
                                }
                                else
                                {
                                    selectTableCommand = "SELECT * FROM {0} WHERE (S_Sat_ID Is Not Null) ORDER BY S_Counter";
                                }
                            }
                            nounForMessages = "Lateral";
                        }
                        else
                        {
                            if (m_sourceIsOracle)
                            {
                                if (!string.IsNullOrEmpty(m_sectionCriteria))
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} WHERE (" + m_sectionCriteria + ") ORDER BY S_Counter");
                                }
                                else if (m_convertAs == "SEC")
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} ORDER BY S_Counter");
                                }
                                else
                                {
                                    selectTableCommand = CoreLib.UCase("SELECT * FROM {0} WHERE (S_Sat_ID Is Null) ORDER BY S_Counter");
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(m_sectionCriteria))
                                {
                                    selectTableCommand = "SELECT * FROM {0} WHERE (" + m_sectionCriteria + ") ORDER BY S_Counter";
                                }
                                else if (m_convertAs == "SEC")
                                {
                                    selectTableCommand = "SELECT * FROM {0} ORDER BY S_Counter";
                                }
                                else
                                {
                                    selectTableCommand = "SELECT * FROM {0} WHERE (S_Sat_ID Is Null) ORDER BY S_Counter";
                                }
                            }
                            nounForMessages = "Section";
                        }
                        // PrepareMapping signals failure by returning false and filling exc. The
                        // else branch turns that into an exception, which the outer catch then
                        // logs.
                        if (reader.PrepareMapping("S_T", selectTableCommand, mappedFieldsList, out Exception exc))
                        {
                            while (reader.Read())
                            {
                                ProgressMessage("Converting " + nounForMessages + "...", Color.Black, FontStyle.Regular, 0);
                                ProgressNumber(".");
                                // Each row has its own try, so a bad value in one row is logged
                                // together with obj and the loop moves on to the next row.
                                try
                                {
                                    string strangName;
                                    try // In case S_StrangName is a NULL value, get NULL exception -> non existent
                                    {
                                        strangName = (string)reader.GetValue("S_StrangName");
                                        // A strang name that is blank, or is "-" after trimming,
                                        // counts as no strang name.
                                        if (!string.IsNullOrEmpty(strangName))
                                        {
                                            strangName = strangName.Trim();
                                            if (strangName == "-")
                                            {
                                                strangName = null;
                                            }
                                        }
                                    }
                                    catch(Exception)
                                    {
                                        strangName = null;
                                    }
                                    string sectionName;
                                    bool autoSectionName;
                                    // For laterals, SatNameIsSectionName decides which of
                                    // S_Sectionname and S_SatLateralName is tried first. The other
                                    // column is used only when the first is null or empty.
                                    // Sections always use S_Sectionname.
                                    if (convertLaterals)
                                    {
                                        if (SatNameIsSectionName)
                                        {
                                            sectionName = (string)reader.GetValue("S_Sectionname");
                                            if (String.IsNullOrEmpty(sectionName))
                                                sectionName = (string)reader.GetValue("S_SatLateralName");
                                        }
                                        else
                                        {
                                            sectionName = (string)reader.GetValue("S_SatLateralName");
                                            if (String.IsNullOrEmpty(sectionName))
                                                sectionName = (string)reader.GetValue("S_Sectionname");
                                        }
                                    }
                                    else
                                    {
                                        sectionName = (string)reader.GetValue("S_Sectionname");
                                    }
                                    string historyNumber = (string)reader.GetValue("N_DigiKanSectionname");
                                    // autoSectionName ends up false in both branches. The only
                                    // effect of the else branch is trimming a non-empty name.
                                    if (string.IsNullOrEmpty(sectionName))
                                    {
                                        autoSectionName = false;
                                    }
                                    else
                                    {
                                        autoSectionName = false;
                                        sectionName = sectionName.Trim();
                                    }
                                    Section section;
                                    // With a strang name, the name is replaced by
                                    // S_DigiKanSectionname, used untrimmed, and passed with the
                                    // strang name and SectionKeyIsLegAndKey. Without one, the
                                    // group argument is null and the trimmed name is used.
                                    if (!string.IsNullOrEmpty(strangName))
                                    {
                                        sectionName = (string)reader.GetValue("S_DigiKanSectionname");
                                        obj = section = m_project.NewSection(strangName, sectionName, defaultSectionType, SectionKeyIsLegAndKey);
                                    }
                                    else
                                    {
                                        obj = section = m_project.NewSection(null, sectionName, defaultSectionType, autoSectionName);
                                    }
                                    // Only a section that BaseObjects.IsNew accepts is filled and
                                    // inserted. Any other row is passed over without a message.
                                    if (BaseObjects.IsNew(section))
                                    {
                                        // The listed columns are kept out of the mapped copy. S_ID
                                        // becomes the primary key below, and the strang and
                                        // section names go to OBJ_Group and OBJ_AssetNumber when a
                                        // strang name exists.
                                        CopyRow(section, "S_T", sectionTemplateMappingRows, reader, true, "S_ID", "S_Project_ID", "S_Mandantor_ID", "S_StrangName", "S_Sectionname", "S_AutoNumber");
                                        if (!string.IsNullOrEmpty(strangName))
                                        {
                                            section.Data.OBJ_AssetNumber = sectionName;
                                            section.Data.OBJ_Group = strangName;
                                        }
                                        // Keeps the source S_ID as the section's key. If the value
                                        // is not a Guid, the cast throws and the row is logged as
                                        // failed.
                                        section.PrimaryKey = (Guid)reader.GetValue("S_ID");
                                        section.SetTechAsset(m_techAsset);
                                        if (convertLaterals)
                                        {
                                            // Set after CopyRow so that the lateral default type
                                            // replaces any type copied from the mapping.
                                            section.Data.OBJ_Type = defaultSectionType;
                                        }

                                        // When objects are not renumbered, S_Counter becomes the
                                        // sort order and BypassSortOrder is set. A null counter
                                        // leaves the sort order unchanged.
                                        if (!m_renumberObjects)
                                        {
                                            var sortOrder = reader.GetValue("S_Counter");
                                            if (sortOrder != null)
                                            {
                                                section["OBJ_SortOrder"] = sortOrder.ToInt();
                                                section.BypassSortOrder = true;
                                            }
                                        }

                                        // A profile text is built only when the mapping did not
                                        // supply one. The shape is substituted through the mapping
                                        // and followed by "size1/size2 unit". For example, a shape
                                        // substituted to "KRE" with sizes 300 and 300 and unit
                                        // "mm" gives "KRE 300/300 mm", which is then passed
                                        // through ToString(50). Once the shape text is non-empty,
                                        // every later check succeeds, so all three parts are
                                        // appended. An empty shape stores an empty profile.
                                        if (section["OBJ_Profile"] == null)
                                        {
                                            string profile = m_mapping.SubstituteTo("OBJ_Shape", section["OBJ_Shape"])?.ToString() ?? "";
                                            if (!string.IsNullOrEmpty(profile))
                                            {
                                                profile += " " + section["OBJ_Size1"];
                                            }
                                            if (!string.IsNullOrEmpty(profile))
                                            {
                                                profile += "/" + section["OBJ_Size2"];
                                            }
                                            if (!string.IsNullOrEmpty(profile))
                                            {
                                                profile += " " + section["OBJ_Unit"];
                                            }
                                            section["OBJ_Profile"] = profile.ToString(50);
                                        }
	                                    
	                                    object fromX = reader.GetValue("S_StartNodeCoord_X");
	                                    object fromY = reader.GetValue("S_StartNodeCoord_Y");
	                                    object fromZ = reader.GetValue("S_StartNodeCoord_Z");
                                        double? fromXData = null;
                                        double? fromYData = null;
                                        double? fromZData = null;
	                                    if (fromX != null) fromXData = CoreLib.ToDouble(fromX, 4);
	                                    if (fromY != null) fromYData = CoreLib.ToDouble(fromY, 4);
	                                    if (fromZ != null) fromZData = CoreLib.ToDouble(fromZ, 4);
	                                    string shapeFrom = ShapeWKTHelper.ToWKTPoint(fromXData, fromYData, fromZData);
	                                    
	                                    object toX = reader.GetValue("S_EndNodeCoord_X");
	                                    object toY = reader.GetValue("S_EndNodeCoord_Y");
	                                    object toZ = reader.GetValue("S_EndNodeCoord_Z");
                                        double? toXData = null;
                                        double? toYData = null;
                                        double? toZData = null;
	                                    if (toX != null) toXData = CoreLib.ToDouble(toX, 4);
	                                    if (toY != null) toYData = CoreLib.ToDouble(toY, 4);
	                                    if (toZ != null) toZData = CoreLib.ToDouble(toZ, 4);
	                                    string shapeTo = ShapeWKTHelper.ToWKTPoint(toXData, toYData, toZData);
	                                    
	                                    string shapeWKT = ShapeWKTHelper.ToWKTLine(shapeFrom, shapeTo);
	                                    section["OBJ_Shape_WKT"] = shapeWKT;
                                        

                                        // The nodes are built from the start and end fields with
                                        // the strang name as group. They are attached before
                                        // DefaultSectionKey runs, because the key inputs include
                                        // the node keys and asset numbers.
                                        Node fromNode = ConvertNode("S_T", startNodeField, strangName, defaultNodeType, "Start", reader, shapeFrom, null);
                                        section.SetFromNode(fromNode);
                                        
                                        Node toNode = ConvertNode("S_T", endNodeField, strangName, defaultEndNodeType, "End", reader, shapeTo, null);
                                        section.SetToNode(toNode);

                                        // With m_normalizeFlowDir set, a section whose flow
                                        // direction is 2 has its nodes exchanged and its flow
                                        // direction set to 1. DefaultSectionKey below still
                                        // receives the fromNode and toNode locals in the order
                                        // they were read.
                                        if (m_normalizeFlowDir && section.Data.OBJ_FlowDir.ToInt() == 2)
                                        {
                                            // reverse nodes
                                            Exchange(section);
                                            // Normalize
                                            section.Data.OBJ_FlowDir = 1;
                                        }

                                        // The origin marker is written into OBJ_Spare10 only when
                                        // one is configured. Otherwise the copied value stays.
                                        if (!String.IsNullOrEmpty(m_originMarker))
                                        {
                                            section.Data.OBJ_Spare10 = m_originMarker;
                                        }

                                        // Runs after all copying, because the generated asset
                                        // number and key are built from the group, suffix, asset
                                        // number and node data already on the section.
                                        DefaultSectionKey(section, fromNode, toNode);

                                        // The section is inserted and the job link is added
                                        // through ConvertUp before the first commit. Dependent
                                        // data is converted only if that commit executed. A
                                        // failure of the second commit is logged and rolled back,
                                        // and Clear follows in either case. A failure of the first
                                        // commit is logged and rolled back without a Clear here.
                                        m_userDatabase.Insert(section);
                                        ConvertUp("S_T", "JOB", reader, m_job);
                                        m_userDatabase.Commit();

                                        if (m_userDatabase.CurrentState.Executed)
                                        {
                                            ConvertSF_T("FLU", section);
                                            ConvertSI_T(convertLaterals, defaultInspectionFileTypes, defaultInspectionPhotoTypes, defaultInspectionSketchTypes, defaultInspectionHistoryTypes, defaultAssemblyFileTypes, section, convertLaterals ? "Sec" : "Sec", sectionName, reader);
                                            CreateHistory("S_T", defaultInspectionHistoryTypes[0], reader, section);
                                            m_userDatabase.Commit();
                                            if (!m_userDatabase.CurrentState.Executed)
                                            {
                                                WriteErrorText("Cannot update section or inspection: [$ERR:" + m_userDatabase.CurrentState.Dump() + "]!", null);
                                                m_userDatabase.Rollback();
                                            }
                                            m_userDatabase.Clear();
                                        }
                                        else
                                        {
                                            WriteErrorText("Cannot update section: [$ERR:" + m_userDatabase.CurrentState.Dump() + "]!", null);
                                            m_userDatabase.Rollback();
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Logs the row failure with the last created section and the
                                    // current database state, then the loop continues with the
                                    // next row.
                                    WriteErrorText("ConvertS_T()", obj, m_userDatabase.CurrentState, exception, m_userDatabase);
                                }
                                ProgressMessage("\n", Color.Black, FontStyle.Regular, 0);
                            }
                            // Setting reader to null on the success path keeps the finally block's
                            // reader?.Dispose from acting on it again.
                            reader.Dispose();
                            reader = null;
                            m_v8Connector.Close();
                            return true;
                        }
                        else
                        {
                            // The reader is disposed before the throw. The exception is caught by
                            // the outer catch, so the method still ends by returning false.
                            reader.Dispose();
                            throw new Exception("$ERR: DataReader for [" + selectTableCommand + "]\n-> " + exc.Message);
                        }
                    }
                }
                catch (Exception ex_normal)
                {
                    // Errors raised outside the row loop, such as a failed PrepareMapping or a
                    // failure to open the connection, are logged here, and the method returns
                    // false.
                    WriteErrorText("ConvertS_T()", obj, m_userDatabase.CurrentState, ex_normal, m_userDatabase);
                }
                finally
                {
                    reader?.Dispose();
                    m_v8Connector.Close();
                    // Printed whenever the flag allowed a conversion, whether it succeeded or
                    // failed.
                    ProgressMessage("...Done\n", Color.Black, FontStyle.Regular, 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Works in two steps on a section: first fill a blank asset number, then fill a blank key.
        /// Both values come from AutoNaming.DefaultInstance, and the lateral flag selects the rule.
        /// A value is stored only when the call yields a string, so a null instance or a null
        /// result leaves the field as it was. Null nodes simply contribute null entries.
        /// </summary>
        private static void DefaultSectionKey(Section section, Node nodeFrom, Node nodeTo)
        {
            if (string.IsNullOrWhiteSpace(section.Data.OBJ_AssetNumber)) // force to give default number.
            {

                Dictionary<string, string> keyData = new Dictionary<string, string>() {
                    { "OBJ_FromNode_REF", nodeFrom?.Data?.OBJ_Key},
                    { "OBJ_ToNode_REF", nodeTo?.Data?.OBJ_Key},
                    { "OBJ_FromNode_REF.OBJ_AssetNumber", nodeFrom?.Data?.OBJ_AssetNumber},
                    { "OBJ_ToNode_REF.OBJ_AssetNumber", nodeTo?.Data?.OBJ_AssetNumber},
                    { nameof(section.Data.OBJ_PLRSuffix), section.Data.OBJ_PLRSuffix },
                    { nameof(section.Data.OBJ_GroupNo), section.Data.OBJ_GroupNo },
                    { nameof(section.Data.OBJ_Group), section.Data.OBJ_Group },
                };
                if (AutoNaming.DefaultInstance?.GetDefaultSectionAssetNumber(keyData, section.Data.V_OBJ_IsLateral) is string defaultSectionNumber)
                {
                    section.Data.OBJ_AssetNumber = defaultSectionNumber;
                }
            }

            // The asset-number step above has already run, so a section with an existing key can
            // still receive a generated asset number.
            if (!string.IsNullOrWhiteSpace(section.Data.OBJ_Key))
            {
                return;
            }
            
            // Built after the asset-number step, so a freshly generated asset number is part of
            // the key input.
            Dictionary<string, string> sectionKeyData = new Dictionary<string, string>() {
                { "OBJ_FromNode_REF", nodeFrom?.Data?.OBJ_Key},
                { "OBJ_ToNode_REF", nodeTo?.Data?.OBJ_Key},
                { "OBJ_FromNode_REF.OBJ_AssetNumber", nodeFrom?.Data?.OBJ_AssetNumber},
                { "OBJ_ToNode_REF.OBJ_AssetNumber", nodeTo?.Data?.OBJ_AssetNumber},
                { nameof(section.Data.OBJ_PLRSuffix), section.Data.OBJ_PLRSuffix },
                { nameof(section.Data.OBJ_GroupNo), section.Data.OBJ_GroupNo },
                { nameof(section.Data.OBJ_Group), section.Data.OBJ_Group },
                { nameof(section.Data.OBJ_AssetNumber), section.Data.OBJ_AssetNumber },
            };
            // AutoNaming.ProjectInstance only decides whether start and end node references are
            // part of the key for this kind of section. The key itself is generated by
            // DefaultInstance.
            if (AutoNaming.ProjectInstance?.HasStartEndNodeReference(section.Data.V_OBJ_IsLateral) == true)
            {
                sectionKeyData.AddStartEndNodeReferences(section.Data, nodeFrom?.Data?.OBJ_Key, nodeTo?.Data?.OBJ_Key);
            }

            if (AutoNaming.DefaultInstance?.GetDefaultSectionKey(sectionKeyData, section.Data.V_OBJ_IsLateral) is string defaultKey)
            {
                section.Data.OBJ_Key = defaultKey;
            }
        }

        /// <summary>
        /// Fills a node's key only when it is blank, using its group, asset number and group
        /// number. A null instance or a non-string result leaves the key blank.
        /// </summary>
        private static void DefaultNodeKey(Node node)
        {
            if (!string.IsNullOrWhiteSpace(node.Data.OBJ_Key))
            {
                return;
            }

            Dictionary<string, string> nodeKeyData = new Dictionary<string, string>() {
                { nameof(node.Data.OBJ_Group), node.Data.OBJ_Group},
                { nameof(node.Data.OBJ_AssetNumber), node.Data.OBJ_AssetNumber},
                { nameof(node.Data.OBJ_GroupNo), node.Data.OBJ_GroupNo},
            };
            if (AutoNaming.DefaultInstance?.GetDefaultNodeKey(nodeKeyData) is string defaultKey)
            {
                node.Data.OBJ_Key = defaultKey;
            }
        }

        /// <summary>
        /// Reads every row of NI_T (Node scope) or SI_T (any other scope) and derives a job key per
        /// row. A Job of type "TVI" is created for each key and inserted if new, and each valid job
        /// is recorded as key → PrimaryKey in m_jobsList. Returns true once all rows were read, and
        /// false when no reader is created or an exception reaches the outer catch.
        /// </summary>
        private bool ConvertJobs(TableScope objType)
        {
            string tableName;
            string[] columnsToSkip;
            // Any scope other than Node is treated as the inspection table. columnsToSkip keeps
            // id, counter and the listed extra columns out of the mapped copy.
            if (objType == TableScope.Node)
            {
                tableName = "NI_T";
                columnsToSkip = new string[] { "NI_ID", "NI_AutoNumber", "NI_Counter" };
            }
            else //inspection
            {
                tableName = "SI_T";
                columnsToSkip = new string[] { "SI_ID", "SI_Node_ID", "SI_AutoNumber", "SI_Counter", "SI_InclinationFileName" };
            }
            string jobKey = "";
            // errorObject keeps the last job across rows and is reported with any later error.
            BaseObjects errorObject = null;
            BaseReader reader = null;
            try
            {
                DataRow[] jobHeaderMappingRows = m_mapping.MappedRows(tableName + ".JOB", "", "");

                if ((reader = m_v8Connector.CreateReader()) != null)
                {
                    m_v8Connector.Open();
                    Dictionary<string, BaseReader.FieldProperty> mappedFieldsList = new Dictionary<string, BaseReader.FieldProperty>();
                    // No filter is applied, so every row is read. Unlike the section query, UCase
                    // is applied whatever the source type.
                    string selectTableCommand = CoreLib.UCase("SELECT * FROM {0}");
                    if (reader.PrepareMapping(tableName, selectTableCommand, mappedFieldsList, out Exception exc))
                    {
                        List<string> fields = null;
                        while (reader.Read())
                        {
                            ProgressMessage("Converting Jobs...", Color.Black, FontStyle.Regular, 0);
                            ProgressNumber(".");
                            // The list of key fields is worked out once from the first row and
                            // then passed by reference to GetJobKey for each row.
                            if (fields == null)
                            {
                                fields = GetFieldListJobKeys(reader);
                            }
                            Job job = null;
                            try
                            {
                                jobKey = GetJobKey(reader,ref fields);
                                // Rows that yield an empty key are skipped. Rows that repeat an
                                // existing key reach NewJob again, but only a job reported as new
                                // is copied and inserted.
                                if (!string.IsNullOrEmpty(jobKey))
                                {
                                    errorObject = job = m_userDatabase.NewJob(jobKey, "TVI", true);
                                    if (BaseObjects.IsNew(job))
                                    {
                                        CopyRow(job, "JOB", jobHeaderMappingRows, reader, true, columnsToSkip);
                                        m_userDatabase.Insert(job);

                                        // Each new job is committed on its own. A failed commit is
                                        // logged and the pending changes are cleared, with no
                                        // Rollback call here.
                                        m_userDatabase.Commit();
                                        if (!m_userDatabase.CurrentState.Executed)
                                        {
                                            WriteErrorText("ConvertSI_T() -> JOB", errorObject, m_userDatabase.CurrentState, null, null);
                                            m_userDatabase.Clear();
                                        }
                                    }
                                    // The ContainsKey check keeps repeated keys from reaching
                                    // Dictionary.Add, which would throw on a duplicate. Jobs that
                                    // already existed are recorded as well, as long as they are
                                    // valid.
                                    if (BaseObjects.IsValid(job) && !m_jobsList.ContainsKey(jobKey))
                                    {
                                        m_jobsList.Add(jobKey, job.PrimaryKey);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                WriteErrorText("ConvertSI_T() -> JOB", errorObject, m_userDatabase.CurrentState, exception, m_userDatabase);
                            }
                        }
                        // Also clears m_userDatabase after the last row before reporting success.
                        reader.Dispose();
                        reader = null;
                        m_v8Connector.Close();
                        m_userDatabase.Clear();
                        return true;
                    }
                    else
                    {
                        // As with sections, the thrown exception is caught by the outer catch,
                        // logged, and the method returns false.
                        reader.Dispose();
                        throw new Exception("$ERR: DataReader for [" + selectTableCommand + "]\n-> " + exc.Message);
                    }
                }
            }
            catch (Exception ex_normal)
            {
                WriteErrorText("ConvertSI_T() -> JOB", errorObject, m_userDatabase.CurrentState, ex_normal, m_userDatabase);
            }
            finally
            {
                reader?.Dispose();
                m_v8Connector.Close();
            }
            return false;
        }
    }
}
