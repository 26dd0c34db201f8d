/*
 * Defines the DataTable for rules, named Rule, with the thirteen RULE_ columns from BaseCommand
 * plus two path columns. Each property reads or writes one column of row 0 through GetColumnValue
 * and SetColumnValue, so one instance represents one rule and has no rows until the first set.
 * CommandReaderWriter stores many rules as rows of one such table and hands them out as single-row
 * copies, which is the shape these properties expect.
 */
using System;

namespace TORLATIX.Core.COMMAND
{
    /// <summary>
    /// Definition des RULE-DataTables
    /// </summary>
    public class CommandRule : BaseCommand
    {
        /// <summary>
        /// Prefix der jeder Spalte vorangestellt ist
        /// </summary>
        public const string PREFIX = "RULE_";


        /// <summary>
        /// The name Rule and the RULE_ prefix fix the XML element and field names.
        /// CommandReaderWriter.Update filters and writes RULE_ID, RULE_Status, RULE_Result and
        /// RULE_Error by these literal names.
        /// </summary>
        public CommandRule() : base("Rule", PREFIX)
        {
            Columns.Add(PREFIX + "V9RootPath", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "V9DataPath", typeof(string)).AllowDBNull = true;
        }

        #region TABELLENSPALTEN

        /// <summary>
        /// Update looks rows up by the text of this value, so a rule that is to be updated later
        /// needs its RuleID set.
        /// </summary>
        public Guid? RuleID
        {
            get
            {
                try { return (Guid?)GetColumnValue("RULE_ID"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_ID", value); }
        }

        public string RuleName
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Name"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Name", value); }
        }

        /// <summary>
        /// Returns 0 both for an unset number and for a stored 0, because unboxing null or DBNull
        /// into int throws and is caught.
        /// </summary>
        public int RuleNumber
        {
            get
            {
                try { return (int)GetColumnValue("RULE_Number"); }
                catch { return 0; }
            }
            set { SetColumnValue("RULE_Number", value); }
        }

        public string RuleType
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Type"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Type", value); }
        }

        public string RuleDescription
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Description"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Description", value); }
        }

        /// <summary>
        /// Status, result and error are the only fields Update copies back into the shared rule
        /// table; other fields changed on a returned copy are not written back.
        /// </summary>
        public string RuleStatus
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Status"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Status", value); }
        }

        public string RuleMethod
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Method"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Method", value); }
        }

        public string RuleDebug
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Debug"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Debug", value); }
        }

        public string RuleProgress
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Progress"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Progress", value); }
        }

        public string RuleResult
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Result"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Result", value); }
        }

        public string RuleError
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Error"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Error", value); }
        }

        public string RuleRemark
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Remark"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Remark", value); }
        }

        public string RuleConnection
        {
            get
            {
                try { return (string)GetColumnValue("RULE_Connection"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_Connection", value); }
        }

        /// <summary>
        /// Pfad zum V9-Root-Verzeichnis auf dem vernetzen Laufwerk INIs und DLLs
        /// </summary>
        public string RuleV9RootPath
        {
            // The paths are plain strings: nothing here checks that they exist or changes their
            // separators.
            get
            {
                // The column name must stay equal to PREFIX + "V9RootPath" as added in the
                // constructor, otherwise SetColumnValue throws.
                try { return (string)GetColumnValue("RULE_V9RootPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V9RootPath", value); }
        }
        /// <summary>
        /// Pfad zum V9-DATA-Verzeichnis auf dem vernetzen Laufwerk für Images und Reports
        /// </summary>
        public string RuleV9DataPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V9DataPath"); }
                catch { return null; }
            }
            // A null path is stored as DBNull and reads back as null, the same as a path never
            // set.
            set { SetColumnValue("RULE_V9DataPath", value); }
        }
        #endregion TABELLENSPALTEN

    }
}
