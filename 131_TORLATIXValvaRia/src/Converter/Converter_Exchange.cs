/*
 * Moves mapped V8 record values into V9 objects and creates the objects that receive them. CopyRow
 * does the field work: for each mapping row it reads one or more reader columns, optionally joins
 * and substitutes them, then writes the result into the destination using a type rule, and returns
 * how many counted fields it wrote. ConvertBuilding, ConvertPart, ConvertOperator and
 * ConvertEquipment look up mapping rows by a "source.target" name, create a V9 object, call
 * CopyRow and save only when it counted at least one field. ConvertMediaFile also copies the media
 * files themselves or writes xcopy lines. Operators and equipment are deduplicated through the
 * class dictionaries, and ConvertPart advances the shared sort counter.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter
    {
        #region Exchange V8/V9 Section data

        /// <summary>
        /// V8 <-> V9, Exchange V8Section Using Fileds: From-To Section
        /// </summary>
        private void Exchange(Section section)
        {
            // Any exception is swallowed, and pairs already swapped before it stay swapped.
            try
            {
                // One untyped temporary keeps each From value while it is overwritten, and is cast
                // back to the field's type; swapping all five pairs means a second call restores
                // the original section.
                Object x;

                x = section.Data.OBJ_FromNode_REF;
                section.Data.OBJ_FromNode_REF = section.Data.OBJ_ToNode_REF;
                section.Data.OBJ_ToNode_REF = (Guid?)x;

                x = section.Data.OBJ_FromNodeDepth;
                section.Data.OBJ_FromNodeDepth = section.Data.OBJ_ToNodeDepth;
                section.Data.OBJ_ToNodeDepth = (decimal?)x;

                x = section.Data.OBJ_FromLocation_REF;
                section.Data.OBJ_FromLocation_REF = section.Data.OBJ_ToLocation_REF;
                section.Data.OBJ_ToLocation_REF = (Guid?)x;

                x = section.Data.OBJ_FromPoint_REF;
                section.Data.OBJ_FromPoint_REF = section.Data.OBJ_ToPoint_REF;
                section.Data.OBJ_ToPoint_REF = (Guid?)x;

                x = section.Data.OBJ_FromMap;
                section.Data.OBJ_FromMap = section.Data.OBJ_ToMap;
                section.Data.OBJ_ToMap = (String)x;
            }
            catch
            {
            }
        }

        #endregion

        #region Connect Participants to V9 Objects

        /// <summary>
        /// Creates and inserts a participant link for connectTo, chosen by its exact runtime type;
        /// Type.Equals does not match subclasses. Nothing happens when connectTo is not valid or
        /// participant is null, and for any unlisted type px stays null and nothing is inserted.
        /// </summary>
        private void ConnectParticipantPX(BaseObjects connectTo, Guid? participant, String asType)
        {
            if ((BaseObjects.IsValid(connectTo)) && (participant.HasValue))
            {
                BaseObjects px = null;
                Type type = connectTo.GetType();

                if (type.Equals(typeof(Project)))
                {
                    px = m_userDatabase.NewProjectPX(connectTo.PrimaryKey, participant.Value, asType);
                }
                else if (type.Equals(typeof(Job)))
                {
                    px = m_userDatabase.NewJobPX(connectTo.PrimaryKey, participant.Value, asType);
                }
                else if (type.Equals(typeof(SecInspection)))
                {
                    // Inspections and reports use the same NewSecPX or NewNodePX call; only the
                    // fixed Guid argument differs between them.
                    px = m_userDatabase.NewSecPX(new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"), connectTo.PrimaryKey, participant.Value, asType);
                }
                else if (type.Equals(typeof(NodeInspection)))
                {
                    px = m_userDatabase.NewNodePX(new Guid("484D74EF-8253-441B-986D-482D227DC080"), connectTo.PrimaryKey, participant.Value, asType);
                }
                else if (type.Equals(typeof(SecReport)))
                {
                    px = m_userDatabase.NewSecPX(new Guid("09485659-6D8A-4B97-BE89-04A261036ADB"), connectTo.PrimaryKey, participant.Value, asType);
                }
                else if (type.Equals(typeof(NodeReport)))
                {
                    px = m_userDatabase.NewNodePX(new Guid("D07501EA-6AE8-4FB0-BD72-811BFCC2666E"), connectTo.PrimaryKey, participant.Value, asType);
                }

                // Guards the insert for unlisted types and for factory calls that return no valid
                // object.
                if (BaseObjects.IsValid(px))
                {
                    m_userDatabase.Insert(px);
                }
            }
        }

        #endregion

        #region Copy (Substituted) V8 Fields into V9 Fields

        /// <summary>
        /// Writes each mapping row's source value into destination and returns the number of rows
        /// written whose first source column does not start with "_". Names in exceptions are
        /// skipped, compared case-insensitively with the first source column. Every row has its own
        /// try, so one failing mapping is logged and the remaining rows still run.
        /// </summary>
        private Int32 CopyRow(BaseObjects destination, String srcTable, DataRow[] mappedRows, TORLATIX.Data.BaseReader reader, Boolean overwrite = true, params String[] exceptions)
        {
            // DefaultType --> wird über den Mapping Code geprüft !!

            String[] srcFields = null;
            // The "n/a" placeholders, reset for every row, let an error message show how far the
            // row got before it failed.
            Object srcValue = "n/a";
            Object[] srcValues = null;
            String dstField = "n/a";
            Object setValue = "n/a";
            String dstType = "n/a";
            Int32 written = 0;

            foreach (DataRow row in mappedRows)
            {
                srcFields = new String[] { "n/a" };
                srcValue = "n/a";
                dstField = "n/a";
                setValue = "n/a";
                dstType = "n/a";
                try
                {
                    // V8Column may join several reader columns with '+', e.g. "A+B+C" gives three
                    // names; a null column becomes empty and the row is skipped.
                    srcFields = (row["V8Column"] as String ?? String.Empty).Split('+');
                    // Rows are skipped before any reader access when the first source is empty, is
                    // _DefaultType or is listed in exceptions, or when V9Column is empty, starts
                    // with ';' or is JOB_KEY.
                    if ((srcFields.Length == 0) || (String.IsNullOrEmpty(srcFields[0]))) continue;
                    if (srcFields[0].Equals("_DefaultType", StringComparison.OrdinalIgnoreCase)) continue;
                    if (exceptions.FirstOrDefault(r => srcFields[0].Equals(r, StringComparison.OrdinalIgnoreCase)) != null) continue;
                    dstField = row["V9Column"] as String;
                    if (String.IsNullOrEmpty(dstField) || dstField.StartsWith(";")) continue;
                    if (dstField?.ToUpper() == "JOB_KEY")
                        continue;

                    // Underscore-prefixed sources are still written but are left out of the
                    // returned count.
                    Boolean logInfo = !srcFields[0].StartsWith("_");
                    String defaultValue = row["V9Default"] as String;
                    String substitute = row["V9Substitute"] as String;

                    #region Set setValue as V8 data depending on fields combination

                    // Additive mode needs several source columns and a substitute starting with
                    // '+'; the columns are concatenated, and only one of them goes through the
                    // substitution.
                    if ((srcFields.Length > 1) && (substitute?.StartsWith("+") ?? false))
                    {
                        //------------------------------------------------------------------
                        // Additive Field Content
                        //------------------------------------------------------------------
                        srcValue = reader.GetValue(srcFields[0]);
                        srcValues = new Object[srcFields.Length - 1];
                        for (var i = 0; i < srcFields.Length - 1; i++)
                        {
                            srcValues[i] = reader.GetValue(srcFields[i + 1]);
                        }

                        // The number of '+' signs picks the substituted column: "++X" splits into
                        // "", "", "X", so endIdx is 2 and column index 1 (srcValues[0]) is
                        // substituted while the others are appended raw; "+X" gives endIdx 1 and
                        // substitutes the first column.
                        Int32 endIdx = substitute.Split('+').Length - 1; 
                        substitute = substitute.Replace("+", "");

                        // A default of "!!" is replaced by the raw text of the column being
                        // substituted, so DefaultFN receives the untranslated source value as its
                        // default.
                        if ((!String.IsNullOrEmpty(substitute)) && (defaultValue == "!!"))
                        {
                            // endIdx 1 reads srcValue; any larger endIdx reads srcValues[endIdx -
                            // 2], the same column the loop substitutes at i = endIdx - 1.
                            defaultValue = ((endIdx == 1) ? srcValue : srcValues[endIdx - 2])?.ToString() ?? "";
                        }

                        // Pieces are joined with no separator, e.g. "AB" and "12" give "AB12";
                        // null pieces add nothing.
                        setValue = "";
                        for (var i = 0; i < srcFields.Length; i++)
                        {
                            if ((i == 0) && (endIdx == 1))
                            {
                                setValue += DefaultFN(m_mapping.SubstituteTo(substitute, srcValue), defaultValue)?.ToString();
                            }
                            else if (i == endIdx - 1)
                            {
                                setValue += DefaultFN(m_mapping.SubstituteTo(substitute, srcValues[i - 1]), defaultValue)?.ToString();
                            }
                            else if (i == 0)
                            {
                                setValue += srcValue?.ToString();
                            }
                            else
                            {
                                setValue += srcValues[i-1]?.ToString();
                            }
                        }
                    }
                    else
                    {
                        // Without additive mode, several columns are read together through
                        // GetValues and a single column through GetValue.
                        srcValue = srcFields.Length > 1 ? reader.GetValues(srcFields) : reader.GetValue(srcFields[0]);

                        if ((!String.IsNullOrEmpty(substitute)) && (defaultValue == "!!"))
                        {
                            defaultValue = srcValue?.ToString() ?? "";
                        }

                        // Without a substitute only the default is applied; with one, the
                        // substituted value is.
                        setValue = String.IsNullOrEmpty(substitute) ? DefaultFN(srcValue, defaultValue) : DefaultFN(m_mapping.SubstituteTo(substitute, srcValue), defaultValue);
                    }
                    #endregion

                    // A null result or a '*' anywhere in V9Column skips the write, and the row is
                    // then not counted.
                    if ((setValue == null) || (dstField.Contains("*")))
                        continue;

                    String dstCaption = row["V9Caption"] as String;
                    // An empty V9DataType is resolved by TryType from the destination field and
                    // stored back into the mapping row, so each mapping set is tested only once; a
                    // given type gains the "System." prefix, e.g. "Int32" becomes "System.Int32".
                    dstType = row["V9DataType"] as String;
                    if (String.IsNullOrEmpty(dstType))
                    {
                        dstType = TryType(destination, dstField);
                        row["V9DataType"] = dstType;  //Damit wird nur einmal pro DataSet auf den Typ getestet
                    }
                    else if (!dstType.StartsWith("System.", StringComparison.OrdinalIgnoreCase))
                    {
                        dstType = "System." + dstType;
                    }

                    // The IsNull? rule writes one of two literal strings: "IsNull?Y:N" writes "Y"
                    // for an empty value and "N" otherwise, with "True"/"False" when the pair is
                    // missing; the existing value is always overwritten.
                    if (dstType.StartsWith("IsNull?", StringComparison.OrdinalIgnoreCase))
                    {
                        ///--------------------------------------------------------
                        /// Bläst vorhandene Werte weg!!
                        ///--------------------------------------------------------
                        String[] values = dstType.Substring(7).Split(':');
                        if (values.Length < 2) values = new String[] { "True", "False" };
                        destination[dstField] = ((setValue?.ToString() ?? "") == "") ? values[0] : values[1];
                    }
                    else if (dstType.StartsWith("System.BitMask", StringComparison.OrdinalIgnoreCase))
                    {
                        //--------------------------------------------------------
                        // Only set destination field, when SOURCE VALUE IS TRUE!!
                        // workes only without Substitute or when Substitute is NOT defined as IList (TrueValue or FalseValue)
                        //--------------------------------------------------------
                        if (CoreLib.ToBool(setValue))
                        {
                            // Only a true value sets a bit, and no bit is ever cleared; the text
                            // after "System.BitMask" plus one separator character is the bit
                            // number, e.g. "System.BitMask:3" gives n = 3 and ORs 8 into the old
                            // flags.
                            Int64 oldFlags = CoreLib.ToLong(destination[dstField], 0);
                            Int32 n = CoreLib.ToInt(dstType.Substring(15), 0);
                            destination[dstField] = (oldFlags | (Int64)Math.Pow(2, n));
                        }
                    }
                    else if (dstType.EqualsCaseLess("System.TimeToDecimal()"))
                    {
                        ///--------------------------------------------------------
                        /// Convert String/Long JJJJMMTTHHMMSS to Decimal
                        ///--------------------------------------------------------
                        destination[dstField] = CoreLib.TimeToNumber(setValue, null);
                    }
                    else if (dstType.EqualsCaseLess("System.DateTime"))
                    {
                        ///--------------------------------------------------------
                        /// Do Value Range Validation, Int == year, others == Date
                        ///--------------------------------------------------------
                        if (CoreLib.IsNumeric(setValue))
                        {
                            // A numeric value is taken as a year and becomes 1 January of that
                            // year, e.g. 1987 becomes 1987-01-01. Outside the Core
                            // MinValue/MaxValue year range the field is left unchanged.
                            Int32.TryParse(setValue?.ToString() ?? "", out var number);

                            if ((number >= TORLATIX.Core.Core.MinValue.Year) && (number < TORLATIX.Core.Core.MaxValue.Year))
                            {
                                destination[dstField] = new DateTime(number, 1, 1);
                            }
                        }
                        else
                        {
                            // A non-numeric value is parsed as a date. The field stays unchanged
                            // when parsing gives null or the date falls outside the Core range.
                            var date = CoreLib.ToDateTime(setValue);

                            if ((date != null) && (date >= TORLATIX.Core.Core.MinValue.Date) && (date < TORLATIX.Core.Core.MaxValue.Date))
                            {
                                destination[dstField] = CoreLib.ToDateTime(setValue);
                            }
                        }
                    }
                    else
                    {
                        ///--------------------------------------------------------
                        /// When Reader column is a blob field and was selected using Encode(xx, 'LONGHEX') for most compatibility
                        /// then it's a "hexbinary" string which uses separator "|" for multiple file names
                        /// and these values must be split first when copying into a way longer length then only a filename, eg. LogoGuid
                        ///--------------------------------------------------------
                        if ((srcFields[0] == "C_Logo") && (!String.IsNullOrEmpty(setValue?.ToString() ?? "")))
                        {
                            // For C_Logo only the first '|'-separated name is kept, e.g. "a|b"
                            // writes "a".
                            var fileGuids = (setValue?.ToString() ?? "").Split('|');
                            destination[dstField] = fileGuids[0];
                        }
                        else
                        {
                            // All other types are converted by TryCast using the resolved type
                            // name.
                            destination[dstField] = TryCast(setValue, dstType);
                        }
                    }

                    if (logInfo)
                    {
                        written += 1;
                    }
                }
                catch (InvalidCastException e)
                {
                    // With a source table and a V8 database, an invalid cast leads to a GetColumn
                    // lookup of the source column and no error text. The callers below pass a null
                    // srcTable, so their cast failures are always logged.
                    if (!String.IsNullOrEmpty(srcTable) && m_v8Database != null)
                    {
                        m_v8Database.GetColumn(srcTable, srcFields[0]);
                    }
                    else
                    {
                        WriteErrorText($"SrcField: {srcFields[0]}, SrcValue = '{srcValue}', DstField: {dstField}, DstType: {dstType};", e);
                        WriteErrorText("", null);
                    }
                }
                catch (Exception e)
                {
                    // Each logged error shows the field context followed by an empty line.
                    WriteErrorText($"SrcField: {srcFields[0]}, SrcValue = '{srcValue}', DstField: {dstField}, DstType: {dstType};", e);
                    WriteErrorText("", null);
                }
            }
            
            return written;
        }

        #endregion

        #region Convert Building, Parts and Mediafiles

        /// <summary>
        /// Uses mapping rows named "srcTable.NODBLDG" and asks the node for a building keyed by its
        /// OBJ_Key, passing m_seekFirst. The building is inserted only when it is new and CopyRow
        /// counted at least one field. Errors are logged with the object and the database state.
        /// </summary>
        private void ConvertBuilding(String srcTable, String defaultType, TORLATIX.Data.BaseReader reader, Node node)
        {
            //--------------------------------------------------------
            // srcTable Mapping is equal to V9V9-Table
            //--------------------------------------------------------
            BaseObjects data = null;

            try
            {
                DataRow[] mappedRows = m_mapping.MappedRows(srcTable + ".NODBLDG", "", "");
                if (mappedRows.Length > 0)
                {
                    NodeBuilding building = node.NewBuilding(node.Data.OBJ_Key, defaultType, m_seekFirst);
                    data = building;
                    if ((BaseObjects.IsNew(building)) && (CopyRow(building, srcTable, mappedRows, reader, true) > 0))
                    {
                        m_userDatabase.Insert(building);
                    }
                }
            }
            catch (Exception e)
            {
                WriteErrorText("ConvertBuilding()", data, m_userDatabase.CurrentState, e);
            }
        }

        /// <summary>
        /// Does nothing for an invalid node. Mapping rows are named "srcTable.NODPART.defaultType",
        /// so each part type has its own mapping.
        /// </summary>
        private void ConvertPart(String srcTable, String defaultType, TORLATIX.Data.BaseReader reader, Node node)
        {
            if (BaseObjects.IsValid(node))
            {
                BaseObjects data = null;

                try
                {
                    String objKey = node.Data.OBJ_Key;
                    if (String.IsNullOrEmpty(objKey))
                    {
                        // A node without OBJ_Key gets a part key built as defaultType + "_" + the
                        // node's primary key.
                        objKey = defaultType + "_" + node.PrimaryKey.ToString();
                    }

                    DataRow[] mappedRows = m_mapping.MappedRows(srcTable + ".NODPART." + defaultType, "", "");
                    if (mappedRows.Length > 0)
                    {
                        Boolean exists = true;
                        // An existing part with the same node, type and key is reused and updated,
                        // so repeated runs do not duplicate parts; otherwise the node creates a
                        // new one.
                        NodePart part = m_userDatabase.FindNodePartByNodeAndTypeAndKey(node.PrimaryKey, defaultType, objKey);
                        if (!BaseObjects.IsFound(part))
                        {
                            exists = false;
                            part = node.NewPart(objKey, defaultType, m_seekFirst);
                        }

                        data = part;
                        // Saving is skipped when CopyRow counts no field or the part is already in
                        // the Added state. BypassSortOrder is set before the counter value is
                        // assigned.
                        if ((BaseObjects.IsValid(part)) && (CopyRow(part, null, mappedRows, reader, true) > 0) && (part.EntityState != System.Data.Entity.EntityState.Added))
                        {
                            part.BypassSortOrder = true;
                            part.Data.NOP_SortOrder = m_nodePartCntr++;
                            if (exists)
                            {
                                m_userDatabase.Update(part);
                            }
                            else
                            {
                                m_userDatabase.Insert(part);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteErrorText("ConvertPart()", data, m_userDatabase.CurrentState, e);
                }
            }
        }

        /// <summary>
        /// Returns null when there are no mapping rows, when CopyRow counts no field, or when an
        /// exception is caught. Otherwise it returns either the new operator or the cached one with
        /// the same key.
        /// </summary>
        private _Operator ConvertOperator(String srcTable, String dstTable, String defaultType, TORLATIX.Data.BaseReader reader)
        {
            BaseObjects data = null;

            try
            {
                DataRow[] mappedRows = m_mapping.MappedRows(srcTable + "." + dstTable, "", "");

                if (mappedRows.Length > 0)
                {
                    // The new operator gets a random Guid string as its initial key text before
                    // its fields are copied.
                    _Operator _operator = m_userDatabase.NewOperator(null, Guid.NewGuid().ToString(), null, null, defaultType);
                    data = _operator;

                    if (BaseObjects.IsValid(_operator))
                    {
                        String key;

                        if (CopyRow(_operator, null, mappedRows, reader, true) > 0)
                        {
                            // An empty language or country is taken from m_project, so m_project
                            // must be set before operators are converted.
                            if (string.IsNullOrEmpty(_operator.Data.OP_Language))
                            {
                                _operator.Data.OP_Language = m_project.Data.PRJ_Language;
                            }

                            if (string.IsNullOrEmpty(_operator.Data.OP_Country))
                            {
                                _operator.Data.OP_Country = m_project.Data.PRJ_Country;
                            }

                            if (!string.IsNullOrEmpty(_operator.Data.OP_Name1))
                            {
                                // Name1 is trimmed first, so a name of only spaces counts as empty
                                // below.
                                _operator.Data.OP_Name1 = _operator.Data.OP_Name1.Trim();
                            }

                            if (string.IsNullOrEmpty(_operator.Data.OP_Name1))
                            {
                                _operator.Data.OP_Name1 = Guid.NewGuid().ToString(); //!!!!NegativeEntries are saved with the 1st OPERATOR OP_Name1 = "" which may be used by the whole Project
                            }

                            // The key is built from the copied data. On a match the new object is
                            // dropped without being inserted and the cached operator is returned,
                            // so each distinct key is inserted once per converter instance.
                            key = _operator.Data.BuildKey();
                            if (m_operators.ContainsKey(key))
                            {
                                _operator = m_operators[key];
                            }
                            else
                            {
                                m_operators.Add(key, _operator);
                                _operator.Data.BuildDisplay();

                                m_userDatabase.Insert(_operator);
                            }
                        }
                        else
                        {
                            _operator = null;
                        }
                    }

                    return _operator;
                }
            }
            catch (Exception e)
            {
                WriteErrorText("ConvertOperator()", data, m_userDatabase.CurrentState, e);
            }

            return null;
        }

        /// <summary>
        /// Follows the same create, copy, deduplicate and insert steps as ConvertOperator, but
        /// without the language, country and name defaults, and it uses the m_equipment cache.
        /// </summary>
        private Equipment ConvertEquipment(String srcTable, String dstTable, String defaultType, TORLATIX.Data.BaseReader reader)
        {
            //--------------------------------------------------------
            // srcTable Mapping is equal to V9V9-Table
            //--------------------------------------------------------
            BaseObjects data = null;

            try
            {
                DataRow[] mappedRows = m_mapping.MappedRows(srcTable + "." + dstTable, "", "");
                if (mappedRows.Length > 0)
                {
                    Equipment equipment = m_userDatabase.NewEquipment(Guid.NewGuid().ToString(), null, null, null, defaultType);
                    data = equipment;

                    if (BaseObjects.IsValid(equipment))
                    {
                        String key;

                        if (CopyRow(equipment, null, mappedRows, reader, true) > 0)
                        {
                            key = equipment.Data.BuildKey();
                            if (m_equipment.ContainsKey(key))
                            {
                                equipment = m_equipment[key];
                            }
                            else
                            {
                                m_equipment.Add(key, equipment);
                                m_userDatabase.Insert(equipment);
                            }
                        }
                        else
                        {
                            equipment = null;
                        }
                    }

                    return equipment;
                }
            }
            catch (Exception e)
            {
                WriteErrorText("ConvertEquipment()", data, m_userDatabase.CurrentState, e);
            }

            return null;
        }

        /// <summary>
        /// Returns the generated media name (a Guid string) when the laser-origin column is
        /// non-empty and null otherwise; that value is set before the mapping check, so it is
        /// returned even when no mapping rows exist.
        /// </summary>
        private String ConvertMediaFile(String srcTable, String dstTable, String defaultType, String v8Origin, String v8LaserOrigin, TORLATIX.Data.BaseReader reader, BaseObjects observation, String mediaSubDir, String mediaPrefix)
        {
            //--------------------------------------------------------
            // srcTable Mapping is equal to V9V9-Table
            //--------------------------------------------------------

            BaseObjects data = null;
            String v3DPath = null;

            try
            {
                string orgFile = (string)reader.GetValue(v8Origin);
                // An empty origin file name creates nothing and returns null.
                if (!String.IsNullOrEmpty(orgFile))
                {
                    var orgExt = System.IO.Path.GetExtension(orgFile);
                    var mediaFileName = Guid.NewGuid().ToString();
                    // The destination name is mediaPrefix + "_" + a new Guid, passed through
                    // GetValidFolderAndFilename, plus the original extension, e.g. "p001.jpg"
                    // keeps ".jpg".
                    var destFile = V9FileStructure.GetValidFolderAndFilename(mediaPrefix + "_" + mediaFileName) + orgExt;
                    

                    if (!String.IsNullOrEmpty((String)reader.GetValue(v8LaserOrigin)))
                    {
                        v3DPath = mediaFileName;
                    }

                    DataRow[] mappedRows = m_mapping.MappedRows(srcTable + "." + dstTable, "", "");
                    if (mappedRows.Length > 0)
                    {
                        BaseObjects srcMultimedia = null;

                        // Only an exact SecObservation or NodeObservation gets a media record; for
                        // any other type srcMultimedia stays null, and the IsNew check below skips
                        // all copying and inserting.
                        if (observation.GetType().Equals(typeof(SecObservation)))
                        {
                            SecObsMM mediaFile = (observation as SecObservation).NewMultiMediaFile(destFile, defaultType);
                            srcMultimedia = mediaFile;
                            data = mediaFile;
                        }
                        else if (observation.GetType().Equals(typeof(NodeObservation)))
                        {
                            NodeObsMM mediaFile = (observation as NodeObservation).NewMultiMediaFile(destFile, defaultType);
                            srcMultimedia = mediaFile;
                            data = mediaFile;
                        }

                        //-----------------------------------------
                        // Für den Fall, wenn Profile vorhanden sind, dann geht im Converter noch das Videopath los!
                        //-----------------------------------------
                        if (BaseObjects.IsNew(srcMultimedia))
                        {
                            // v8Origin is passed as an exception so CopyRow leaves the origin
                            // column out; OMM_Key is then set from the origin file name without
                            // extension, passed to CoreLib.ToString with 50.
                            CopyRow(srcMultimedia, null, mappedRows, reader, true, v8Origin);

                            //---------------------------------------------
                            // Now update File-Key (For the Moment  because of our Python 2D/3D Export Tool)
                            //---------------------------------------------
                            srcMultimedia["OMM_Key"] = CoreLib.ToString(Path.GetFileNameWithoutExtension(orgFile), 50);

                            //------------------------------------------------------------------
                            // Copy mediafile from V8 to V9 Path
                            //------------------------------------------------------------------
                            String v8SearchMediaPath = Path.GetFileNameWithoutExtension(orgFile) + ".*";
                            String v9DestinationMediaPath = Path.GetFileNameWithoutExtension(destFile);
                            String v8Path = "";
                            String v9Path = "";

                            // PI1/PI2 use the picture folders and CLI uses the video folders, each
                            // with mediaSubDir appended on the V9 side. Any other type leaves
                            // v8Path empty, Directory.Exists("") is false, and no file is copied,
                            // though the record is still inserted.
                            switch (defaultType)
                            {
                                case "PI1":
                                case "PI2":
                                    v8Path = this.m_v8PicturePath;
                                    v9Path = Path.Combine(this.m_v9FileStructure.PicturePath, mediaSubDir);
                                    break;

                                case "CLI":
                                    v8Path = this.m_v8VideoPath;
                                    v9Path = Path.Combine(this.m_v9FileStructure.VideoPath, mediaSubDir);
                                    // A CLI clip on a section observation with a laser origin
                                    // marks the observation as a laser scan; the observation is
                                    // not saved here.
                                    if ((observation is SecObservation) && (!String.IsNullOrEmpty(v3DPath)))
                                    {
                                        (observation as SecObservation).Data.V_OBS_LaserScan = true;
                                        
                                    }
                                    break;
                            }            

                            if (System.IO.Directory.Exists(v8Path))
                            {
                                // Matches every file sharing the origin base name, e.g. "p001.*"
                                // finds p001.jpg and p001.xml. Each match is copied under the
                                // destination base name with its own extension. Directory.GetFiles
                                // returns full paths, so Path.Combine(v8Path, file) yields the
                                // file path itself.
                                var files = Directory.GetFiles(v8Path, v8SearchMediaPath);
                                if ((files != null) && (files.Length > 0))
                                {
                                    foreach (var file in files)
                                    {
                                        String fileExt = Path.GetExtension(file);

                                        // In batch mode an xcopy line is written to m_mediaLogger
                                        // instead of copying the file.
                                        if (m_createCopyBatch)
                                        {
                                            String line = "xcopy /F /Y \"" + Path.Combine(v8Path, file) + "\" \"" + Path.Combine(v9Path, v9DestinationMediaPath) + ".*\"";
                                            m_mediaLogger.WriteText(line);
                                            m_mediaLogger.WriteNewLine();
                                        }
                                        else
                                        {
                                            CoreLib.CopyFileUI(Path.Combine(v8Path, file), Path.Combine(v9Path, v9DestinationMediaPath + fileExt), true);
                                        }
                                    }
                                }
                                else if (m_createCopyBatch)
                                {
                                    // When nothing matches, batch mode still writes a line for the
                                    // origin file, while direct copy mode does nothing.
                                    String line = "xcopy /F /Y \"" + Path.Combine(v8Path, orgFile) + "\" \"" + Path.Combine(v9Path, destFile) + ".*\"";
                                    m_mediaLogger.WriteText(line);
                                    m_mediaLogger.WriteNewLine();
                                }

                                //----------------------------------
                                // Copy Image Metadata
                                //----------------------------------
                                if (!String.IsNullOrEmpty(v3DPath))
                                {
                                    var v8MetadataFolder = Path.Combine(v8Path, Path.GetFileNameWithoutExtension(orgFile));
                                    var v9MetadataFolder = Path.Combine(v9Path, Path.GetFileNameWithoutExtension(destFile));

                                    if (m_createCopyBatch)
                                    {
                                        String line = "xcopy /S /I /E \"" + v8MetadataFolder + "\" \"" + v9MetadataFolder + ".*\"";
                                        m_mediaLogger.WriteText(line);
                                        m_mediaLogger.WriteNewLine();
                                    }
                                    else
                                    {
                                        CoreLib.CopyDirectory(v8MetadataFolder, v9MetadataFolder, true, false);
                                    }
                                }
                            }

                            // The record is inserted whether or not files were found or CopyRow
                            // counted any field.
                            m_userDatabase.Insert(srcMultimedia);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteErrorText("ConvertMediaFile()", data, m_userDatabase.CurrentState, e);
            }

            return v3DPath;
        }

        #endregion
    }
}
