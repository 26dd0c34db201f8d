/*
 * Holds a rule's boolean flag, description and id behind plain get/set properties, which default
 * to false, null and 0. CreateTableWithRuleValues sets Bool to false and then to the task value of
 * the last matching rule.
 */
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataValidator.Model
{/// <summary>
 /// a task is the basic object of a Rule 
 /// </summary>
    public class Task
    {
        bool m_bool;
        string m_ruleDescription;
        int m_ruleId;
        public bool Bool
        {
            set
            {
                m_bool = value;
            }
            get
            {
                return m_bool;
            }
        }

        public string RuleDescription
        {
            set
            {
                m_ruleDescription = value;
            }
            get
            {
                return m_ruleDescription;
            }

        }
        public int RuleId
        {
            set
            {
                m_ruleId = value;
            }
            get
            {
                return m_ruleId;
            }
        }

    }

}
