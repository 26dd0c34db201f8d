/*
 * Describes a conversion command as a CommandRule with extra typed columns: path and connection
 * strings under RULE_V8 and RULE_V9 prefixes, a mapping file path, an output path, and int
 * priority and mode values. The constructor adds each column, and each property reads or writes
 * one of them by name through the base class's GetColumnValue and SetColumnValue. Reading never
 * throws, because a failing lookup or cast yields null for strings and 0 for ints, while writing
 * passes any error straight to the caller.
 */
using System;
using System.Xml.Serialization;

using TORLATIX.Core;

namespace TORLATIX.Core.COMMAND
{
    public class ConverterRule : CommandRule
    {
        /// <summary>
        /// Names the component this rule is addressed to; MasterRule and MergerRule each carry
        /// their own value under the same constant name.
        /// </summary>
        public const string RECIPIENT = "TORLATIX.ValvaRia.Converter";

        /// <summary>
        /// Runs the base constructor first, then adds fifteen columns, all accepting DB nulls, so a
        /// rule can be built with only some of them filled in.
        /// </summary>
        public ConverterRule()
            : base()
        {
            this.Columns.Add("RULE_V8RootPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8DataConnection", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8DatabaseName", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8PicturePath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8VideoPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8InclinationPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8DocumentPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8DrawingPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V8SketchPath", typeof(string)).AllowDBNull = true;

            this.Columns.Add("RULE_V9DataConnection", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_V9MetaConnection", typeof(string)).AllowDBNull = true;

            this.Columns.Add("RULE_MappingFilePath", typeof(string)).AllowDBNull = true;

            this.Columns.Add("RULE_OutputPath", typeof(string)).AllowDBNull = true;

            // Priority and mode flag are int columns, but their properties below return int rather
            // than int?, so a null cannot be expressed through them.
            this.Columns.Add("RULE_Priority", typeof(int)).AllowDBNull = true;

            this.Columns.Add("RULE_ModeFlag", typeof(int)).AllowDBNull = true;
        }

        public string RuleV8RootPath
        {
            get
            {
                // Every getter below follows this pattern: any exception from GetColumnValue or
                // from the cast, such as a stored value that is not a string, is swallowed and
                // reported as null, so null means either unset or unreadable.
                try { return (string)GetColumnValue("RULE_V8RootPath"); }
                catch { return null; }
            }
            // Setters have no try/catch, so a failure inside SetColumnValue reaches the caller.
            set { SetColumnValue("RULE_V8RootPath", value); }
        }

        public string RuleV8DataConnection
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8DataConnection"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8DataConnection", value); }
        }

        public string RuleV8DatabaseName
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8DatabaseName"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8DatabaseName", value); }
        }

        public string RuleV8PicturePath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8PicturePath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8PicturePath", value); }
        }

        public string RuleV8VideoPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8VideoPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8VideoPath", value); }
        }

        public string RuleV8InclinationPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8InclinationPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8InclinationPath", value); }
        }

        public string RuleV8DocumentPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8DocumentPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8DocumentPath", value); }
        }

        public string RuleV8DrawingPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8DrawingPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8DrawingPath", value); }
        }

        public string RuleV8SketchPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V8SketchPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V8SketchPath", value); }
        }

        public string RuleV9DataConnection
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V9DataConnection"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V9DataConnection", value); }
        }

        public string RuleV9MetaConnection
        {
            get
            {
                try { return (string)GetColumnValue("RULE_V9MetaConnection"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_V9MetaConnection", value); }
        }

        public string MappingFilePath
        {
            get
            {
                // The column string must match the one added in the constructor exactly; a
                // mismatch would not throw here but would always return null.
                try { return (string)GetColumnValue("RULE_MappingFilePath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_MappingFilePath", value); }
        }

        /// <summary>
        /// No RULE_MasterPath column is added in this constructor, so setting this property throws
        /// and the getter falls back to null.
        /// </summary>
        public string RuleMasterPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_MasterPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_MasterPath", value); }
        }

        public string RuleOutputPath
        {
            get
            {
                try { return (string)GetColumnValue("RULE_OutputPath"); }
                catch { return null; }
            }
            set { SetColumnValue("RULE_OutputPath", value); }
        }

        public int RulePriority
        {
            get
            {
                // Returns 0 both when the column holds 0 and when reading fails, so callers cannot
                // tell an unset priority from a zero one; for example, a stored long or DB null
                // fails the unboxing cast to int and yields 0.
                try { return (int)GetColumnValue("RULE_Priority"); }
                catch { return 0; }
            }
            set { SetColumnValue("RULE_Priority", value); }
        }

        public int RuleModeFlag
        {
            get
            {
                // Uses the same 0 fallback as RulePriority, so a failed read looks like mode 0.
                try { return (int)GetColumnValue("RULE_ModeFlag"); }
                catch { return 0; }
            }
            set { SetColumnValue("RULE_ModeFlag", value); }
        }
    }
}
