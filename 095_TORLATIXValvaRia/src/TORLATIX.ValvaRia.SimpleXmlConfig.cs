/*
 * Keeps configuration as section/key/value strings read from an XML file, and writes them back as
 * a root element holding one element per section, each with item elements keyed by attribute. The
 * constructor loads the file at once. A DOM pass reads it, converting an old-format root first,
 * and if that pass throws, a forward-only XmlReader pass keeps what it can read. GetValue and
 * SetValue match section and key case-insensitively and convert values with invariant culture, and
 * SetValue marks the store changed only when the text really differs. Save writes only when there
 * are changes: it backs up an existing file under a timestamped name and restores that backup if
 * the write fails. SetValue, GetValue, Save and the file read each hold one lock on the item list.
 */
namespace TORLATIX.ValvaRia
{
    using TORLATIX.Core;
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.IO;
    using System.Collections.Generic;
    using TORLATIX.App.ValvaRia.VX.LOGIC;
    using TORLATIX.Core.UI;
    using System.Globalization;

    public class SimpleXmlConfig
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.SimpleXmlConfig";
        /// <summary>
        /// The DOM reader skips this section. The reader-only fallback stops reading when it
        /// reaches it, so any section after it is not loaded on that path.
        /// </summary>
        private const string SEC_TS = "__internal__timestamps__";

        private SimpleXmlConfig()
        { }

        /// <summary>
        /// SetValue sets this when a value is added or differs. Save clears it before writing, and
        /// FileSaveNew sets it again if the write fails.
        /// </summary>
        private bool m_hasChanges = false;
        /// <summary>
        /// This becomes true only after the DOM pass reads the whole file without an exception. It
        /// stays false when the file is missing or when the fallback reader ran.
        /// </summary>
        private bool m_isCorrect = false;
        public string ConfigFileName
        {
            get { return m_file; }
        }
        public bool HasChanged
        {
            get { return m_hasChanges; }
        }
        public bool IsCorrect
        {
            get { return m_isCorrect; }
        }

        private string m_file = string.Empty;

        /// <summary>
        /// Value holds the text as read from the file or as formatted by SetValue; it is converted
        /// only on GetValue.
        /// </summary>
        private class ConfigItem
        {
            public string Section;
            public string Key;
            public string Value;

            public override string ToString()
            {
                return string.Format("{0}.{1} = {2}", this.Section, this.Key, this.Value);
            }
        }
        /// <summary>
        /// The list is searched linearly by section and key, and its order decides the order of
        /// sections and items on Save.
        /// </summary>
        private readonly List<ConfigItem> m_values = new List<ConfigItem>();
        private object _lock_m_values = new object();

        /// <summary>
        /// A missing file leaves the store empty and IsCorrect false, and no error is raised.
        /// </summary>
        public SimpleXmlConfig(string file)
        {
            m_file = file;
            LoadFile();
        }

        private void LoadFile()
        {
            m_isCorrect = false;
            lock (_lock_m_values)
            {
                m_values.Clear();
                if (System.IO.File.Exists(m_file))
                {
                    using (var fileReader = new FileStream(m_file, FileMode.Open, FileAccess.Read))
                    {
                        XmlReaderSettings xrs = new XmlReaderSettings();
                        xrs.ValidationType = ValidationType.None;

                        XmlReader xmlr = XmlReader.Create(fileReader, xrs);
                        XmlDocument xdocument = new XmlDocument();
                        try
                        {
                            // Parse errors, and failures inside TranslateOldINIStructure, also
                            // land in the empty catch below and send reading to the fallback.
                            xdocument.Load(xmlr);


                            if (xdocument.DocumentElement != null)
                            {
                                var usedXDocument = xdocument;
                                //old config
                                if (xdocument.DocumentElement.NamespaceURI == "TORLATIX.App.Config")
                                {
                                    // A root in the TORLATIX.App.Config namespace marks the old
                                    // INI-style format, which is converted before reading
                                    // sections.
                                    usedXDocument = TranslateOldINIStructure(xdocument);
                                }


                                // Element children of the root are sections, and their element
                                // children are items. Text, comment and whitespace nodes are
                                // skipped at both levels.
                                foreach (XmlNode sectionNode in usedXDocument.DocumentElement.ChildNodes)
                                {
                                    if (sectionNode.NodeType == XmlNodeType.Element)
                                    {
                                        var section = sectionNode.Name;

                                        if (section == SEC_TS) continue;


                                        foreach (XmlNode itemNode in sectionNode.ChildNodes)
                                        {
                                            if (itemNode.NodeType == XmlNodeType.Element)
                                            {
                                                var key = itemNode.Name;
                                                // Two item forms are accepted: an element named item
                                                // in any letter case, whose key attribute is the
                                                // key, or any other element, whose own name is the
                                                // key.
                                                if (key.ToLowerInvariant() == "item")
                                                    key = ((XmlElement)itemNode).GetAttribute("key");

                                                var val = itemNode.InnerText;

                                                // A type mismatch throws here. The catch below then
                                                // leaves m_isCorrect false and the fallback reader
                                                // runs. Items already added are cleared there, so the
                                                // fallback starts from an empty list.
                                                CheckOSDTypeCorrectness(key, val);
                                                m_values.Add(new ConfigItem() { Section = section, Key = key, Value = val });
                                            }
                                        }
                                    }
                                }
                            }
                            // This is reached only when every section and item was read without an
                            // exception.
                            m_isCorrect = true;
                        }
                        catch { m_values.Clear(); } //ignore bad XML formatting
                        finally
                        {
                            xdocument = null;
                            xmlr.Close();
                            xmlr = null;
                        }
                        fileReader.Close();
                    }
                    // The fallback re-reads the file with a forward-only reader that keeps the
                    // items read before its first error.
                    if (!m_isCorrect)
                    {
                        LoadFileXmlReaderOnly();

                    }
                }
            }

            //old automatically created entries from .NET app_config template.
            var titleItem = m_values.FirstOrDefault(t => t.Section.ToUpperInvariant() == "DESCRIPTION" && t.Key.ToUpperInvariant() == "TITLE");
            // Both entries are removed only when both exist and hold exactly the template title
            // and version; either one on its own is kept.
            var versionItem = m_values.FirstOrDefault(t => t.Section.ToUpperInvariant() == "DESCRIPTION" && t.Key.ToUpperInvariant() == "VERSION");
            if (titleItem != null && versionItem != null && titleItem.Value == "Program configuration file for ValvaRia.NET" && versionItem.Value == "1.0.0.1")
            {
                m_values.Remove(titleItem);
                m_values.Remove(versionItem);
            }
        }

        /// <summary>
        /// Keys containing ShowKey must parse as bool and keys containing Align as int; a mismatch
        /// throws FormatException. The match is a case-sensitive substring test, and blank values
        /// pass. Example: GridAlign with the value left throws from int.Parse, while GridAlign with
        /// 3 passes.
        /// </summary>
        private void CheckOSDTypeCorrectness(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return;
            if (key.Contains("ShowKey"))
            {
                var min = bool.Parse(value);    //Checks OSD data type format
            }
            else if (key.Contains("Align"))
            {
                var min = int.Parse(value);
            }
        }

        /// <summary>
        /// Copies the file to a .new sibling, lets BaseConfig open and save that copy, loads the
        /// saved copy as the document to read, then deletes the copy. The original file is not
        /// modified here.
        /// </summary>
        private XmlDocument TranslateOldINIStructure(XmlDocument doc)
        {
            //loading old INI
            var endValue = m_file + ".new";
            // File.Copy replaces a .new file left over from an earlier run.
            File.Copy(m_file, endValue, true);
            // The path is split at the last backslash. For example, C:\cfg\app.xml.new gives the
            // name app.xml.new and the folder C:\cfg.
            using (var cfg = new TORLATIX.Core.BaseConfig(null, endValue.Substring(endValue.LastIndexOf("\\") + 1), endValue.Substring(0, endValue.LastIndexOf("\\"))))
            {
                cfg.Save();
                //stuff saved into temp new
            }
            XmlDocument docNEW = new XmlDocument();
            docNEW.Load(endValue);
            File.Delete(endValue);

            return docNEW;
        }

        /// <summary>
        /// depth counts open elements: 1 is the root, 2 a section, 3 an item. Only elements named
        /// exactly item with a non-empty key attribute are stored, and each one goes through the
        /// same type check as in the DOM pass.
        /// </summary>
        private void LoadFileXmlReaderOnly()
        {
            using (var fileReader = new FileStream(m_file, FileMode.Open, FileAccess.Read))
            {
                var depth = 0;
                var section = "";
                var key = "";

                XmlReader xmlr = XmlReader.Create(fileReader);
                var onNextNode = false;
                try
                {
                    // ReadElementString already moves the reader past the item's end tag onto the
                    // next node, so onNextNode skips one Read to avoid stepping over that node.
                    while (onNextNode || xmlr.Read())
                    {
                        onNextNode = false;
                        // IsStartElement first moves past whitespace and comments to the next
                        // content node.
                        if (xmlr.IsStartElement())
                        {
                            //ignore root level
                            depth++;
                            if (depth == 1) continue;

                            if (depth == 2)
                            {
                                //section level
                                section = xmlr.Name;
                            }
                            else
                            {
                                //nodes level                            
                                if (xmlr.Name == "item")
                                {
                                    key = string.Empty;
                                    if (xmlr.HasAttributes)
                                    {
                                        //<item key="xyz"/>
                                        key = xmlr.GetAttribute("key");
                                    }
                                    //else -> always should have Attributes

                                    var val = xmlr.ReadElementString();
                                    onNextNode = true;
                                    if (key != string.Empty)
                                    {
                                        CheckOSDTypeCorrectness(key, val);
                                        m_values.Add(new ConfigItem() { Section = section, Key = key, Value = val });
                                    }
                                    // ReadElementString consumed the item's end tag, so no
                                    // EndElement branch runs for it; this decrement takes its
                                    // place.
                                    depth--;
                                }
                                //else -> always should have Name='item'
                            }
                        }
                        else
                        {
                            if (xmlr.NodeType == XmlNodeType.EndElement)
                            {
                                depth--;
                            }
                        }

                        // The loop ends once the timestamp section starts, so neither its items
                        // nor anything after it are read.
                        if (section == SEC_TS)
                        {
                            break;  //no need to continue -> endval is the last element
                        }
                    }
                }
                catch (FormatException fe)
                {
                    // A type mismatch ends reading. Items read before it stay in the list, while
                    // the failing item and all later ones are not stored. key holds the key of the
                    // failing item.
                    ProgressNotification.ProgressSimple(this, 0, "Configuration file '{1}' has type miss match at key '{0}'. {2}", key, m_file, fe.Message);
                }
                catch (Exception ce)
                {
                    // Any other read error also ends reading, and the partial list is kept.
                    ProgressNotification.ProgressSimple(this, 0, "Configuration file '{0}' is corrupt. {1}", m_file, ce.Message);
                }
                xmlr.Close();
                xmlr = null;
                fileReader.Close();
            }
        }

        /// <summary>
        /// Finds the item by case-insensitive section and key, or appends a new one, then stores
        /// the value as text. DateTime uses the sortable pattern yyyy-MM-ddTHH:mm:ss. Other values
        /// use Convert.ToString with invariant culture, so 1.5 is stored as "1.5" and true as
        /// "True".
        /// </summary>
        public void SetValue<T>(string section, string key, T value)
        {
            if (section == null)
                throw new ArgumentNullException("section");
            if (key == null) throw new ArgumentNullException("key");

            bool changed = false;
            lock (_lock_m_values)
            {
                string newValue = "";

                var item = m_values.FirstOrDefault(t => t.Section.ToUpperInvariant() == section.ToUpperInvariant() && t.Key.ToUpperInvariant() == key.ToUpperInvariant());
                if (item == null)
                {
                    changed = true;
                    item = new ConfigItem() { Section = section, Key = key };
                    m_values.Add(item);
                }

                if (value is DateTime || value is DateTime?)
                {
                    var dt = value as DateTime?;
                    if (!dt.HasValue)
                    {
                        newValue = string.Empty;
                    }
                    else
                    {
                        newValue = dt.Value.ToString("s", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // A null value becomes an empty string here.
                    newValue = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                // A new item always counts as a change. An existing item counts only if its text
                // differs: setting 5 over a stored "5" leaves HasChanged as it was, while "true"
                // over "True" counts as a change.
                if (changed || newValue != item.Value)
                {
                    m_hasChanges = true;
                }
                item.Value = newValue;
            }
        }

        /// <summary>
        /// Returns defaultValue when no item matches, or when T is nullable and the stored text is
        /// blank. Otherwise the helper for T parses the text with invariant culture, and parse
        /// errors reach the caller. Example: a stored "2.5" read as double? gives 2.5; a stored ""
        /// read as int? gives defaultValue, but read as int it throws FormatException.
        /// </summary>
        public T GetValue<T>(string section, string key, T defaultValue = default(T))
        {
            T foundVal = defaultValue;
            lock (_lock_m_values)
            {
                var item = m_values.FirstOrDefault(t => t.Section.ToUpperInvariant() == section.ToUpperInvariant() && t.Key.ToUpperInvariant() == key.ToUpperInvariant());
                if (item != null)
                {
                    var valType = typeof(T);
                    var isNullable = Nullable.GetUnderlyingType(valType) != null;
                    if (isNullable && string.IsNullOrWhiteSpace(item.Value))
                    {
                    }
                    else
                    {
                        object val = null;
                        if (valType == typeof(string))
                        {
                            val = item.Value;
                        }
                        else if (valType == typeof(float) || valType == typeof(float?)) val = GetValueFloat(item.Value);
                        else if (valType == typeof(double) || valType == typeof(double?)) val = GetValueDouble(item.Value);
                        else if (valType == typeof(decimal) || valType == typeof(decimal?)) val = GetValueDecimal(item.Value);
                        else if (valType == typeof(bool) || valType == typeof(bool?)) val = GetValueBool(item.Value);
                        else if (valType == typeof(DateTime) || valType == typeof(DateTime?)) val = GetValueDateTime(item.Value);
                        else if (valType == typeof(short) || valType == typeof(short?)) val = GetValueInt16(item.Value);
                        else if (valType == typeof(int) || valType == typeof(int?)) val = GetValueInt32(item.Value);
                        else if (valType == typeof(long) || valType == typeof(long?)) val = GetValueInt64(item.Value);
                        else if (valType == typeof(ushort) || valType == typeof(ushort?)) val = GetValueUInt16(item.Value);
                        else if (valType == typeof(uint) || valType == typeof(uint?)) val = GetValueUInt32(item.Value);
                        else if (valType == typeof(ulong) || valType == typeof(ulong?)) val = GetValueUInt64(item.Value);
                        else if (valType == typeof(byte) || valType == typeof(byte?)) val = GetValueByte(item.Value);

                        if (isNullable)
                        {
                            // A nullable T is built from the parsed value through its constructor,
                            // so an int? result carries the parsed int.
                            foundVal = (T)Activator.CreateInstance(valType, new object[] { val });
                        }
                        else
                        {
                            foundVal = (T)val;
                        }
                    }
                }
            }
            return foundVal;
        }

        private float GetValueFloat(string val)
        {
            return float.Parse(val, CultureInfo.InvariantCulture);
        }
        private double GetValueDouble(string val)
        {
            return double.Parse(val, CultureInfo.InvariantCulture);
        }

        private decimal GetValueDecimal(string val)
        {
            return decimal.Parse(val, CultureInfo.InvariantCulture);
        }

        private bool GetValueBool(string val)
        {
            // bool.Parse accepts True or False in any letter case, which covers the True or False
            // text that SetValue writes.
            return bool.Parse(val);
        }

        private DateTime GetValueDateTime(string val)
        {
            // This reads back the sortable date form that SetValue writes.
            return DateTime.Parse(val, CultureInfo.InvariantCulture);
        }

        private short GetValueInt16(string val)
        {
            return short.Parse(val, CultureInfo.InvariantCulture);
        }
        private int GetValueInt32(string val)
        {
            return int.Parse(val, CultureInfo.InvariantCulture);
        }
        private long GetValueInt64(string val)
        {
            return long.Parse(val, CultureInfo.InvariantCulture);
        }
        private ushort GetValueUInt16(string val)
        {
            return ushort.Parse(val, CultureInfo.InvariantCulture);
        }
        private uint GetValueUInt32(string val)
        {
            return uint.Parse(val, CultureInfo.InvariantCulture);
        }
        private ulong GetValueUInt64(string val)
        {
            return ulong.Parse(val, CultureInfo.InvariantCulture);
        }
        private byte GetValueByte(string val)
        {
            return byte.Parse(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Overwrites/creates file.
        /// </summary>
        /// <remarks>Backs-up and deletes previous at .{old}</remarks>
        public void Save()
        {
            // Nothing is written while HasChanged is false, so a store loaded without any SetValue
            // call leaves the file untouched.
            if (!this.HasChanged) return;
            lock (_lock_m_values)
            {
                // The flag is cleared before writing so that FileSaveNew can set it again on
                // failure, letting a later Save retry.
                m_hasChanges = false;
                var xdoc = new XmlDocument();
                var xd = xdoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                xdoc.AppendChild(xd);
                // The root is written as wcconfig whatever root the file was read with, since
                // LoadFile accepts any root name.
                var xroot = xdoc.CreateElement("wcconfig");

                // GroupBy keeps sections in the order of their first item in the list, and items
                // in list order within each section. Section names become element names.
                foreach (var sect in m_values.GroupBy(t => t.Section).ToList())
                {
                    var xsecNode = xdoc.CreateElement(sect.Key);
                    foreach (var item in sect)
                    {
                        var xnItem = xdoc.CreateElement("item");
                        xnItem.SetAttribute("key", item.Key);
                        // Blank values are written as empty item elements, which GetValue later
                        // reads as blank.
                        if (!string.IsNullOrWhiteSpace(item.Value))
                            xnItem.InnerText = item.Value;
                        xsecNode.AppendChild(xnItem);
                    }
                    xroot.AppendChild(xsecNode);
                }
                xdoc.AppendChild(xroot);

                // A file that does not exist yet is written directly with no backup; an existing
                // one goes through the overwrite path, which backs it up first.
                if (!File.Exists(m_file))
                {
                    FileSaveNew(xdoc);
                    return;
                }

                FileOverwrite(xdoc);
            }
        }

        /// <summary>
        /// Copies the current file to a backup named with a dot and a yyyyMMdd_HHmmss_fff time
        /// stamp, deletes the original, then writes the new document. The write sits in finally, so
        /// it runs even when the copy or the delete failed. The reported step tells which one
        /// failed: A1 is the copy, A2 the delete.
        /// </summary>
        private void FileOverwrite(XmlDocument doc)
        {
            int stepNumber = 1;
            // back-up previous (if any)
            var oldFile = m_file + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            try
            {
                System.IO.File.Copy(m_file, oldFile);
                stepNumber = 2;
                if (System.IO.File.Exists(m_file)) System.IO.File.Delete(m_file);
                stepNumber = 3;
            }
            catch (Exception exc)
            {
                var exception = ExceptionHandling.CreateException(CLASS_NAME, "FileOverwrite", 0, string.Format("Problem occured during save of configuration file at step A{0}. See inner exception for details.", stepNumber), exc);
                ProgressNotification.ProgressException(this, exception);
            }
            finally
            { // Save new configuration
              // Passing the backup name lets FileSaveNew restore from it if the write fails.
              FileSaveNew(doc, oldFile);
            }
        }

        /// <summary>
        /// stepNumber 99 marks a completed write; any other value in finally means failure. Errors
        /// are reported as B1 for the delete and B2 for the write, with a restore attempt when a
        /// backup name was given.
        /// </summary>
        private void FileSaveNew(XmlDocument doc, string backupFile = "")
        {
            int stepNumber = 1;
            try
            {
                // Because the file is deleted first, a failed doc.Save leaves no file at m_file
                // until RestoreBackupFile copies the backup back.
                if (System.IO.File.Exists(m_file)) System.IO.File.Delete(m_file);
                stepNumber = 2;
                doc.Save(m_file);
                stepNumber = 99;
            }
            catch (Exception exc)
            {
                m_hasChanges = true;
                var exception = ExceptionHandling.CreateException(CLASS_NAME, "FileSaveNew", 0, string.Format("Problem occured during save of configuration file at step B{0}. See inner exception for details.", stepNumber), exc);
                ProgressNotification.ProgressException(this, exception);
            }
            finally
            {
                if (stepNumber == 99)
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "Save_Success", "Configuration has been successfully saved to '{0}'", m_file));
                }
                else if (backupFile != "")
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "Save_FailedTryRestore", "Failed to save configuration to '{0}'. Try to restore it from '{1}'", m_file, backupFile));
                    RestoreBackupFile(backupFile);
                }
                else
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "Save_Failed", "Failed to save configuration to '{0}'", m_file));
                }
            }
        }

        /// <summary>
        /// Deletes whatever is at m_file, copies the backup into its place and then removes the
        /// backup. A failure is reported as C1 for the delete, C2 for the copy and C3 for removing
        /// the backup, and a blank backup name returns at once.
        /// </summary>
        private bool RestoreBackupFile(string backupFile)
        {
            if (string.IsNullOrWhiteSpace(backupFile)) { return true; }
            int stepNumber = 1;
            try
            {
                if (System.IO.File.Exists(m_file)) { System.IO.File.Delete(m_file); }
                stepNumber = 2;
                System.IO.File.Copy(backupFile, m_file);
                stepNumber = 3;
                System.IO.File.Delete(backupFile);
                stepNumber = 99;
            }
            catch (Exception exc)
            {
                var exception = ExceptionHandling.CreateException(CLASS_NAME, "RestoreBackupFile", 0, string.Format("Problem occured during restore of configuration backup file at step C{0}. See inner exception for details.", stepNumber), exc);
                ProgressNotification.ProgressException(this, exception);
            }
            finally
            {
                if (stepNumber == 99)
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "RestoreBackupFile_Success", "Configuration has been successfully restored from backup"));
                }
                else
                {
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "RestoreBackupFile_Failed", "Failed to restore configuration from '{0}'", backupFile));
                }
            }
            return false;
        }
    }
}
