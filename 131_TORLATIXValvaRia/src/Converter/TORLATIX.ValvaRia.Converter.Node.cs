/*
 * Converts node records from the source N_T table into node objects in the user database, together
 * with their sketch document, point geometry, cover part, entries and the data handled by the
 * other converters called per node. ConvertN_T reads every N_T row, creates a node and copies its
 * mapped columns. It sets the node's primary key from N_ID, inserts and commits the node, and only
 * then runs the child converters, so that their queries on NC_Node_ID and NE_Node_ID match that
 * same Guid. The fields m_nodePartCntr and m_nodeEntryCntr are reset to 1 for each node and
 * incremented by ConvertNC_T and ConvertNE_T to number sort orders. ConvertNE_T collects entries
 * that lack a section reference in m_entries, and ConnectEntries later resolves them against
 * sections by key.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Data;

using

TORLATIX.Core;

using TORLATIX.Core.UI;
using System.Data;
using System.Drawing;
using System.IO;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        /// <summary>
        /// Returns true only after PrepareMapping succeeded and every N_T row was read. It returns
        /// false when the conversion is switched off, when CreateReader returns null, or when an
        /// exception reaches the outer catch. A failing row is logged by the inner catch and the
        /// loop goes on with the next row.
        /// </summary>
        private bool ConvertN_T()
        {
            if (m_convertN_T)
            {
                // Assigned for every row before use; it is only consulted when no group value
                // (N_StrangName) is present.
                bool legAndNumber;
                // Declared outside the try so that both catch blocks can pass the object being
                // worked on to WriteErrorText; it keeps the last node assigned, even from an
                // earlier row.
                BaseObjects currentObject = null;
                BaseReader dbReader = null;
                try
                {
                    string node;
                    string nodeName;

                    // Each type code is resolved once before the row loop through MapDefaultType,
                    // from a mapping key and a fallback code, and the same values are then reused
                    // for every node.
                    string defaultNodeType = MappingDataSet.MapDefaultType(m_mapping, "N_T.NODE", "NOD");
                    string defaultBuildingType = MappingDataSet.MapDefaultType(m_mapping, "N_T.NODBLDG", "UKN");
                    string sketchDocuType;
                    string[] defaultSketchType = new string[1] { MappingDataSet.MapDefaultType(m_mapping, "N_T.DOCU", "SKE") };
                    string defaultLocationType = MappingDataSet.MapDefaultType(m_mapping, "N_T.LOCATION", "ADR");
                    string defaultPointType = MappingDataSet.MapDefaultType(m_mapping, "N_T.POINT", "PNT");
                    // Every entry of this array is passed to ConvertPart for each node, in this
                    // order, after the cover part has been converted.
                    string[] defaultNodePartType = new string[12]{ MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.ACC", "ACC"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.BEN", "BEN"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.CHA", "CHA"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.CHN", "CHN"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.COV", "COV"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.GRD", "GRD"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.INV", "INV"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.LAN", "LAN"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.RES", "RES"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.SHA", "SHA"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.TAP", "TAP"),
                                                                   MappingDataSet.MapDefaultType(m_mapping,"N_T.NODPART.TOP", "TOP")
                                                                 };
                    string[] defaultCoverType;
                    // m_oldCoverModel only selects which mapping key supplies the cover type;
                    // ConvertNC_T as shown uses element 0 of this array.
                    if(m_oldCoverModel)
                        defaultCoverType = new string[2]{ MappingDataSet.MapDefaultType(m_mapping,"NC_T.NODCOVER","UKN"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NC_T.POINT", "PNT")
                                                    };
                    else
                        defaultCoverType = new string[2]{ MappingDataSet.MapDefaultType(m_mapping,"NC_T.NODPART.COV","COV"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NC_T.POINT", "PNT")
                                                    };
                    // ConvertNE_T uses element 0 as the entry type for every entry it creates.
                    string[] defaultEntryType = new string[2]{ MappingDataSet.MapDefaultType(m_mapping,"NE_T.NODENTRY","UKN"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NE_T.POINT","PNT")
                                                    };
                    string[] defaultInspectType = new string[5]{MappingDataSet.MapDefaultType(m_mapping,"NI_T.NODINSP","TVI"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NI_T.OPERATOR","OPE"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NI_T.PRESENT","DRV"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NI_T.CAMERA","CAM"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NI_T.VEHICLE","TVV")
                                                    };
                    string[] defaultDocuType = new string[5]{ MappingDataSet.MapDefaultType(m_mapping,"NO_T.PHOTO1", "PI1"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NO_T.PHOTO2", "PI2"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NO_T.CLIP", "CLI"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NO_T.SCANEX", "SCA"),
                                                      MappingDataSet.MapDefaultType(m_mapping,"NO_T.LASERSCAN", "LSC")
                                                    };
                    string[] taloceCodetablenType = new string[4]{MappingDataSet.MapDefaultType(m_mapping,"NI_T.STRUCT", "STR"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NI_T.OPERATING", "OPE"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NI_T.HYDRAULIC", "HYD"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NI_T.MAINT", "MNT")
                                                    };
                    // Element 0 is used for the node history by CreateHistory, and the whole array
                    // is passed to ConvertNI_T.
                    string[] historyType = new string[2] { MappingDataSet.MapDefaultType(m_mapping, "N_T.HISTORY", "MEM"), MappingDataSet.MapDefaultType(m_mapping, "NI_T.HISTORY", "MEM") };
                    string[] ncodetablenType = new string[4]{ MappingDataSet.MapDefaultType(m_mapping,"NO_T.STRUCT", "STR"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NO_T.OPERATING", "OPE"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NO_T.HYDRAULIC", "HYD"),
                                                        MappingDataSet.MapDefaultType(m_mapping,"NO_T.MAINT", "MNT")
                                                    };

                    // The N_T.NODE mapping rows are fetched once and handed to CopyRow for every
                    // node row.
                    DataRow[] currentMappingN_T = m_mapping.MappedRows("N_T.NODE", "", "");

                    // When CreateReader returns null nothing is converted; control passes through
                    // the finally block and the method returns false.
                    if ((dbReader = m_v8Connector.CreateReader()) != null)
                    {
                        m_v8Connector.Open();

                        var fieldProperties = new Dictionary<string, BaseReader.FieldProperty>();

                        // The {0} placeholder is passed together with the table name N_T to
                        // PrepareMapping; the error message further down shows this unformatted
                        // text.
                        string sqlString = "SELECT * FROM {0}";

                        if (dbReader.PrepareMapping("N_T", sqlString, fieldProperties, out Exception ex))
                        {
                            while (dbReader.Read())
                            {
                                ProgressMessage("Converting Node...", System.Drawing.Color.Black, FontStyle.Regular, 0);
                                ProgressNumber(".");

                                try
                                {
                                    // Any failure while reading N_StrangName, such as a value that
                                    // is not a string, leaves node null, so the row is handled
                                    // like one without a group. A value of "-" is also turned into
                                    // null, and other values are trimmed, for example " A1 "
                                    // becomes "A1".
                                    try
                                    {
                                        node = (string)dbReader.GetValue("N_StrangName");
                                        if (!string.IsNullOrEmpty(node))
                                        {
                                            node = node.Trim();
                                            if (node == "-")    // no special identification node is given
                                                node = null;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        node = null;
                                    }

                                    // An empty N_NodeName forces legAndNumber to false; otherwise
                                    // the name is trimmed and the NodeKeyIsLegAndKey setting
                                    // decides.
                                    nodeName = (string)dbReader.GetValue("N_NodeName");
                                    if (string.IsNullOrEmpty(nodeName))
                                    {
                                        legAndNumber = false;
                                    }
                                    else
                                    {
                                        legAndNumber = NodeKeyIsLegAndKey;
                                        nodeName = nodeName.Trim();
                                    }

                                    Node n;
                                    // With a group present, nodeName is replaced by
                                    // N_DigiKanNodeName without trimming, and NodeKeyIsLegAndKey
                                    // is passed directly, whatever the N_NodeName value was.
                                    if (!string.IsNullOrEmpty(node))
                                    {
                                        nodeName = (string)dbReader.GetValue("N_DigiKanNodeName");
                                        currentObject = n = m_project.NewNode(node, nodeName, defaultNodeType, NodeKeyIsLegAndKey); //8.x handling, filled
                                    }
                                    else
                                    {
                                        currentObject = n = m_project.NewNode(null, nodeName, defaultNodeType, legAndNumber);
                                    }

                                    // A node that NewNode reports as not new is skipped
                                    // completely: no columns are copied, nothing is inserted and
                                    // none of the child converters run for it.
                                    if (currentObject.IsNew())
                                    { // row does not already exist
                                        // The dictionary key is the group and name concatenated,
                                        // with a null part adding nothing; group "A" with name
                                        // "12" gives "A12". When a key is already present, the
                                        // node registered first is kept.
                                        if (!string.IsNullOrEmpty(node + nodeName)) //add to dictionary
                                            if (!m_nodes.ContainsKey(node + nodeName))
                                                m_nodes.Add(node + nodeName, n);

                                        // These source columns are excluded from the generic copy;
                                        // the group, name, primary key and sketch are set by hand
                                        // below.
                                        CopyRow(n, "N_T", currentMappingN_T, dbReader, true, new string[] { "N_ID", "N_Project_ID", "N_Mandantor_ID", "N_StrangName", "N_NodeName", "N_Sketch", "N_AutoNumber" });
                                        // Set after CopyRow so that these values win over anything
                                        // the mapping wrote into the same fields.
                                        if (!string.IsNullOrEmpty(node))
                                        {
                                            n.Data.OBJ_AssetNumber = nodeName;
                                            n.Data.OBJ_Group = node;
                                        }
                                        // The cast throws when N_ID is null or not a Guid; the
                                        // per-row catch then logs the row and the node is not
                                        // inserted.
                                        n.PrimaryKey = (Guid)dbReader.GetValue("N_ID"); //8.x handling, required for further references
                                        n.SetTechAsset(m_techAsset);

                                        // Unless objects are renumbered, the source N_Counter
                                        // becomes the sort order and BypassSortOrder is set. When
                                        // N_Counter is null, nothing is set here.
                                        if (!m_renumberObjects)
                                        {
                                            var counter = dbReader.GetValue("N_Counter");
                                            if (counter != null)
                                            {
                                                n["OBJ_SortOrder"] = CoreLib.ToInt(counter);
                                                n.BypassSortOrder = true;
                                            }
                                        }

                                        //Sketch
                                        sketchDocuType = (string)dbReader.GetValue("N_Sketch");
                                        // m_documents is keyed by the sketch file name followed by
                                        // the sketch type code. If no entry is cached, NewDocu
                                        // supplies the document, and it is filled in and inserted
                                        // only when it is new.
                                        if (!string.IsNullOrEmpty(sketchDocuType))
                                        {
                                            Docu docu;
                                            if (m_documents.ContainsKey(sketchDocuType + defaultSketchType[0]))
                                            {
                                                docu = m_documents[sketchDocuType + defaultSketchType[0]];
                                            }
                                            else
                                            {
                                                docu = m_userDatabase.NewDocu(sketchDocuType, null, defaultSketchType[0], false, null);
                                                if (docu.IsNew())
                                                {
                                                    // The document key is the file name without its
                                                    // extension; for "plans\S12.emf" this gives "S12".
                                                    docu.Data.DOC_Key = Path.GetFileNameWithoutExtension(sketchDocuType);
                                                    docu.Data.DOC_CreationDate = DateTime.Today;
                                                    docu.Data.DOC_CreationTime = DateTime.Now;
                                                    docu.Data.DOC_Creator = m_projectOwner;
                                                    docu.Data.DOC_FileType = "EMF";
                                                    docu.Data.DOC_Version = "1.0.0.0";
                                                    docu.Data.DOC_Source = "ValvaRia v8";
                                                    m_userDatabase.Insert(docu);
                                                }
                                            }
                                            // The link between node and document is inserted in
                                            // both cases, whether the document was reused or newly
                                            // created.
                                            m_userDatabase.Insert(n.AddDocument(docu, false));

                                            // The mask takes in every file with the sketch's base
                                            // name and any extension, so "S12.emf" gives "S12.*"
                                            // and companion files are copied as well.
                                            string sketchMask = Path.GetFileNameWithoutExtension(sketchDocuType) + ".*";
                                            string sourcePath = Path.Combine(m_v8SketchPath, sketchMask);
                                            string targetPath = m_v9FileStructure.MiscDocuPath;
                                            // In batch mode an xcopy line is written to the media
                                            // log instead of copying the files. /F lists full
                                            // names, /Y suppresses overwrite prompts, and the
                                            // trailing \* makes xcopy treat the target as file
                                            // names in that folder.
                                            if (m_createCopyBatch)
                                            {
                                                string copyCommand = "xcopy /F /Y \"" + sourcePath + "\" \"" + targetPath + "\\*\"";
                                                m_mediaLogger.WriteText(copyCommand);
                                                m_mediaLogger.WriteNewLine();
                                            }
                                            else
                                                CoreLib.CopyFileUI(sourcePath, targetPath, true, FileAttributes.Normal);
                                        }

                                        // X, Y and Z are used in that order as latitude, longitude
                                        // and height; a null column stays null and is passed to
                                        // ToWKTPoint as such.
                                        object lat = dbReader.GetValue("N_NodeCoord_X");
                                        object lon = dbReader.GetValue("N_NodeCoord_Y");
                                        object heig = dbReader.GetValue("N_NodeCoord_Z");
                                        double? latitude = null, longitude = null, height = null;
                                        if (lat != null) latitude = CoreLib.ToDouble(lat, 4);
                                        if (lon != null) longitude = CoreLib.ToDouble(lon, 4);
                                        if (heig != null) height = CoreLib.ToDouble(heig, 4);

                                        string wkt = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(latitude, longitude, height);
                                        n["OBJ_Shape_WKT"] = wkt;

                                        // The default key is assigned before the insert, so the
                                        // node is stored with its key set.
                                        DefaultNodeKey(n);
                                        m_userDatabase.Insert(n);

                                        // Runs before the commit, so whatever it writes is
                                        // committed together with the node.
                                        ConvertUp("N_T", "JOB", dbReader, m_job);

                                        // This first commit stores the node before any child
                                        // objects are created. If it fails, the error is logged,
                                        // the work is rolled back and no children are converted.
                                        m_userDatabase.Commit();

                                        if (m_userDatabase.CurrentState.Executed)
                                        {
                                            ConvertBuilding("N_T", defaultBuildingType, dbReader, n);

                                            //Cover, Parts
                                            m_nodePartCntr = 1;
                                            ConvertNC_T(defaultCoverType, n);
                                            foreach (string type in defaultNodePartType)
                                                ConvertPart("N_T", type, dbReader, n);

                                            if (!string.IsNullOrEmpty(m_originMarker))
                                                n.Data.OBJ_Spare10 = m_originMarker;

                                            //Entries
                                            m_nodeEntryCntr = 1;
                                            ConvertNE_T(defaultEntryType, n);

                                            //FlowInfo if available
                                            ConvertNF_T("FLU", n);

                                            //Inspections
                                            ConvertNI_T(defaultInspectType, defaultDocuType, taloceCodetablenType, historyType, ncodetablenType, defaultNodePartType, n, "Nod", nodeName, dbReader);

                                            //History
                                            CreateHistory("N_T", historyType[0], dbReader, n);

                                            // The second commit covers everything the child
                                            // converters inserted or updated. If it fails, the
                                            // error is logged and the work is rolled back; Clear
                                            // runs in both cases.
                                            m_userDatabase.Commit();

                                            if (m_userDatabase.CurrentState.Executed == false)
                                            {
                                                WriteErrorText("Cannot update node or inspection: [$ERR:" + m_userDatabase.CurrentState.Dump("\r\n") + "]!", null);
                                                m_userDatabase.Rollback();
                                            }
                                            m_userDatabase.Clear();
                                        }
                                        else
                                        {
                                            WriteErrorText("Cannot update node: [$ERR:" + m_userDatabase.CurrentState.Dump("\r\n") + "]!", null);
                                            m_userDatabase.Rollback();
                                        }
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    // Logs the failure with the current object and database state
                                    // and lets the loop continue with the next row; the user
                                    // database is not rolled back here.
                                    WriteErrorText("ConvertN_T()", currentObject, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                }
                                ProgressMessage("\n", System.Drawing.Color.Black, FontStyle.Regular, 0);
                            }

                            // Setting dbReader to null keeps the finally block from disposing the
                            // reader a second time.
                            dbReader.Dispose(); dbReader = null;
                            m_v8Connector.Close();

                            return true;
                        }
                        else
                        {
                            dbReader.Dispose();
                            // The exception is caught by the outer catch, logged, and the method
                            // returns false.
                            throw new Exception("$ERR: DataReader for [" + sqlString + "]\n-> " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorText("ConvertN_T()", currentObject, m_userDatabase.CurrentState, ex, m_userDatabase);
                }
                finally
                {
                    // The finally block runs on every path, including the return true above, so
                    // the connector is closed and "Done" is reported each time.
                    dbReader?.Dispose();
                    m_v8Connector.Close();
                    ProgressMessage("...Done\n", System.Drawing.Color.Black, FontStyle.Regular, 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the NC_T rows of one node ordered by NC_Number. For each row it updates the cover
        /// part found by node, type and key, or creates a new one. Returns true after all rows were
        /// read; it returns false when the conversion is off, the node is invalid, no
        /// NC_T.NODPART.COV mapping exists, the reader is null, or an exception occurs.
        /// </summary>
        private bool ConvertNC_T(string[] defaultType, Node node)
        {
            if (m_convertNC_T && node.IsValid())
            {
                string currentMapping = "NODPART.COV";
                ProgressMessage("...", System.Drawing.Color.Black, FontStyle.Regular, 0);
                BaseObjects currentObject = null;
                BaseReader dbReader = null;
                try
                {
                    // The part key is the node's key, or the node's primary key as text when the
                    // key is empty; the same key is used for every row of this node.
                    string partKey = node.Data.OBJ_Key;
                    if (string.IsNullOrEmpty(partKey))
                        partKey = node.PrimaryKey.ToString();

                    DataRow[] currentMappingNC_T = m_mapping.MappedRows("NC_T." + currentMapping, "", "");
                    // Without mapping rows for the cover nothing is read and the method returns
                    // false.
                    if (currentMappingNC_T.Length > 0)
                    {
                        if ((dbReader = m_v8Connector.CreateReader()) != null)
                        {
                            var fieldProperties = new Dictionary<string, BaseReader.FieldProperty>();

                            string sqlString;
                            // For an Oracle source the Guid is wrapped in square brackets and the
                            // whole statement, including the Guid's hex digits, is upper-cased.
                            if (m_sourceIsOracle)
                                sqlString = CoreLib.UCase("SELECT * FROM {0} WHERE (NC_Node_ID = '[" + node.PrimaryKey.ToString() + "]') ORDER BY NC_Number");
                            else
                                sqlString = "SELECT * FROM {0} WHERE (NC_Node_ID = '" + node.PrimaryKey.ToString() + "') ORDER BY NC_Number";

                            if (dbReader.PrepareMapping("NC_T", sqlString, fieldProperties, out Exception ex))
                            {
                                while (dbReader.Read())
                                {
                                    ProgressNumber(".");

                                    try
                                    {
                                        bool update = true;
                                        // Whether an existing part was found decides the flag
                                        // passed to CopyRow and whether the part is updated or
                                        // inserted.
                                        BaseObjects nodePart = m_userDatabase.FindNodePartByNodeAndTypeAndKey(node.PrimaryKey, defaultType[0], partKey);
                                        if (nodePart.IsFound() == false)
                                        {
                                            update = false;
                                            nodePart = node.NewPart(partKey, defaultType[0], m_seekFirst);
                                        }
                                        currentObject = nodePart;
                                        if (nodePart.IsValid())
                                        {
                                            // Only a new part takes its primary key from NC_ID,
                                            // and only when CopyRow returns a positive result; an
                                            // existing part keeps its own key.
                                            if (CopyRow(nodePart, currentMapping, currentMappingNC_T, dbReader, !update, new string[] { "NC_ID", "NC_Node_ID", "NC_AutoNumber", "NC_Counter" }) > 0)
                                                if (!update)
                                                    nodePart.PrimaryKey = (Guid)dbReader.GetValue("NC_ID");
                                            
                                            // The sort order is overwritten from the running
                                            // counter for new and updated parts alike.
                                            nodePart.BypassSortOrder = true;
                                            (nodePart as NodePart).Data.NOP_SortOrder = m_nodePartCntr++;

                                            if (update)
                                                m_userDatabase.Update(nodePart);
                                            else
                                                m_userDatabase.Insert(nodePart);
                                        }
                                    }
                                    catch (Exception ex1)
                                    {
                                        WriteErrorText("ConvertNC_T()", currentObject, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                    }
                                }

                                dbReader.Dispose(); dbReader = null;
                                return true;
                            }
                            else
                            {
                                dbReader.Dispose();
                                throw new Exception("$ERR: DataReader for [" + sqlString + "]\n-> " + ex.Message);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure, disposes any open reader and falls through to return
                    // false.
                    WriteErrorText("ConvertNC_T()", currentObject, m_userDatabase.CurrentState, ex, m_userDatabase);
                    dbReader?.Dispose();
                }
            }
            return false;
        }


        /// <summary>
        /// Creates one entry per NE_T row of the node. Entries that NewEntry reports as not new are
        /// skipped. Returns true after all rows were read, and false when the conversion is off,
        /// the reader is null or an exception occurs.
        /// </summary>
        private bool ConvertNE_T(string[] defaultType, Node node)
        {
            if (m_convertNE_T)
            {
                ProgressMessage("...", System.Drawing.Color.Black, FontStyle.Regular, 0);
                BaseObjects currentObject = null;
                BaseReader dbReader = null;
                try
                {
                    {
                        string nodeKey;
                        {
                            DataRow[] currentMappingNE_T = m_mapping.MappedRows("NE_T.NODENTRY", "", "");

                            if ((dbReader = m_v8Connector.CreateReader()) != null)
                            {
                                var fieldProperties = new Dictionary<string, BaseReader.FieldProperty>();

                                string sqlString;
                                if (m_sourceIsOracle)
                                    sqlString = CoreLib.UCase("SELECT * FROM {0} WHERE (NE_Node_ID = '[" + node.PrimaryKey.ToString() + "]')");
                                else
                                    sqlString = "SELECT * FROM {0} WHERE (NE_Node_ID = '" + node.PrimaryKey.ToString() + "')";

                                if (dbReader.PrepareMapping("NE_T", sqlString, fieldProperties, out Exception ex))
                                {
                                    while (dbReader.Read())
                                    {
                                        ProgressNumber(".");

                                        try
                                        {
                                            // Read again for every row, but it is the same node
                                            // key each time.
                                            nodeKey = node.Data.OBJ_Key;

                                            NodeEntry nodeEntry;
                                            currentObject = nodeEntry = node.NewEntry(nodeKey, defaultType[0], m_seekFirst);
                                            if (nodeEntry.IsNew())
                                            {
                                                // The primary key is set and the entry inserted only
                                                // when CopyRow returns a positive result; otherwise
                                                // the new entry is dropped.
                                                if (CopyRow(nodeEntry, "NODENTRY", currentMappingNE_T, dbReader, true, new string[] { "NE_ID", "NE_Node_ID", "NE_EntryNumber", "NE_AutoNumber","NE_Counter" }) > 0)
                                                {
                                                    nodeEntry.PrimaryKey = (Guid)dbReader.GetValue("NE_ID");
                                                    // Without a section ID, the first non-empty value of
                                                    // section name, flow-from and flow-to is kept for
                                                    // ConnectEntries. For example, an empty name and a
                                                    // flow-from of "S-7" store "S-7".
                                                    if (dbReader.GetValue("NE_Section_ID") == null)
                                                    {
                                                        string section = (string)dbReader.GetValue("NE_SectionName");
                                                        if (string.IsNullOrEmpty(section))
                                                            section = (string)dbReader.GetValue("NE_FlowFrom");
                                                        if (string.IsNullOrEmpty(section))
                                                            section = (string)dbReader.GetValue("NE_FlowTo");
                                                        if (!string.IsNullOrEmpty(section))
                                                            m_entries.Add(nodeEntry.PrimaryKey, section);
                                                    }

                                                    nodeEntry.BypassSortOrder = true;
                                                    // The running counter gives entries the sort orders
                                                    // 1, 2, 3 and so on within the current node.
                                                    nodeEntry.Data.NOE_SortOrder = m_nodeEntryCntr++;

                                                    m_userDatabase.Insert(nodeEntry);
                                                }
                                            }
                                        }
                                        catch (Exception ex1)
                                        {
                                            WriteErrorText("ConvertNE_T()", currentObject, m_userDatabase.CurrentState, ex1, m_userDatabase);
                                        }
                                    }

                                    dbReader.Dispose(); dbReader = null;
                                    return true;
                                }
                                else
                                {
                                    dbReader.Dispose();
                                    throw new Exception("$ERR: DataReader for [" + sqlString + "]\n-> " + ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorText("ConvertNE_T()", currentObject, m_userDatabase.CurrentState, ex, m_userDatabase);
                    dbReader?.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// For each pending entry, looks up a section whose key equals the stored text and, when
        /// both the section and the entry are found, sets the entry's section reference and updates
        /// it. Unmatched pairs are left unchanged, and a single commit stores all updates. It has
        /// to run after both the sections and the entries are in the database.
        /// </summary>
        private void ConnectEntries()
        {
            foreach (var row in m_entries)
            {
                Section section = m_userDatabase.FindSectionByKey(row.Value);
                if (section.IsFound())
                {
                    NodeEntry e = m_userDatabase.FindNodeEntryByPK(row.Key);
                    if (e.IsFound())
                    {
                        e.Data.NOE_Section_REF = section.PrimaryKey;
                        m_userDatabase.Update(e);
                    }
                }
            }
            m_userDatabase.Commit();
        }

    }
}
