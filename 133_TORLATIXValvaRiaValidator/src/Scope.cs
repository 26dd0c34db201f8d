/*
 * Holds one validation scope: a named set of rules together with the list of field names they
 * read, so that each field has a stable index into the value arrays used during validation.
 * Variables, data records and the info expression all register their field names through
 * GetOrCreateField. That method upper-cases a name and either returns its existing index or
 * appends it. Variables copy a value out of such an array by index when Calculate runs. Data
 * records keep a separate field list of their own, plus an index into the scope list for the key
 * they join on.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia.Validator {

    /// <summary>
    /// Scopes are Sets of rules that prime agains some set of data.
    /// The data is stored in Fields (basically DB columns) that are evaluated for rules together
    /// Scopes may hold Variables. These are results of calculations made on data primed for a single field.
    /// DataRecords hold data from other tables that are primed into the rules.
    /// </summary>
    public class Scope {

        /// <summary>
        /// The constructors are private, so scopes are made here. The new scope is added to
        /// validation.Scopes before it is returned, so calling New twice with the same name adds
        /// two scopes.
        /// </summary>
        public static Scope New(string name, Validation validation) {
            Scope scope = new Scope(name);
            scope.Validation = validation;
            validation.Scopes.Add(scope);
            return scope;
        }

        /// <summary>
        /// Variable that is calculated by primed data on a single field
        /// </summary>
        public class Variable {
            private Scope m_Scope = null;
            private string m_Name = "";
            private string m_Method = "";
            private string m_Field = "";
            private int m_FieldId = -1;
            private string m_Record = "";
            private string m_Parameters = "";

            public Variable(Scope scope, string name, string method, string field, string record, string parameters, bool isExtended = false) {
                m_Scope = scope;
                m_Name = name;
                m_Method = method;
                m_Field = field;
                m_Record = record;
                m_Parameters = parameters;
                // The field is registered in the owning scope at construction, so the scope's
                // field list grows as variables are added. FieldId indexes arrays laid out in that
                // list's order.
                m_FieldId = m_Scope.GetOrCreateField(m_Field);
                IsExtended = isExtended;
            }

            /// <param name="currentValues">values of all fields of a section, that have has been primed</param>
            public void Calculate(Object[] currentValues) {
                // currentValues must follow the order of the scope's Fields list; an array shorter
                // than FieldId + 1 throws IndexOutOfRangeException.
                object methodValue = currentValues[m_FieldId];
                // Only VALUEOF is handled. Any other method leaves CurrentValue at its previous
                // value, which is null until first set.
                switch (m_Method) {
                    case "VALUEOF":
                        {
                            CurrentValue = methodValue;
                        }
                        break;
                }
            }

            public string Name {
                get {
                    return m_Name;
                }
            }

            public string Method {
                get {
                    return m_Method;
                }
            }

            public string Field {
                get {
                    return m_Field;
                }
            }

            public int FieldId {
                get {
                    return m_FieldId;
                }
            }

            public string Record {
                get {
                    return m_Record;
                }
            }

            public string Parameters {
                get {
                    return m_Parameters;
                }
            }

            public object CurrentValue {
                get;
                set;
            }

            public bool IsExtended {
                get;
                set;
            }

        }

        /// <summary>
        /// DataRecords are the link between the xml file and the database table and fields:
        /// A DataRecord declaration is only bound to a data table, it does not use data like the Scope or rules or field do
        /// The list of fields (Table field list) is determined by the rules itself and is populated with data during validation
        /// </summary>
        public class DataRecord {

            private Scope _scope;

            public string Name { get; } = "";

            public string Table { get; } = "";

            public string Parameters { get; } = "";

            public string ScopeKey { get; } = "";

            public int ScopeKeyFieldId { get; } = -1;

            public string KeyConnect { get; } = "";

            public int KeyConnectFieldId { get; } = -1;

            public List<string> Fields { get; } = new List<string>();

            public DataRecord(Scope scope, XmlElement eleDataRecordItem) {
                _scope = scope;
                Name = eleDataRecordItem.GetAttribute("name");
                Table = eleDataRecordItem.GetAttribute("table");
                KeyConnect = eleDataRecordItem.GetAttribute("keyconnect");
                // The key-connect field goes into this record's own Fields list, while the scope
                // key is registered in the scope's list, so the two ids index different arrays.
                KeyConnectFieldId = GetOrCreateField(KeyConnect);
                ScopeKey = eleDataRecordItem.GetAttribute("scopekey");
                ScopeKeyFieldId = _scope.GetOrCreateField(ScopeKey);
                Parameters = eleDataRecordItem.GetAttribute("parameters");
            }

            /// <summary>
            /// TableFields do not involve populating dat like regular fields
            /// </summary>
            public int GetOrCreateField(string field) {
                int result = -1;
                // Names are kept as given and matched with EqualsCaseLess. A match returns the
                // first matching index; otherwise the name is appended. For example, with Fields
                // ["ID"], adding "Name" returns 1.
                if (Fields.Any(t => (t.EqualsCaseLess(field)))) {
                    for (int i = 0; i < Fields.Count; i++) {
                        if (Fields[i].EqualsCaseLess(field)) {
                            result = i;
                            break;
                        }
                    }
                } else {
                    result = Fields.Count;
                    Fields.Add(field);
                }
                return result;
            }
        }

        private List<Rule> m_rules = new List<Rule>();
        private List<string> m_Fields = new List<string>();
        // $CODESEQUENCE is a special field that holds the concatenated observation codes
        private int m_CodeSequenceFieldId = -1;
        private string m_InfoExpression = "";
        private string m_originalInfoExpression = "";
        /// <summary>
        /// Position i holds the scope field id for placeholder {i} in m_InfoExpression; it is
        /// filled by SetInfoExpression.
        /// </summary>
        private List<int> m_InfoExpressionFieldIds = new List<int>();
        private Dictionary<string, Variable> m_Variables = new Dictionary<string, Variable>();
        private Dictionary<string, DataRecord> m_dataRecords = new Dictionary<string, DataRecord>();

        private Scope() {
        }

        private Scope(string name) {
            Name = name;
        }

        internal int GetOrCreateField(string field) {
            int result = -1;
            // Names are stored upper-cased with ToUpperInvariant, so "Code" and "CODE" share one
            // index. A new name gets the next index; for example, the third distinct name gets 2.
            if (m_Fields.Contains(field.ToUpperInvariant())) {
                result = m_Fields.IndexOf(field.ToUpperInvariant());
            } else {
                result = m_Fields.Count;
                m_Fields.Add(field.ToUpperInvariant());
                if (field.StartsWith("$")) {
                    field = GetSqlSpecialField(field);
                    // The check uses the stored upper-cased name, so "$codesequence" also sets
                    // m_CodeSequenceFieldId.
                    if (m_Fields[result] == "$CODESEQUENCE") {
                        m_CodeSequenceFieldId = result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a special field name, in any case, to a SQL select fragment; any name other than
        /// $CODESEQUENCE gives an empty string.
        /// </summary>
        internal string GetSqlSpecialField(string field) {
            string result = "";
            switch (field.ToUpperInvariant()) {
                case "$CODESEQUENCE":
                    result = "((SELECT ','+OBS_OpCode FROM SECOBS WHERE SECOBS.OBS_Inspection_FK = SECINSP.INS_PK AND SECOBS.OBS_Deleted IS NULL ORDER BY SECOBS.OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                    break;
            }
            return result;
        }

        public string Name { get; private set; }

        public Validation Validation { get; private set; }

        public List<Rule> Rules {
            get { return m_rules; }
        }

        public List<string> Fields {
            get { return m_Fields; }
        }

        /// <summary>
        /// Rule.New receives this scope's Validation, which is set only when the scope was made
        /// through New.
        /// </summary>
        public Rule AddNewRule(int id) {
            Rule result = Rule.New(Validation, this, id);
            m_rules.Add(result);
            return result;
        }

        public void AddNewVariable(string name, string method, string field, string record, string parameters, bool isExtended = false) {
            Variable variable = new Variable(this, name, method, field, record, parameters, isExtended);
            // Dictionary.Add throws ArgumentException for a duplicate name. The field is still
            // registered in the scope first, because the Variable is constructed before the add.
            m_Variables.Add(variable.Name, variable);
        }

        public Dictionary<string, Variable> Variables {
            get {
                return m_Variables;
            }
        }

        public Dictionary<string, DataRecord> DataRecords {
            get {
                return m_dataRecords;
            }
        }

        /// <summary>
        /// The getter and setter work on the unparsed text only; the setter does not fill
        /// m_InfoExpressionFieldIds, which only SetInfoExpression does.
        /// </summary>
        public string InfoExpression {
            get {
                return m_originalInfoExpression;
            }
            set { m_originalInfoExpression = value; }
        }

        public void AddNewDataRecord(XmlElement eleDataRecordItem) {
            DataRecord dataRecord = new DataRecord(this, eleDataRecordItem);
            // Keys are the record's name attribute; a duplicate name throws ArgumentException
            // after the record's fields are already registered in the scope.
            m_dataRecords.Add(dataRecord.Name, dataRecord);
        }

        internal void SetInfoExpression(string expr) {
            string result = "";
            m_originalInfoExpression = expr;
            // Each braced name becomes its placeholder position, and any ":format" part is kept.
            // For example, "A {X:N2} b {Y}" becomes "A {0:N2} b {1}", with ids [id(X), id(Y)].
            while (expr.IndexOf("{") >= 0) {
                result += expr.Substring(0, expr.IndexOf("{") + 1);
                expr = expr.Substring(expr.IndexOf("{") + 1);
                // Every '{' needs a later '}'; otherwise IndexOf returns -1 and Substring throws.
                string cfield = expr.Substring(0, expr.IndexOf("}"));
                if (cfield.IndexOf(":") >= 0) {
                    // expr keeps the colon onward, so the format text after the name is copied to
                    // the result on the next pass.
                    expr = expr.Substring(expr.IndexOf(":"));
                    cfield = cfield.Substring(0, cfield.IndexOf(":"));
                } else {
                    expr = expr.Substring(expr.IndexOf("}"));
                }
                int fId = GetOrCreateField(cfield);
                // The position in the list is written, not the field id, so a field used twice
                // gets two positions that point to the same id.
                result += m_InfoExpressionFieldIds.Count.ToString();
                m_InfoExpressionFieldIds.Add(fId);
            }
            result += expr;
            m_InfoExpression = result;
        }
    }
}
