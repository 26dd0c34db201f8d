/*
 * Bundles one Command table and one rule table of type T into a DataSet, so that a command and its
 * rules travel together as one XML document. Save and Serialize write that document to a file or a
 * string, and Read and Deserialize load it back. Rules go in through AddRule or the Rules setter
 * and come out of the Rules getter as separate single-row copies. Update writes the status, result
 * and error of a processed rule back onto the row with the same RULE_ID. The Command-prefixed
 * properties forward to the command table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TORLATIX.Core.COMMAND
{
    /// <summary>
    /// DataSet für die dokumentation des Informationsflusses zwischen 
    /// V9-/WC-Programmen. 
    /// </summary>
    public class CommandReaderWriter<T> where T : CommandRule, new()
    {
        #region FELDER

        private DataSet m_commandSet;
        private Command m_commandTable;
        private T m_ruleTable;


        #endregion FELDER

        #region EIGENSCHAFTEN

        public DataSet CommandSet
        {
            get { return m_commandSet; }
            set { m_commandSet = value; }
        }

        public Command CommandTable
        {
            get { return m_commandTable; }
            // Replacing the table here does not add the new one to CommandSet. Save and Serialize
            // keep writing the old table, while the Command-prefixed properties use the new one.
            set { m_commandTable = value; }
        }

        public T RuleTable
        {
            get { return m_ruleTable; }
            set { m_ruleTable = value; }
        }

        #endregion EIGENSCHAFTEN

        #region PUBLIC METHODEN

        /// <summary>
        /// Builds the DataSet schema before any data arrives. ReadXml with IgnoreSchema loads only
        /// data that matches these two tables and their columns, and drops the rest.
        /// </summary>
        public CommandReaderWriter()
        {
            m_commandSet = new DataSet();
            m_commandSet.DataSetName = "CommandReaderWriter";
            m_commandSet.Namespace = "TORLATIX.Core.COMMAND";
            m_commandTable = new Command();
            m_commandSet.Tables.Add(m_commandTable);
            m_ruleTable = new T();
            m_commandSet.Tables.Add(m_ruleTable);
        }

        /// <summary>
        /// Chains to the parameterless constructor first so both tables exist before Deserialize
        /// runs; malformed XML throws out of this constructor.
        /// </summary>
        public CommandReaderWriter(string commandString) : this()
        {
            Deserialize(commandString);
        }


        /// <summary>
        /// Copies only the first row of rule, and the copy is independent of it. An empty rule
        /// throws at Rows[0], and any extra rows are ignored.
        /// </summary>
        public void AddRule(T rule)
        {
            if (m_ruleTable != null)
            {
                m_ruleTable.ImportRow(rule.Rows[0]);
            }
        }

        /// <summary>
        /// Each stored row is copied into its own new T, so every returned rule has exactly one row
        /// and editing it leaves this table unchanged. Changes go back through Update or by
        /// assigning Rules.
        /// </summary>
        public IEnumerable<T> Rules
        {
            get
            {
                List<T> result = new List<T>();
                if (m_ruleTable != null)
                {
                    foreach (DataRow row in m_ruleTable.Rows)
                    {
                        T rule = new T();
                        rule.ImportRow(row);
                        result.Add(rule);
                    }
                }
                return result.AsEnumerable();
            }
            // Clears the table first, then imports every row of every given rule; null leaves the
            // table empty. Assigning the getter's own result back works because those rules are
            // separate copies.
            set
            {
                if (m_ruleTable != null)
                {
                    m_ruleTable.Clear();
                    if (value != null)
                    {
                        foreach (T rule in value)
                        {
                            foreach (DataRow row in rule.Rows)
                            {
                                m_ruleTable.ImportRow(row);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds the row with a filter built from the text of result.RuleID, for example RULE_ID =
        /// '&lt;guid&gt;'. Only the first match is changed, and only its status, result and error;
        /// with no match nothing happens.
        /// </summary>
        public void Update(T result)
        {
            if (m_ruleTable != null)
            {
                DataRow[] resultRows = m_ruleTable.Select("RULE_ID = '" + result.RuleID.ToString() + "'");
                if (resultRows.Length > 0)
                {
                    resultRows[0].BeginEdit();
                    resultRows[0]["RULE_Status"] = result.RuleStatus;
                    resultRows[0]["RULE_Result"] = result.RuleResult;
                    resultRows[0]["RULE_Error"] = result.RuleError;
                    resultRows[0].EndEdit();
                    // AcceptChanges marks the row Unchanged, so DataSet change tracking such as
                    // HasChanges no longer reports this update.
                    resultRows[0].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Makes sure the target folder exists, then writes the data without an inline schema. Any
        /// exception, such as an unwritable path, becomes false instead of propagating.
        /// </summary>
        public bool Save(string filePath)
        {
            try
            {
                CoreLib.CreateDirectory(Path.GetDirectoryName(filePath), true);

                if (m_commandSet != null)
                {
                    m_commandSet.WriteXml(filePath, XmlWriteMode.IgnoreSchema);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Loads into the existing tables by adding rows rather than replacing them. Since the
        /// properties read row 0, reading into an instance that already holds a command leaves the
        /// earlier values visible. Errors return false.
        /// </summary>
        public bool Read(string filePath)
        {
            try
            {
                CoreLib.CreateDirectory(Path.GetDirectoryName(filePath), true);

                if (m_commandTable != null)
                {
                    m_commandSet.ReadXml(filePath, XmlReadMode.IgnoreSchema);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Produces the same XML that Save writes to a file, which the string constructor or
        /// Deserialize can load again.
        /// </summary>
        public string Serialize()
        {
            if (m_commandSet != null)
            {
                StringWriter stringWriter = new StringWriter();
                m_commandSet.WriteXml(stringWriter, XmlWriteMode.IgnoreSchema);
                return stringWriter.ToString();
            }
            return null;
        }

        /// <summary>
        /// Follows the same loading rules as Read, but exceptions from null, missing or malformed
        /// XML reach the caller instead of becoming false.
        /// </summary>
        public void Deserialize(string cmdString)
        {
            if (m_commandSet != null)
            {
                StringReader stringReader = new StringReader(cmdString);
                m_commandSet.ReadXml(stringReader, XmlReadMode.IgnoreSchema);
            }
        }
        #endregion PUBLIC METHODEN

        #region COMMAND

        /// <summary>
        /// These forwarding properties do no checks, so they throw NullReferenceException once
        /// CommandTable has been set to null.
        /// </summary>
        public Guid? CommandID
        {
            get { return m_commandTable.CommandID; }
            set { m_commandTable.CommandID = value; }
        }

        public string CommandName
        {
            get { return m_commandTable.CommandName; }
            set { m_commandTable.CommandName = value; }
        }

        public int CommandNumber
        {
            get { return m_commandTable.CommandNumber; }
            set { m_commandTable.CommandNumber = value; }
        }

        public string CommandType
        {
            get { return m_commandTable.CommandType; }
            set { m_commandTable.CommandType = value; }
        }

        public string CommandDescription
        {
            get { return m_commandTable.CommandDescription; }
            set { m_commandTable.CommandDescription = value; }
        }

        public string CommandStatus
        {
            get { return m_commandTable.CommandStatus; }
            set { m_commandTable.CommandStatus = value; }
        }

        public string CommandMethod
        {
            get { return m_commandTable.CommandMethod; }
            set { m_commandTable.CommandMethod = value; }
        }

        public string CommandDebug
        {
            get { return m_commandTable.CommandDebug; }
            set { m_commandTable.CommandDebug = value; }
        }

        public string CommandProgress
        {
            get { return m_commandTable.CommandProgress; }
            set { m_commandTable.CommandProgress = value; }
        }

        public string CommandResult
        {
            get { return m_commandTable.CommandResult; }
            set { m_commandTable.CommandResult = value; }
        }

        public string CommandError
        {
            get { return m_commandTable.CommandError; }
            set { m_commandTable.CommandError = value; }
        }

        public string CommandRemark
        {
            get { return m_commandTable.CommandRemark; }
            set { m_commandTable.CommandRemark = value; }
        }

        public string CommandConnection
        {
            get { return m_commandTable.CommandConnection; }
            set { m_commandTable.CommandConnection = value; }
        }

        public string CommandFormat
        {
            get { return m_commandTable.CommandFormat; }
            set { m_commandTable.CommandFormat = value; }
        }

        public string CommandVersion
        {
            get { return m_commandTable.CommandVersion; }
            set { m_commandTable.CommandVersion = value; }
        }

        public string CommandSender
        {
            get { return m_commandTable.CommandSender; }
            set { m_commandTable.CommandSender = value; }
        }

        public string CommandRecipient
        {
            get { return m_commandTable.CommandRecipient; }
            set { m_commandTable.CommandRecipient = value; }
        }

        public DateTime? CommandSentTime
        {
            get { return m_commandTable.CommandSentTime; }
            set { m_commandTable.CommandSentTime = value; }
        }

        public string CommandExecuting
        {
            get { return m_commandTable.CommandExecuting; }
            set { m_commandTable.CommandExecuting = value; }
        }

        public DateTime? CommandExecTime
        {
            get { return m_commandTable.CommandExecTime; }
            set { m_commandTable.CommandExecTime = value; }
        }

        public string CommandEntcrypted
        {
            get { return m_commandTable.CommandEntcrypted; }
            set { m_commandTable.CommandEntcrypted = value; }
        }

        public string CommandProfile
        {
            get { return m_commandTable.CommandProfile; }
            set { m_commandTable.CommandProfile = value; }
        }

        public Guid? CommandWorkstationID
        {
            get { return m_commandTable.CommandWorkstationID; }
            set { m_commandTable.CommandWorkstationID = value; }
        }

        public string CommandOwner
        {
            get { return m_commandTable.CommandOwner; }
            set { m_commandTable.CommandOwner = value; }
        }
        #endregion COMMAND

    }
}
