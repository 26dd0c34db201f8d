/*
 * Holds one filter condition: a column, an operator, a value or value list, a logic operator
 * joining it to the others, and the tables involved, plus display translations. The translations
 * and the ReturnNoResults flag are marked NonSerialized, so binary serialization drops them and a
 * deserialized condition has them null or false.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    [Serializable]
    public class VXFilterQueryCondition
    {            
        public VXFilterQueryCondition()
        {
        }

        /// <summary>
        /// Copies twelve properties by assignment; ValueIn, ReturnNoResults and
        /// TableNameTranslation are not carried over and start null or false in the copy. A null
        /// condition throws NullReferenceException on the first read.
        /// </summary>
        public VXFilterQueryCondition(VXFilterQueryCondition condition)
        {
            Column = condition.Column;
            ColumnTranslation = condition.ColumnTranslation;
            LogicOperator = condition.LogicOperator;
            LogicOperatorTranslation = condition.LogicOperatorTranslation;
            Operator = condition.Operator;
            OperatorTranslation = condition.OperatorTranslation;
            Value = condition.Value;
            Column2 = condition.Column2;            
            TableName = condition.TableName;
            Table2Name = condition.Table2Name;
            ColumnType = condition.ColumnType;
            IsOptionReadonly = condition.IsOptionReadonly;                        
        }

        public string Column { get; set; }
        [NonSerialized]
        private string m_columnTranslation;
        public string ColumnTranslation { get { return m_columnTranslation; } set { m_columnTranslation = value; } }
        public string Operator { get; set; }
        [NonSerialized]
        private string m_operatorTranslation;
        public string OperatorTranslation { get { return m_operatorTranslation; } set { m_operatorTranslation = value; } }
        public string LogicOperator { get; set; }
        [NonSerialized]
        private string m_logicOperatorTranslation;
        public string LogicOperatorTranslation { get { return m_logicOperatorTranslation; } set { m_logicOperatorTranslation = value; } }
        public string Value { get; set; }
        /// <summary>
        /// Indicates of condition option is readonly for user filter templates
        /// </summary>
        public bool IsOptionReadonly { get; set; }
        public string Column2 { get; set; }
        private List<string> m_valueIn;
        public List<string> ValueIn { get { return m_valueIn; } set { m_valueIn = value; } }
        public string TableName { get; set; }
        public string Table2Name { get; set; }
        [NonSerialized]
        private bool m_returnNoResults;
        public bool ReturnNoResults { get { return m_returnNoResults;} set { m_returnNoResults = value; } }
        [NonSerialized]
        private string m_tableNameTranslation;
        public string TableNameTranslation { get { return m_tableNameTranslation; } set { m_tableNameTranslation = value; } }
        public string ColumnType { get; set; }

        /// <summary>
        /// Column type (date, string)
        /// </summary>
        public VXColumnType VxColumnType
        {
            // Only an exact, case-sensitive "Date" gives Date; any other text, including null,
            // gives String.
            get 
            {
                if (ColumnType == "Date")
                    return VXColumnType.Date;
                return VXColumnType.String; 
            }
        }
    }
}
