/*
 * Describes a master command as a CommandRule with four nullable columns: master path and output
 * path strings, and priority and mode flag ints. Each column is read and written by name through
 * the base class's column accessors.
 */
using System.Xml.Serialization;

using TORLATIX.Core;

namespace TORLATIX.Core.COMMAND
{
    public class MasterRule : CommandRule
    {
        public const string RECIPIENT = "TORLATIX.ValvaRia.Master";

        public MasterRule()
            : base()
        {
            // These names are the same strings ConverterRule uses for its matching properties,
            // except that ConverterRule never adds RULE_MasterPath.
            this.Columns.Add("RULE_MasterPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_OutputPath", typeof(string)).AllowDBNull = true;
            this.Columns.Add("RULE_Priority", typeof(int)).AllowDBNull = true;
            this.Columns.Add("RULE_ModeFlag", typeof(int)).AllowDBNull = true;
        }

        #region Properties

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
                // Any read failure, including a stored value that is not a boxed int, yields 0,
                // the same value a stored zero gives.
                try { return (int)GetColumnValue("RULE_Priority"); }
                catch { return 0; }
            }
            set { SetColumnValue("RULE_Priority", value); }
        }

        public int RuleModeFlag
        {
            get
            {
                try { return (int)GetColumnValue("RULE_ModeFlag"); }
                catch { return 0; }
            }
            set { SetColumnValue("RULE_ModeFlag", value); }
        }

        #endregion
    }
}
