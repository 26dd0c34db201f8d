/*
 * Converts two tables from the v8 source database into the v9 model. ConvertC_T reads every C_T
 * row and maps its type text to a participant type code. It splits the location into zip code and
 * city, and inserts a participant only when no participant with its built key exists yet.
 * ConvertDR_T reads DR_T and creates a drawing document for each row whose file name NewDocu
 * reports as new. It packs that row's sizing fields into an XML memo, records the document in
 * m_drawings, and either copies the matching files or writes xcopy lines to the media log. Each
 * method opens m_v8Connector on its own, logs a failing row and moves on, and turns a failed
 * mapping or other outer error into a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Data.Common;

using System.Windows.Forms;
using System.Drawing;

using TORLATIX.Core;

using TORLATIX.Core.DB;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;

using System.IO;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        /// <summary>
        /// Returns true only when the whole C_T table was read. It returns false when the switch is
        /// off, metaDatabase is null, no reader is created, or an outer exception was logged. When
        /// toGlobal is false, it also remembers the keys of the first inserted client, contractor
        /// and manager.
        /// </summary>
        private bool ConvertC_T(MetaDatabase metaDatabase, bool toGlobal)
        {
            if (!m_convertC_T)
                return false;

            if (metaDatabase == null)
                return false;

            BaseObjects obj = null;
            BaseReader dr = null;

            try
            {
                string key;
                string customerStreet = null;
                string customerType;
                bool isMandator = false;

                // These are the mapping rows for the C_T.PARTICIPANT target; CopyRow uses them to
                // move mapped source columns onto participant fields.
                DataRow[] drRows = m_mapping.MappedRows("C_T.PARTICIPANT", "", "");
                dr = m_v8Connector.CreateReader();
                if (dr != null)
                {
                    m_v8Connector.Open();

                    Dictionary<string, BaseReader.FieldProperty> reqFields = new Dictionary<string, BaseReader.FieldProperty>();
                    // The {0} placeholder is handed to PrepareMapping together with the table name
                    // C_T; reqFields starts empty.
                    string request = "SELECT * FROM {0}";

                    // On failure the out exception's message goes into the exception thrown after
                    // this block, which the outer catch logs before returning false.
                    if (dr.PrepareMapping("C_T", request, reqFields, out var ex))
                    {
                        string name;
                        string type;
                        string location;
                        string zipCode;
                        string city;

                        ProgressMessage("Converting Participant...", Color.Black, FontStyle.Regular, 0);
                        ProgressNumber(".");

                        while (dr.Read())
                        {
                            try
                            {
                                name = (string)dr.GetValue("C_Name");
                                if (string.IsNullOrEmpty(name))
                                    name = "<not defined>";

                                customerStreet = (string)dr.GetValue("C_Street");

                                // Reset for every row so that a manager row does not leave the
                                // flag set for the rows after it.
                                isMandator = false;
                                // A null type becomes an empty string, and the result is
                                // upper-cased and trimmed. For example, "Manager " becomes
                                // MANAGER, which gives type MAN and sets the mandator flag. Any
                                // other text takes the default type that MapDefaultType returns
                                // for C_T.PARTICIPANT, with UKN passed in.
                                customerType = ((dr.GetValue("C_Type"))?.ToString() ?? "").ToUpperInvariant().Trim();
                                switch (customerType)
                                {
                                    case "CLIENT": // Client
                                        if (string.IsNullOrEmpty(name))
                                            name = Translation.Txt(CLASS_NAME, "TxtClientName", "Client");
                                        type = "CLI";
                                        break;
                                    case "CONTRACTOR": // Contractor
                                        if (string.IsNullOrEmpty(name))
                                            name = Translation.Txt(CLASS_NAME, "TxtContractorName", "Contractor");
                                        type = "CON";
                                        break;
                                    case "MANAGER": // Manager
                                        if (string.IsNullOrEmpty(name))
                                            name = Translation.Txt(CLASS_NAME, "TxtManagerName", "Manager");
                                        type = "MAN";
                                        isMandator = true;
                                        break;
                                    default: // Unknown
                                        if (string.IsNullOrEmpty(name))
                                            name = Translation.Txt(CLASS_NAME, "TxtUnknownName", "Unknown");
                                        type = MappingDataSet.MapDefaultType(m_mapping, "C_T.PARTICIPANT", "UKN");
                                        break;
                                }

                                // Both parts are reset first so that an empty location leaves zip
                                // code and city null instead of keeping the previous row's values.
                                location = (string)dr.GetValue("C_Location");
                                zipCode = null;
                                city = null;
                                if (!string.IsNullOrEmpty(location))
                                {
                                    // The part before the space is kept as the zip code only if
                                    // IsNumeric accepts it. The city part is kept either way.
                                    zipCode = CoreLib.LeftOf(location, " ").Trim();
                                    if (!CoreLib.IsNumeric(zipCode))
                                        zipCode = null;
                                    city = CoreLib.RightOf(location, " ").Trim();
                                }

                                Participant participant;
                                // The fresh Guid is only a starting key: after CopyRow the primary
                                // key is replaced by the source C_ID, so inserted participants
                                // keep their source ids. If C_ID is not a Guid, the cast throws,
                                // the row catch logs it, and the row is skipped.
                                obj = participant = metaDatabase.NewParticipant(null, Guid.NewGuid().ToString(), null, null, type, false);
                                if (BaseObjects.IsValid(participant))
                                {
                                    // The listed columns are left out of CopyRow because this
                                    // method handles them itself: the id, type, name, street and
                                    // location.
                                    CopyRow(participant, "C_T", drRows, dr, true, "C_ID", "C_Type", "C_Name", "C_Street", "C_Location");

                                    participant.PrimaryKey = (Guid)dr.GetValue("C_ID");


                                    // Special mapping keys are dot-separated with at least five
                                    // parts. The third part must equal the upper-cased type, and
                                    // the fourth part names the source column whose value is
                                    // stored under that key. A later matching row overwrites the
                                    // value stored by an earlier one.
                                    for (int i = 0; i < m_quuSpecialMapping.Count; i++)
                                    {
                                        string mapName = m_quuSpecialMapping.ElementAt(i).Key;
                                        if (mapName.StartsWith("C_T."))
                                        {
                                            string[] parts = mapName.Split('.');
                                            if (parts.Length > 4 && parts[2] == customerType)
                                            {
                                                // store value to further processing
                                                m_quuSpecialMapping[mapName] = dr.GetValue(parts[3]);
                                            }
                                        }
                                    }

                                    // Name, street and city are assigned after CopyRow, so
                                    // BuildKey sees these values.
                                    participant.Data.P_Name1 = name;
                                    participant.Data.P_Address1 = customerStreet;
                                    participant.Data.P_City = city;

                                    // If a participant with the same key already exists, the row
                                    // is skipped: nothing is inserted and no Guid is remembered.
                                    key = participant.Data.BuildKey();
                                    if (!BaseObjects.IsFound(metaDatabase.FindParticipantByKey(key)))
                                    {
                                        // Language and country fall back to the project's values
                                        // only when the source left them empty.
                                        if (string.IsNullOrEmpty(participant.Data.P_Language))
                                            participant.Data.P_Language = m_project.Data.PRJ_Language;
                                        if (string.IsNullOrEmpty(participant.Data.P_Country))
                                            participant.Data.P_Country = m_project.Data.PRJ_Country;
                                        participant.Data.BuildDisplay();
                                        participant.Data.P_ZipCode = zipCode;
                                        participant.Data.P_IsMandator = isMandator;
                                        // Each participant is inserted and committed on its own. A
                                        // failed commit is logged with the dumped state and rolled
                                        // back, so the next row starts from a clean state.
                                        metaDatabase.Insert(participant, 1);

                                        metaDatabase.Commit(true, false);
                                        if (!metaDatabase.CurrentState.Executed)
                                        {
                                            WriteErrorText("Cannot update participant: [$ERR:" + metaDatabase.CurrentState.Dump("\r\n") + "]!", null);
                                            metaDatabase.Rollback(null);
                                        }
                                        else if (!toGlobal)
                                        {
                                            // Only the first client, contractor and manager
                                            // inserted are remembered. Later rows of the same type
                                            // leave the stored Guid as it is, and a global import
                                            // stores none.
                                            if (!m_clientGuid.HasValue && customerType == "CLIENT")
                                            {
                                                // Because of the else-if chain, each branch only
                                                // fills a Guid that is still unset for its own type.
                                                m_clientGuid = participant.PrimaryKey;
                                            }
                                            else if (!m_contractorGuid.HasValue && customerType == "CONTRACTOR")
                                            {
                                                m_contractorGuid = participant.PrimaryKey;
                                            }
                                            else if (!m_managerGuid.HasValue && customerType == "MANAGER")
                                            {
                                                m_managerGuid = participant.PrimaryKey;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                                // A row failure is logged with the participant being built, and
                                // the loop continues with the next row.
                                WriteErrorText("ConvertC_T()", obj, metaDatabase.CurrentState, ex2, metaDatabase);
                            }
                            // One newline is written per row, whether the row succeeded or failed.
                            ProgressMessage("\n", Color.Black, FontStyle.Regular, 0);
                        }

                        // The reader is disposed and the connection closed here on the success
                        // path; otherwise the finally block below does it.
                        dr.Dispose();
                        dr = null;
                        m_v8Connector.Close();
                        return true;
                    }
                    throw new Exception("$ERR: DataReader for [" + request + "]\n-> " + ex.Message);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Logs errors from reader creation, mapping and connection handling; control then
                // reaches the final return false.
                WriteErrorText("ConvertC_T()", obj, metaDatabase.CurrentState, ex, metaDatabase);
            }
            finally
            {
                // On the success path dr was already set to null, so the reader is not disposed
                // twice. "...Done" is printed on every exit from the try block.
                if (dr != null)
                {
                    dr.Dispose();
                    m_v8Connector.Close();
                }
                ProgressMessage("...Done\n", Color.Black, FontStyle.Regular, 0);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the whole DR_T table was read. Drawings go into m_userDatabase,
        /// and m_drawings is filled with each new document keyed by its source DR_ID.
        /// </summary>
        private bool ConvertDR_T()
        {
            if (!m_convertDR_T)
                return false;

            BaseObjects obj = null;
            BaseReader dr = null;

            try
            {
                string fileName;

                Docu document;

                // These are the mapping rows for the DR_T.DOCU target, used by CopyRow below.
                DataRow[] drRows = m_mapping.MappedRows("DR_T.DOCU", "", "");
                dr = m_v8Connector.CreateReader();
                if (dr != null)
                {
                    m_v8Connector.Open();

                    Dictionary<string, BaseReader.FieldProperty> reqFields = new Dictionary<string, BaseReader.FieldProperty>();
                    string request = "SELECT * FROM {0}";

                    if (dr.PrepareMapping("DR_T", request, reqFields, out var ex))
                    {
                        ProgressMessage("Converting Drawing...", Color.Black, FontStyle.Regular, 0);
                        ProgressNumber(".");


                        while (dr.Read())
                        {
                            try
                            {
                                // Rows with a null or empty file name are skipped entirely.
                                fileName = (string)dr.GetValue("DR_FileName");

                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    // The document is created from the file name with type DRA and
                                    // the m_seekFirst setting. Only a document that IsNew reports
                                    // as new is converted; otherwise the row produces nothing and
                                    // no files are copied.
                                    obj = document = m_userDatabase.NewDocu(fileName, null, "DRA", m_seekFirst, null);
                                    if (BaseObjects.IsNew(document))
                                    {
                                        // DR_ID and DR_AutoNumber are left out of CopyRow; DR_ID
                                        // becomes the primary key on the next line.
                                        CopyRow(document, "DR_T", drRows, dr, true, "DR_ID", "DR_AutoNumber");

                                        document.PrimaryKey = (Guid)dr.GetValue("DR_ID");
                                        // The key is the file name without its extension, so
                                        // PLAN_01.dwg gives PLAN_01.
                                        document.Data.DOC_Key = Path.GetFileNameWithoutExtension(fileName);
                                        // Creation date, creator and file type are defaults that
                                        // only fill gaps left by the mapping. Version and source
                                        // are always overwritten.
                                        if (!document.Data.DOC_CreationDate.HasValue)
                                            document.Data.DOC_CreationDate = DateTime.Today;
                                        if (string.IsNullOrEmpty(document.Data.DOC_Creator))
                                            document.Data.DOC_Creator = m_projectOwner;
                                        if (string.IsNullOrEmpty(document.Data.DOC_FileType))
                                            document.Data.DOC_FileType = "DRW";
                                        document.Data.DOC_Version = "1.0.0.0";
                                        document.Data.DOC_Source = "ValvaRia v8";

                                        // The sizing, grid, paper and scale columns are read as
                                        // strings and serialized with ObjectToXml into the
                                        // document memo.
                                        Business.XML.DrawingMetaData metaData = new Business.XML.DrawingMetaData();
                                        metaData.PortWithCM = (string)dr.GetValue("DR_PortWidthCM");
                                        metaData.PortHeightCM = (string)dr.GetValue("DR_PortHeightCM");
                                        metaData.LandWithCM = (string)dr.GetValue("DR_LandWidthCM");
                                        metaData.LandHeightCM = (string)dr.GetValue("DR_LandHeightCM");
                                        metaData.PortWithInch = (string)dr.GetValue("DR_PortWidthInch");
                                        metaData.PortHeightInch = (string)dr.GetValue("DR_PortHeightInch");
                                        metaData.LandWithInch = (string)dr.GetValue("DR_LandWidthInch");
                                        metaData.LandHeightInch = (string)dr.GetValue("DR_LandHeightInch");
                                        metaData.SymbolWidthCM = (string)dr.GetValue("DR_SymbolWidthCM");
                                        metaData.SymbolHeightCM = (string)dr.GetValue("DR_SymbolHeightCM");
                                        metaData.SymbolWidthInch = (string)dr.GetValue("DR_SymbolWidthInch");
                                        metaData.SymbolHeightInch = (string)dr.GetValue("DR_SymbolHeightInch");
                                        metaData.MHWidth = (string)dr.GetValue("DR_MHWidth");
                                        metaData.MHHeight = (string)dr.GetValue("DR_MHHeight");
                                        metaData.Unit = (string)dr.GetValue("DR_Unit");
                                        metaData.ShowGrid = (string)dr.GetValue("DR_ShowGrid");
                                        metaData.AlignGrid = (string)dr.GetValue("DR_AlignGrid");
                                        metaData.PaperA4 = (string)dr.GetValue("DR_PaperA4");
                                        metaData.LayoutPort = (string)dr.GetValue("DR_LayoutPort");
                                        metaData.Scale = (string)dr.GetValue("DR_Scale");
                                        document.Data.DOC_Memo = CoreLib.ObjectToXml(metaData);

                                        // The document is recorded here before the commit below.
                                        // It stays recorded even if that commit fails and is
                                        // rolled back.
                                        m_drawings.Add(document.PrimaryKey, document);

                                        m_userDatabase.Insert(document, 1);
                                        m_userDatabase.Commit(true, false);
                                        // A failed commit is logged and rolled back, but the file
                                        // copy below still runs for this row.
                                        if (!m_userDatabase.CurrentState.Executed)
                                        {
                                            WriteErrorText("Cannot update document: [$ERR:" + m_userDatabase.CurrentState.Dump("\r\n") + "]!", null);
                                            m_userDatabase.Rollback(null);
                                        }

                                        // The search pattern matches the base name with any
                                        // extension. For example, PLAN_01.dwg becomes PLAN_01.*,
                                        // so every file in m_v8DrawingPath with that base name is
                                        // copied to the misc document folder.
                                        string searchFileName = Path.GetFileNameWithoutExtension(fileName) + ".*";
                                        string sourceFile = Path.Combine(m_v8DrawingPath, searchFileName);
                                        string destinationFile = m_v9FileStructure.MiscDocuPath;
                                        // In batch mode nothing is copied; one xcopy line per
                                        // drawing is written to the media log. /F lists the copied
                                        // files and /Y suppresses overwrite prompts.
                                        if (m_createCopyBatch)
                                        {
                                            string copyCmd = "xcopy /F /Y \"" + sourceFile + "\" \"" + destinationFile + "\\*\"";
                                            m_mediaLogger.WriteText(copyCmd);
                                            m_mediaLogger.WriteNewLine();
                                        }
                                        else
                                        {
                                            // Otherwise the files matching the mask are copied
                                            // straight away.
                                            CoreLib.CopyFileMask(sourceFile, destinationFile, true, FileAttributes.Normal, 2);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                                // A row failure is logged against the document being built, and
                                // the loop continues.
                                WriteErrorText("ConvertDR_T()", obj, m_userDatabase.CurrentState, ex2, m_userDatabase);
                            }
                            ProgressMessage("\n", Color.Black, FontStyle.Regular, 0);
                        }

                        // On the success path the reader is disposed and the connection closed
                        // here; dr is cleared so the finally block skips both.
                        dr.Dispose();
                        dr = null;
                        m_v8Connector.Close();
                        return true;
                    }
                    else
                        throw new Exception("$ERR: DataReader for [" + request + "]\n-> " + ex.Message);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Logs a mapping failure or any other error outside the row loop; the method then
                // returns false.
                WriteErrorText("ConvertDR_T()", obj, m_userDatabase.CurrentState, ex, m_userDatabase);
            }
            finally
            {
                // Releases the reader and closes the connection when an exception left them open.
                if (dr != null)
                {
                    dr.Dispose();
                    m_v8Connector.Close();
                }
                ProgressMessage("...Done\n", Color.Black, FontStyle.Regular, 0);
            }
            return false;
        }
    }
}
