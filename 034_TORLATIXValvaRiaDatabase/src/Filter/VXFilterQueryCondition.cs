/*
 * Describes one filter condition: a column, an operator, a value or value list, an And/Or link,
 * and the table or tables it applies to. Binary serialization keeps the untranslated parts only;
 * translations and ReturnNoResults live in NonSerialized fields, so after deserialization they are
 * null or false and must be set again.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
    [Serializable]
    public class VXFilterQueryCondition
    {
        public VXFilterQueryCondition() { }
        /// <summary>
        /// Copies column, operator, logic operator and value with their translations, plus Column2,
        /// both table names, ColumnType and IsOptionReadonly; ValueIn, TableNameTranslation,
        /// ReturnNoResults and the reference-empty fields keep their defaults.
        /// </summary>
        public VXFilterQueryCondition(VXFilterQueryCondition condition) 
        {
            this.Column = condition.Column;
            this.ColumnTranslation = condition.ColumnTranslation;
            this.LogicOperator = condition.LogicOperator;
            this.LogicOperatorTranslation = condition.LogicOperatorTranslation;
            this.Operator = condition.Operator;
            this.OperatorTranslation = condition.OperatorTranslation;
            this.Value = condition.Value;
            this.Column2 = condition.Column2;
            this.TableName = condition.TableName;
            this.Table2Name = condition.Table2Name;
            this.ColumnType = condition.ColumnType;
            this.IsOptionReadonly = condition.IsOptionReadonly;
        }

        /// <summary>
        /// Translation strings are display text and are left out of serialization, so they are null
        /// after deserialization until assigned again.
        /// </summary>
        [NonSerialized]
        private string m_columnTranslation;

        [NonSerialized]
        private string m_operatorTranslation;

        [NonSerialized]
        private string m_logicOperatorTranslation;

        [NonSerialized]
        private string m_tableNameTranslation;

        [NonSerialized]
        private bool m_returnNoResults;

        /// <summary>
        /// Turns the condition into a reference-empty check: the original column moves to
        /// EmptyConditionColumn and Column becomes the reference column on the owner table. Call it
        /// once, since a second call would overwrite EmptyConditionColumn with the reference column
        /// name.
        /// </summary>
        public void PrepareReferenceEmptyCondition(string ownerTableName, string referenceColumnName)
        {
            this.IsReferenceEmptyCondition = true;
            this.TableName = ownerTableName;
            this.EmptyConditionColumn = this.Column;
            this.Column = referenceColumnName;
        }

        /// <summary>
        /// Column in query
        /// </summary>
        public string Column { get; set; }

        /// <summary>
        /// Translated column
        /// </summary>
        public string ColumnTranslation
        {
            get { return this.m_columnTranslation; }
            set { this.m_columnTranslation = value; }
        }

        /// <summary>
        /// Simple operator
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// Operator translation
        /// </summary>
        public string OperatorTranslation
        {
            get { return this.m_operatorTranslation; }
            set { this.m_operatorTranslation = value; }
        }

        /// <summary>
        /// And, Or
        /// </summary>
        public string LogicOperator { get; set; }

        /// <summary>
        /// Logic operator translation
        /// </summary>
        public string LogicOperatorTranslation
        {
            get { return this.m_logicOperatorTranslation; }
            set { this.m_logicOperatorTranslation = value; }
        }

        /// <summary>
        /// Condition value
        /// </summary>
        public string Value { get; set; }

        public bool IsOptionReadonly { get; set; }

        public bool IsReferenceEmptyCondition { get; set; }

        public string EmptyConditionColumn { get; set; }

        public string Column2 { get; set; }

        /// <summary>
        /// The setter stores the list reference itself, so later changes to that list show up in
        /// the condition.
        /// </summary>
        private List<string> m_valueIn;
        public List<string> ValueIn
        {
            get { return m_valueIn; }
            set { m_valueIn = value; }
        }

        /// <summary>
        /// Condition base table name (i.e. sewer.Manual)
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Relations with second table name (i.e. sewer.Antialkali_Category)
        /// </summary>
        public string Table2Name { get; set; }

        /// <summary>
        /// Not serialized, so it reads false after deserialization, and the copy constructor does
        /// not carry it over.
        /// </summary>
        public bool ReturnNoResults
        {
            get { return this.m_returnNoResults; }
            set { this.m_returnNoResults = value; }
        }

        public string TableNameTranslation
        {
            get { return this.m_tableNameTranslation; }
            set { this.m_tableNameTranslation = value; }
        }

        public string ColumnType { get; set; }

        /// <summary>
        /// Only the exact, case-sensitive string "Date" gives Date; anything else, including null
        /// or "date", gives String.
        /// </summary>
        public VXColumnType VxColumnType
        {
            get
            {
                switch (this.ColumnType)
                {
                    case "Date":
                        return VXColumnType.Date;
                    default:
                        return VXColumnType.String;
                }
            }
        }
    }
}
