using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Converter
{
    /// <summary>
    /// The V8 converter's driver, as 045's ConvertMergeAddEdit and 113's ConverterWizard call it, and the
    /// helpers its parts call (Converter_Exchange's CopyRow, the job keys of Converter.NodeInspections,
    /// Converter.SectionsAndJobs and Converter.SectionInspections).
    /// </summary>
    public partial class Converter
    {
        /// <summary>
        /// Converts the V8 project database the V8 connector opens (v8mdb, the .mdb's file name) into the
        /// user and meta databases set on the converter, with the mapping file given (or the Mapping set):
        /// the V8 tables, the participants, the project, documents, jobs, nodes, sections and laterals, as
        /// the converter's parts do each step. The process and error logs go to the protocol folder.
        /// Returns whether errors happened (false: converted).
        /// </summary>
        public bool Convert(string v8mdb, string mappingFile)
        {
            m_errorHappens = false;
            m_startTime = DateTime.Now;
            string name = Path.GetFileNameWithoutExtension(v8mdb) + "_Converter_" + m_startTime.ToString("yyyyMMdd_HHmmss");
            string protocols = string.IsNullOrEmpty(m_protocolRoot) ? Path.GetTempPath() : m_protocolRoot;
            Directory.CreateDirectory(protocols);
            OpenErrorLogger(Path.Combine(protocols, name + "_Errors.log"));
            OpenProcessLogger(Path.Combine(protocols, name + ".log"));
            WriteLog("Convert " + Path.Combine(m_v8DatabasePath ?? "", v8mdb));
            try
            {
                // (where no MS Access (OLE DB) engine is installed, the connection cannot even be made)
                Exception openError = null;
                bool opened = false;
                try { opened = m_v8Connector.Open(); }
                catch (Exception ex) { openError = ex; }
                if (!opened)
                    throw new InvalidOperationException("The V8 database " + v8mdb + " cannot be opened (MS Access).", openError);
                if (!string.IsNullOrEmpty(mappingFile))
                {
                    m_mapping = new MappingDataSet();
                    if (!m_mapping.Load(mappingFile, 7))
                        throw new FileLoadException("The mapping file cannot be read.", mappingFile);
                }
                if (m_mapping == null)
                    throw new InvalidOperationException("No mapping is given.");

                // the V8 tables of sections, nodes and the direct tables (V8ProjectDataSet: 1, 2, 4)
                m_v8Database = new V8ProjectDataSet();
                m_v8Database.Load(m_v8Connector, 7);
                m_convertP_T = m_convertC_T = m_convertDR_T = true;
                m_convertS_T = m_convertSat_T = m_convertSI_T = m_convertSO_T = m_convertSF_T = m_convertR_T = true;
                m_convertN_T = m_convertNI_T = m_convertNO_T = m_convertNF_T = m_convertNC_T = m_convertNE_T = true;

                ProgressMessage("Converting participants...", Color.Black, FontStyle.Regular, 0);
                ConvertC_T(m_metaDatabase, false);
                ConvertC_T(m_globalMetaDatabase, true);
                ProgressMessage("Converting project...", Color.Black, FontStyle.Regular, 0);
                ConvertP_T(v8mdb);
                ConvertDR_T();
                ConvertJobs(TableScope.Node);
                ConvertJobs(TableScope.Section);
                ProgressMessage("Converting nodes...", Color.Black, FontStyle.Regular, 0);
                ConvertN_T();
                ProgressMessage("Converting sections...", Color.Black, FontStyle.Regular, 0);
                ConvertS_T(false);
                ConvertS_T(true);
                ConnectEntries();
            }
            catch (Exception ex)
            {
                WriteErrorText("Convert()", ex);
                m_errorHappens = true;
            }
            finally
            {
                m_endTime = DateTime.Now;
                WriteLog("End " + (m_endTime - m_startTime));
            }
            return m_errorHappens;
        }

        /// <summary>The value when it holds something (not null, DBNull or empty), else the mapping's default (null: none).</summary>
        private static object DefaultFN(object value, string defaultValue)
        {
            return value == null || value is DBNull || value.ToString().Length == 0 ? defaultValue : value;
        }

        /// <summary>The type name (e.g. "System.Decimal") of the destination object's field, nullable types by their underlying type.</summary>
        private static string TryType(BaseObjects destination, string field)
        {
            var data = destination.GetType().GetProperty("Data")?.GetValue(destination, null);
            var property = data?.GetType().GetProperty(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            Type type = property == null ? typeof(string) : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            return type.FullName;
        }

        /// <summary>The value converted to the type named (null for no value); what cannot be converted throws.</summary>
        private static object TryCast(object value, string typeName)
        {
            if (value == null || value is DBNull || (!(value is string) && value.ToString().Length == 0))
                return null;
            Type type = Type.GetType(typeName, false, true);
            if (type == null || type.IsInstanceOfType(value))
                return value;
            if (value is string text && text.Length == 0)
                return type == typeof(string) ? text : null;
            if (type == typeof(Guid))
                return new Guid(value.ToString());
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The reader's columns the mapping of its table's jobs (&lt;table&gt;.JOB) maps to the job key
        /// (JOB_Key, which CopyRow leaves out), in the mapping's order.
        /// </summary>
        private List<string> GetFieldListJobKeys(BaseReader reader)
        {
            var fields = new List<string>();
            foreach (DataRow row in m_mapping.MappedRows(reader.TableName + ".JOB", "", ""))
                if (string.Equals(row["V9Column"] as string, "JOB_Key", StringComparison.OrdinalIgnoreCase))
                    foreach (string column in (row["V8Column"] as string ?? "").Split('+'))
                        if (column.Length > 0 && reader.Fields.Keys.Any(k => k.Equals(column, StringComparison.OrdinalIgnoreCase)) && !fields.Contains(column))
                            fields.Add(column);
            return fields;
        }

        /// <summary>The row's job key: the values of the job key columns joined, or null when they hold none.</summary>
        private static string GetJobKey(BaseReader reader, ref List<string> fields)
        {
            string key = string.Concat(fields.Select(f => reader.GetValue(f)?.ToString() ?? ""));
            return key.Length == 0 ? null : key;
        }
    }
}
