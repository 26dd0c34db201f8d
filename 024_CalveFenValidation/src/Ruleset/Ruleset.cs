/*
 * Turns XML validation rule files into named scopes holding rules, variables, foreign data records
 * and sub-scopes. The Ruleset constructor reads each file through ReadXml, which lets
 * TranslationHelper rewrite texts in the loaded DOM for the requested language before building
 * scopes from its rules elements; an extension file first loads its base file and then adds its
 * own rules. Within a Scope each field name gets one case-insensitive list index, and info
 * expression placeholders, variables, data record keys and the group field all refer to those
 * indices, so row values passed to GetRecordInfoText must follow that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using System.Linq;
using System.IO;
using System.Globalization;

namespace CalveFen.Validation.Ruleset
{

    /// <summary>
    /// Represents the validation result for the ruleset
    /// </summary>
    public class RulesetValidationResult : ValidationResult
    {
        public override string RuleName { get; set; } = "Ruleset";
        public string? ScopeInfo { get; set; } = null;

    }

    public class Ruleset
    {
        /// <summary>
        /// DOM of the file currently being read; it is replaced for each file passed to the
        /// constructor.
        /// </summary>
        private readonly XmlDocument _xmlDoc;
        /// <summary>
        /// DOM of the base file named by an extension file's settings/basedon element.
        /// </summary>
        private XmlDocument _xmlDocBasedOn;
        public Ruleset(string xmlFile, string languageAndCountry)
            : this(new[] { xmlFile }, languageAndCountry)
        {
        }

        /// <summary>
        /// Scopes keyed by scope name, shared by all files read by this instance; a later rules
        /// element or file that reuses a name makes Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<string, Scope> _scopes = new();
        private string _xmlFileBasedOn = "";
        /// <summary>
        /// Primary validation file name
        /// </summary>
        public string ValidationFile { get; } = "";
        /// <summary>
        /// Files are read in the given order into the same scope dictionary, so ValidationFile and
        /// _xmlDoc end up referring to the last one. XmlDocument.Load throws if a file is missing
        /// or not well-formed XML.
        /// </summary>
        public Ruleset(IEnumerable<string> xmlFiles, string languageAndCountry)
        {
            foreach (var ruleFile in xmlFiles)
            {
                // ValidationFile is set before ReadXml because the non-extension branch derives
                // the node or section/lateral default from this name.
                ValidationFile = ruleFile;
                _xmlDoc = new XmlDocument();
                _xmlDoc.Load(ValidationFile);
                this.ReadXml(languageAndCountry);
            }
        }


        public IDbConnection? Connection { get; private set; }
        public string CurrentProjectRootFolder { get; set; }
        public Dictionary<Guid, StringBuilder?> AllCodeSequences { get; set; }

        /// <summary>
        /// Collects rules from every top-level scope and its direct sub-scopes; rules in deeper
        /// sub-scopes are not included.
        /// </summary>
        public List<Rule> AllRules()
        {
            var ret = new List<Rule>();
            foreach (var scope in _scopes.Values)
            {
                ret.AddRange(scope.Rules);
                foreach (var subScope in scope.SubScopes)
                    ret.AddRange(subScope.Rules);
            }
            return ret;
        }
        /// <summary>
        /// Walks the sub-scope tree depth first and deletes rules in sub-scopes of the searched
        /// kind that compare the given field with the given comparer type. Once a matching
        /// sub-scope yields a removal, the remaining sub-scopes at that level are not searched; a
        /// matching sub-scope with nothing removed is still searched below.
        /// </summary>
        private void RemoveRule(Scope scope, NamedScopeTypes searchedName, CompareTypes type, string fieldName)
        {
            if (scope.SubScopes.Count < 1)
                return;
            for (var i = 0; i < scope.SubScopes.Count; i++)
            {
                if (scope.SubScopes[i].NamedScope == searchedName)
                {
                    bool removed = false;
                    // Runs backwards so RemoveAt does not shift the indices of rules still to be
                    // checked.
                    for (var j = scope.SubScopes[i].Rules.Count - 1; j > -1; j--)
                    {
                        if (scope.SubScopes[i].Rules[j].ContainsFieldAndTypeComparer(type, fieldName))
                        {
                            scope.SubScopes[i].Rules.RemoveAt(j);
                            removed = true;
                        }
                    }
                    if (removed)
                        return;
                }
                RemoveRule(scope.SubScopes[i], searchedName, type, fieldName);
            }

        }

        public IEnumerable<Scope> Scopes => _scopes.Values;

        /// <summary>
        /// True when this scope or any scope below it has a NamedScope whose enum name contains
        /// JobPositions, e.g. SectionJobPositions.
        /// </summary>
        private static bool ScopeContainsJobPositions(Scope scope)
        {
            if (scope.NamedScope.ToString().Contains("JobPositions"))
                return true;
            if (scope.SubScopes.Count > 0)
                if (scope.SubScopes.Any(s => ScopeContainsJobPositions(s)))
                    return true;
            return false;
        }

        /// <summary>
        /// An extension root named wcvalidationextension is read in two layers: the referenced base
        /// file builds the scopes, then the extension's own rules are appended to them. Any other
        /// root is parsed directly. In both cases the loaded file's deactivatedrules/rule entries
        /// are applied last, so they can switch off rules that came from the base file.
        /// </summary>
        private void ReadXml(string languageAndCountry)
        {

            bool isNode = false;
            if (_xmlDoc.DocumentElement.Name == "wcvalidationextension")
            {
                var basedOnFileNode = _xmlDoc.DocumentElement.SelectSingleNode("settings/basedon");
                // The base file name is resolved inside a fixed subfolder of the all-users common
                // documents folder; if settings/basedon is absent, SelectSingleNode returns null
                // and reading InnerText throws.
                _xmlFileBasedOn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX\\Common\\DataValidator", basedOnFileNode.InnerText);
                // Node versus section/lateral defaults come from the base file's name, not the
                // extension's.
                isNode = IsNodeValidationFile(_xmlFileBasedOn);
                _xmlDocBasedOn = new XmlDocument();
                _xmlDocBasedOn.Load(_xmlFileBasedOn);
                this.ReadXml(_xmlDocBasedOn.DocumentElement, isNode, languageAndCountry);

                // Top-level rules/rule entries go to the scope at position 0 of the dictionary's
                // enumeration and nested rules/rules/rule entries to position 1; ElementAt throws
                // if the base file produced fewer scopes.
                foreach (XmlElement ruleSection in _xmlDoc.DocumentElement.SelectNodes("rules/rule"))
                {
                    var scope = _scopes.ElementAt(0);
                    scope.Value.AddXmlRule(ruleSection);
                }
                foreach (XmlElement ruleSection in _xmlDoc.DocumentElement.SelectNodes("rules/rules/rule"))
                {
                    var scope = _scopes.ElementAt(1);
                    scope.Value.AddXmlRule(ruleSection);
                }
            }
            else
            {
                isNode = IsNodeValidationFile(ValidationFile);
                this.ReadXml(_xmlDoc.DocumentElement, isNode, languageAndCountry);
            }

            // The id attribute must be an integer, otherwise XmlConvert.ToInt32 throws. Only each
            // scope's own Rules list is searched, not its sub-scopes, and the search stops at the
            // first rule with that id.
            foreach (XmlElement item in _xmlDoc.DocumentElement.SelectNodes("deactivatedrules/rule"))
            {
                int id = XmlConvert.ToInt32(item.GetAttribute("id"));
                foreach (var scope in _scopes.Values)
                {
                    var rule = scope.Rules.Find(t => t.Id == id);
                    if (rule != null)
                    {
                        rule.IsDeactivated = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// A name containing _NOD, checked through ContainsCaseLess, marks a node rule file; empty
        /// or blank names count as not node.
        /// </summary>
        private static bool IsNodeValidationFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) return false;
            return fileName.ContainsCaseLess("_NOD");
        }

        /// <summary>
        /// Each direct rules child of eleRoot becomes a new top-level scope with its restriction,
        /// info expression and case sensitivity, followed by its rule, variables/item,
        /// foreigndata/datarecord and nested rules children. Other root children are skipped,
        /// except deactivatedrules, whose ids are collected here.
        /// </summary>
        private void ReadXml(XmlElement eleRoot, bool isNode = false, string? languageAndCountry = null)
        {
            // Translation edits the DOM in place and must run first, since the attributes and fail
            // texts read below are expected to be the translated ones.
            TranslationHelper.ApplyTranslation(eleRoot.OwnerDocument, languageAndCountry);

            List<string> deactivatedRules = new List<string>();

            foreach (XmlNode childNode in eleRoot.ChildNodes)
            {
                if (childNode.LocalName == "deactivatedrules")
                {
                    XmlNodeList deactivatedRulesSet = ((XmlElement)childNode).SelectNodes("rule");

                    if (deactivatedRulesSet != null && deactivatedRulesSet.Count > 0)
                    {
                        deactivatedRules = deactivatedRulesSet.Cast<XmlNode>().Select(node => node.Attributes["id"].Value).ToList();
                    }
                    continue;
                }
                else if (childNode.LocalName != "rules")
                {
                    continue;
                }
                XmlElement eleRules = (XmlElement)childNode;
                string? scopeName = eleRules.GetAttribute("scope");
                // GetAttribute returns an empty string for a missing attribute, so an absent or
                // blank scope attribute falls back to nod for node files and seclat otherwise.
                if (scopeName.Trim()?.Length == 0)
                {
                    scopeName = isNode ? "nod" : "seclat";
                }

                List<Scope> listScopes = new List<Scope>();
                listScopes.Add(new Scope(scopeName));

                foreach (Scope scope in listScopes)
                {
                    // Dictionary.Add throws ArgumentException if an earlier rules element or file
                    // already created a scope with this name.
                    _scopes.Add(scopeName, scope);
                    scope.SetRestriction(eleRules.GetAttribute("restriction"));
                    scope.SetInfoExpression(eleRules.GetAttribute("infoexpr"));
                    scope.SetCaseSensitive(eleRules.GetAttribute("casesensitive"));
                    // Children are handled in document order, after restriction and info
                    // expression have been set on the scope.
                    foreach (XmlNode chilNode in eleRules.ChildNodes)
                    {
                        if (chilNode.LocalName == "rule")
                        {
                            scope.AddXmlRule((XmlElement)chilNode);
                            continue;
                        }
                        if (chilNode.LocalName == "variables")
                        {
                            foreach (XmlNode grandchildNode in chilNode.ChildNodes)
                            {
                                if (grandchildNode.LocalName != "item")
                                    continue;

                                scope.AddXmlVariable((XmlElement)grandchildNode);
                            }
                            continue;
                        }
                        if (chilNode.LocalName == "foreigndata")
                        {
                            foreach (XmlNode grandchildNode in chilNode.ChildNodes)
                            {
                                if (grandchildNode.LocalName != "datarecord")
                                    continue;

                                scope.AddXmlDataRecord((XmlElement)grandchildNode);
                            }
                            continue;
                        }
                        // A nested rules element is routed to an existing sub-scope picked by its
                        // lower-cased scope attribute, whose Group is then set to a field name
                        // that GroupFieldId later registers. If no sub-scope of the wanted kind
                        // exists, the nested element's contents are ignored.
                        if (chilNode.LocalName == "rules")
                        {
                            // SectionLats or Node
                            Scope scopeInspections = null;

                            var nodeScopeName = ((XmlElement)chilNode).GetAttribute("scope").ToLowerInvariant();
                            // nodpart and nodentry each look up their own NamedScope and use
                            // INS_PK as group field; jobposition accepts the first of the three
                            // job position kinds and uses POS_Object_REF.
                            if (nodeScopeName == "nodpart")
                            {
                                // Node Parts
                                scopeInspections = scope.SubScopes.Find(t => t.NamedScope == NamedScopeTypes.NodeParts);
                                if (scopeInspections != null)
                                {
                                    scopeInspections.Group = "INS_PK";
                                }
                            }
                            else if (nodeScopeName == "nodentry")
                            {
                                // Node Entries
                                scopeInspections = scope.SubScopes.Find(t => t.NamedScope == NamedScopeTypes.NodeEntries);
                                if (scopeInspections != null)
                                {
                                    scopeInspections.Group = "INS_PK";
                                }
                            }
                            else if (nodeScopeName == "jobposition")
                            {
                                scopeInspections = scope.SubScopes.Find(t => t.NamedScope == NamedScopeTypes.SectionJobPositions
                                || t.NamedScope == NamedScopeTypes.LateralJobPositions
                                || t.NamedScope == NamedScopeTypes.NodeJobPositions);
                                if (scopeInspections != null)
                                {
                                    scopeInspections.Group = "POS_Object_REF";
                                }
                            }

                            // Any other scope value, or a wanted kind that is absent, falls back
                            // to the first inspection observations sub-scope of section, lateral
                            // or node kind, grouped by OBS_Inspection_FK.
                            if (scopeInspections == null)
                            {
                                // Section, Lateral or other Node Parent scope for observations
                                scopeInspections = scope.SubScopes.Find(t =>
                                {
                                    return t.NamedScope == NamedScopeTypes.SectionInspectionObservations
                                    || t.NamedScope == NamedScopeTypes.LateralInspectionObservations
                                    || t.NamedScope == NamedScopeTypes.NodeInspectionObservations;
                                });
                                if (scopeInspections != null)
                                {
                                    scopeInspections.Group = "OBS_Inspection_FK";
                                }
                            }

                            // The chosen sub-scope takes only info expression and case sensitivity
                            // from this element, no restriction.
                            if (scopeInspections != null)
                            {
                                scopeInspections.SetInfoExpression(((XmlElement)chilNode).GetAttribute("infoexpr"));
                                scopeInspections.SetCaseSensitive(((XmlElement)chilNode).GetAttribute("casesensitive"));
                                foreach (XmlNode grandchildNode in chilNode.ChildNodes)
                                {
                                    if (grandchildNode.LocalName == "rule")
                                    {
                                        scopeInspections.AddXmlRule((XmlElement)grandchildNode);
                                        continue;
                                    }
                                    if (grandchildNode.LocalName == "variables")
                                    {
                                        foreach (XmlNode variableItem in grandchildNode.ChildNodes)
                                        {
                                            if (variableItem.LocalName != "item")
                                                continue;

                                            scopeInspections.AddXmlVariable((XmlElement)variableItem);
                                        }
                                        continue;
                                    }
                                    if (grandchildNode.LocalName == "foreigndata")
                                    {
                                        foreach (XmlNode grandchildNode2 in grandchildNode.ChildNodes)
                                        {
                                            if (grandchildNode2.LocalName != "datarecord")
                                                continue;

                                            scopeInspections.AddXmlDataRecord((XmlElement)grandchildNode2);
                                        }
                                        continue;
                                    }
                                    // A third nesting level always targets the first sub-scope of
                                    // the chosen sub-scope, grouped by OMM_Observation_FK; when it
                                    // has no sub-scopes the element is skipped.
                                    if (grandchildNode.LocalName == "rules" && scopeInspections.SubScopes.Count > 0)
                                    {
                                        var observationScope = scopeInspections.SubScopes[0];
                                        observationScope.SetInfoExpression(((XmlElement)grandchildNode).GetAttribute("infoexpr"));
                                        observationScope.SetCaseSensitive(((XmlElement)grandchildNode).GetAttribute("casesensitive"));
                                        observationScope.Group = "OMM_Observation_FK";

                                        foreach (XmlNode greatGrandchildNode in grandchildNode.ChildNodes)
                                        {
                                            if (greatGrandchildNode.LocalName == "rule")
                                            {
                                                observationScope.AddXmlRule((XmlElement)greatGrandchildNode);
                                                continue;
                                            }
                                            if (greatGrandchildNode.LocalName == "variables")
                                            {
                                                foreach (XmlNode variableItem in greatGrandchildNode.ChildNodes)
                                                {
                                                    if (variableItem.LocalName != "item")
                                                        continue;

                                                    observationScope.AddXmlVariable((XmlElement)variableItem);
                                                }
                                                continue;
                                            }
                                            if (greatGrandchildNode.LocalName == "foreigndata")
                                            {
                                                foreach (XmlNode grandchildNode2 in greatGrandchildNode.ChildNodes)
                                                {
                                                    if (grandchildNode2.LocalName != "datarecord")
                                                        continue;

                                                    observationScope.AddXmlDataRecord((XmlElement)grandchildNode2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Represents a single scope in the ruleset
    /// </summary>
    public class Scope
    {

        private Scope _parentScope;
        /// <summary>
        /// The name constructor chains to the NamedScopeTypes constructor, which assigns nothing,
        /// so NamedScope keeps its type's default value.
        /// </summary>
        public Scope(string name) : this(NamedScopeTypes.Unknown)
        {
            Name = name;
        }

        // COLLECTIONS
        public List<Scope> SubScopes { get; } = new();
        public List<Rule> Rules { get; } = new();


        // SQL-Part
        private int _codeSequenceFieldId = -1;
        /// <summary>
        /// -1 until a field whose name starts with $ is registered; after that, the index of the
        /// most recent such field.
        /// </summary>
        private string _sqlTableSource = "";
        private string _sqlWhere = "";

        // Ergebnisse
        private readonly List<string> _fields = new();
        /// <summary>
        /// Format string with numbered placeholders, built by SetInfoExpression.
        /// </summary>
        private string _infoExpression = "";
        /// <summary>
        /// Field index for each placeholder number, in placeholder order.
        /// </summary>
        private readonly List<int> _infoExpressionFieldIds = new();
        private readonly Dictionary<string, ScopeVariable> _variables = new();
        private readonly Dictionary<string, ScopeDataRecord> _dataRecords = new();
        /// <summary>
        /// Field name of the grouping column, set while parsing nested rules elements and turned
        /// into an index by GroupFieldId.
        /// </summary>
        internal string Group { get; set; } = "";

        public Scope(NamedScopeTypes scope)
        {
        }

        /// <summary>
        /// Get all variables defined for this scope
        /// </summary>
        public List<ScopeVariable> Variables
        {
            get
            {
                // ToList builds a new list on each call, so changing it does not alter the scope's
                // variables.
                return _variables.Values.ToList();
            }
        }
        /// <summary>
        /// Get the name of the scope
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get the property names required to fetch needed data from the database
        /// </summary>
        /// <returns>A list of property names</returns>
        public List<string> GetRequiredPropertyNames()
        {
            // Returns the live list, not a copy; its index order is the order field ids refer to
            // and GetRecordInfoText expects for row values.
            return _fields;
        }
        /// <summary>
        /// Any value other than TRUE after trimming and upper-casing, including empty, leaves the
        /// scope case-insensitive: ' true ' gives true, 'yes' gives false.
        /// </summary>
        internal void SetCaseSensitive(string expr)
        {
            CaseSensitive = false;
            if (!string.IsNullOrEmpty(expr))
            {
                CaseSensitive = expr.ToUpperInvariant().Trim() == "TRUE";
            }
        }

        /// <summary>
        /// Set the filter expression from the XML
        /// </summary>
        /// <param name="expr">The given WHERE restriction expression</param>
        internal void SetRestriction(string expr)
        {
            if (string.IsNullOrEmpty(expr))
                return;

            // Square brackets become double-quoted identifiers, and a second restriction is ANDed
            // with the first: [A]=1 then [B]>2 gives ("A"=1) AND ("B">2).
            if (string.IsNullOrEmpty(_sqlWhere))
            {
                _sqlWhere = expr.Replace("[", "\"").Replace("]", "\"");
            }
            else
            {
                _sqlWhere = "(" + _sqlWhere + ") AND (" + expr.Replace("[", "\"").Replace("]", "\"") + ")";
            }
        }
        /// <summary>
        /// Rewrites named placeholders into string.Format positions and registers each name as a
        /// field. For 'Pipe {Name} len {Length:0.00}', the first pass appends 'Pipe {' and '0',
        /// leaving '} len {Length:0.00}'; the second appends '} len {' and '1', leaving ':0.00}';
        /// the result is 'Pipe {0} len {1:0.00}' with the field ids of Name and Length.
        /// </summary>
        internal void SetInfoExpression(string expr)
        {
            string _expr = "";

            // Each { must be followed by a }, otherwise Substring receives a negative length and
            // throws.
            while (expr.IndexOf("{") >= 0)
            {
                _expr += expr.Substring(0, expr.IndexOf("{") + 1);
                expr = expr.Substring(expr.IndexOf("{") + 1);
                string fieldName = expr.Substring(0, expr.IndexOf("}"));
                // A format suffix after the colon stays in expr so it reaches the output, while
                // only the name before the colon is registered.
                if (fieldName.IndexOf(":") >= 0)
                {
                    expr = expr.Substring(expr.IndexOf(":"));
                    fieldName = fieldName.Substring(0, fieldName.IndexOf(":"));
                }
                else
                {
                    expr = expr.Substring(expr.IndexOf("}"));
                }
                int fieldId = GetOrCreateField(fieldName);
                // Numbering continues from the ids already recorded, so repeated calls stay
                // aligned with the args GetRecordInfoText builds from all recorded ids.
                _expr += this._infoExpressionFieldIds.Count.ToString();
                _infoExpressionFieldIds.Add(fieldId);
            }
            _expr += expr;
            _infoExpression = _expr;
        }

        /// <summary>
        /// Sets the child's parent reference before adding it to this scope.
        /// </summary>
        public void AddSubScope(Scope scope)
        {
            scope._parentScope = this;
            SubScopes.Add(scope);
        }

        /// <summary>
        /// First word of the table source, e.g. 'SECINSP s' gives 'SECINSP'; a source without a
        /// space is returned whole.
        /// </summary>
        private string GetMainDataTable()
        {
            if (!_sqlTableSource.Contains(" ")) return _sqlTableSource;

            return _sqlTableSource.Substring(0, _sqlTableSource.IndexOf(" ")).Trim();
        }

        /// <summary>
        /// Get special SQL selection depending on selected field
        /// </summary>
        /// <remarks>The following fields are supported:
        /// 1. $CODESEQUENCE
        /// </remarks>
        private string GetSqlSpecialField(string field, bool forSection)
        {
            // Only $CODESEQUENCE is recognised, case-insensitively; any other name yields an empty
            // string. Sections read SECOBS and SECINSP, everything else NODOBS and NODINSP.
            var sql = "";
            switch (field.ToUpperInvariant())
            {
                case "$CODESEQUENCE":
                    var cleanTableName = forSection ? "SECINSP" : "NODINSP";
                    var cleanObservationTableName = forSection ? "SECOBS" : "NODOBS";

                    // Correlated subquery listing the non-deleted observation codes of the current
                    // inspection in sort order, each prefixed with a comma via FOR XML PATH(''),
                    // plus a trailing comma: codes A and B give ',A,B,'.
                    sql = "((SELECT ','+OBS_OpCode " +
                           "FROM " + cleanObservationTableName + " WHERE " +
                           cleanObservationTableName + ".OBS_Inspection_FK = " + cleanTableName + ".INS_PK " +
                           "AND " + cleanObservationTableName + ".OBS_Deleted IS NULL " +
                           "ORDER BY " + cleanObservationTableName + ".OBS_SortOrder FOR XML PATH(''))+',') AS SP1";
                    break;
            }

            return sql;
        }

        /// <summary>
        /// Get the info text for an inspection according to the expression
        /// </summary>
        /// <param name="values">Values of the Dataset (usually Dataset.Tables[0].Rows[i].ItemArray)</param>
        /// <returns>The evaluated expression</returns>
        public string GetRecordInfoText(object[] values)
        {
            // values must follow the order of GetRequiredPropertyNames; with ids [3, 0] the
            // arguments are values[3] for {0} and values[0] for {1}. Without placeholders the
            // stored text is returned unformatted.
            var expr = _infoExpression;
            if (_infoExpressionFieldIds.Count > 0)
            {
                var args = new object[_infoExpressionFieldIds.Count];
                for (var i = 0; i < _infoExpressionFieldIds.Count; i++)
                {
                    args[i] = values[_infoExpressionFieldIds[i]];
                }

                expr = string.Format(_infoExpression, args);
            }
            return expr;
        }

        /// <summary>
        /// Returns null when no data record of that name exists.
        /// </summary>
        internal ScopeDataRecord GetDataRecord(string name)
        {
            ScopeDataRecord dataRecord;
            _dataRecords.TryGetValue(name, out dataRecord);
            return dataRecord;
        }

        /// <summary>
        /// Get the index of the given field, in case it does not exist create it
        /// </summary>
        /// <param name="field">The name of the field</param>
        /// <param name="dataRecordName">An optional name of a data record</param>
        internal int GetOrCreateField(string field, string dataRecordName = "")
        {
            // Names compare case-insensitively, so NAME and Name share one index. With a data
            // record name the lookup goes to that record's own field list, and an unknown record
            // gives -1 without registering anything.
            int idx = -1;

            if (!string.IsNullOrEmpty(dataRecordName))
            {
                ScopeDataRecord dataRecord;
                if (_dataRecords.TryGetValue(dataRecordName, out dataRecord))
                {
                    idx = dataRecord.GetOrCreateField(field);
                }
                return idx;
            }

            if (_fields.Where(t => t.ToUpperInvariant() == field.ToUpperInvariant()).Count() > 0)
            {
                for (int i = 0; i < _fields.Count; i++)
                {
                    if (_fields[i].ToUpperInvariant() == field.ToUpperInvariant())
                    {
                        idx = i;
                        break;
                    }
                }
            }
            else
            {
                // New names are appended, so existing indices never change and the returned index
                // equals the old count.
                idx = _fields.Count;
                _fields.Add(field);
                // A name starting with $ marks this index as the code-sequence field, which turns
                // HasCodeSequenceQuery on; the section variant is chosen when the main table name
                // starts with SEC.
                if (field.StartsWith("$"))
                {
                    field = GetSqlSpecialField(field, GetMainDataTable().StartsWith("SEC"));
                    _codeSequenceFieldId = idx;
                }
            }

            return idx;
        }

        /// <summary>
        /// Adds a rule to this scope
        /// </summary>
        /// <param name="eleRule">The given rule node</param>
        internal void AddXmlRule(XmlElement eleRule)
        {
            this.Rules.Add(new Rule(this, eleRule));
        }

        /// <summary>
        /// Dictionary.Add throws if this scope already has a variable of that name; keys compare
        /// case-sensitively.
        /// </summary>
        internal void AddXmlVariable(XmlElement eleVariableItem)
        {
            var variable = new ScopeVariable(this, eleVariableItem);
            _variables.Add(variable.Name, variable);
        }

        /// <summary>
        /// Data record names follow the same uniqueness rule, and GetDataRecord and
        /// GetOrCreateField look them up by that name.
        /// </summary>
        internal void AddXmlDataRecord(XmlElement eleDataRecordItem)
        {
            var dataRecord = new ScopeDataRecord(this, eleDataRecordItem);
            _dataRecords.Add(dataRecord.Name, dataRecord);
        }

        internal bool IsVariable(string name)
        {
            return _variables.ContainsKey(name);
        }

        #region Properties
        /// <summary>
        /// Reading this property registers the Group name as a field when it is missing, so it can
        /// grow the field list.
        /// </summary>
        internal int GroupFieldId => GetOrCreateField(Group);
        internal bool HasCodeSequenceQuery => _codeSequenceFieldId >= 0;
        public NamedScopeTypes NamedScope { get; }
        public bool CaseSensitive { get; set; }
        #endregion
    }

    /// <summary>
    /// A foreign table tied to a scope, with its own field list for the SELECT, one key registered
    /// in the record (keyconnect) and one in the owning scope (scopekey).
    /// </summary>
    internal class ScopeDataRecord
    {
        private Scope _scope;
        public string Name { get; } = "";
        public string Table { get; } = "";
        private readonly string _aggregate = "";
        private string _restriction = "";
        public string Parameters { get; } = "";

        public string ScopeKey { get; } = "";
        public int ScopeKeyFieldId { get; } = -1;
        public string KeyConnect { get; } = "";
        public int KeyConnectFieldId { get; } = -1;
        public List<string> Fields { get; } = new();

        public ScopeDataRecord(Scope scope, XmlElement eleDataRecordItem)
        {
            _scope = scope;
            Name = eleDataRecordItem.GetAttribute("name");
            Table = eleDataRecordItem.GetAttribute("table");
            KeyConnect = eleDataRecordItem.GetAttribute("keyconnect");
            // KeyConnect is the record's first field, so its id is 0 for a new record; ScopeKey
            // instead gets an index in the owning scope's field list.
            KeyConnectFieldId = GetOrCreateField(KeyConnect);
            ScopeKey = eleDataRecordItem.GetAttribute("scopekey");
            ScopeKeyFieldId = _scope.GetOrCreateField(ScopeKey);

            _restriction = eleDataRecordItem.GetAttribute("restriction");
            Parameters = eleDataRecordItem.GetAttribute("parameters");

            _aggregate = eleDataRecordItem.GetAttribute("aggregate");
        }

        /// <summary>
        /// Get the index of the given field, in case it does not exist create it
        /// </summary>
        /// <param name="field">The name of the field</param>
        public int GetOrCreateField(string field)
        {
            // Same case-insensitive get-or-append rule as Scope.GetOrCreateField, without $
            // handling.
            int idx = -1;

            if (Fields.Where(t => t.ToUpperInvariant() == field.ToUpperInvariant()).Count() > 0)
            {
                for (int i = 0; i < Fields.Count; i++)
                {
                    if (Fields[i].ToUpperInvariant() == field.ToUpperInvariant())
                    {
                        idx = i;
                        break;
                    }
                }
            }
            else
            {
                idx = Fields.Count;
                Fields.Add(field);
            }

            return idx;
        }

        public int FieldCount => Fields.Count;

        public int ResultValueStartIndex { get; set; }

        /// <summary>
        /// Selects all registered fields as quoted Table.Field and turns [X] in the restriction
        /// into quoted Table.X: table T, fields A and B and restriction [D] IS NULL give SELECT
        /// "T"."A","T"."B" FROM T WHERE "T"."D" IS NULL.
        /// </summary>
        public string CreateSql(List<Guid> mainObjPartIds)
        {
            string fieldNames = "SELECT " + string.Join(",", Fields.Select(t => $"\"{Table}\".\"{t}\""));

            string where = "";
            if (!string.IsNullOrEmpty(_restriction))
            {
                string restriction = $"\"{Table}\".\"";
                where = _restriction.Replace("[", restriction).Replace("]", "\"");

                where = " WHERE " + where;
            }

            return $"{fieldNames} FROM {Table}{where}";
        }
    }

    /// <summary>
    /// A named value from a scope's variables element; a given field is registered in the scope and
    /// its index kept in FieldId.
    /// </summary>
    public class ScopeVariable
    {
        private Scope _scope;
        /// <summary>
        /// NaN stands for no configured empty value and is also kept when emptyvalue does not
        /// parse.
        /// </summary>
        private readonly double _emptyValue = Double.NaN;
        public string Name { get; } = "";
        public string Method { get; } = "";
        public string Record { get; } = "";
        public string Field { get; } = "";
        public int FieldId { get; } = -1;
        public string Parameters { get; } = "";

        public ScopeVariable(Scope scope, XmlElement eleVariableItem)
        {
            _scope = scope;
            Name = eleVariableItem.GetAttribute("name");
            // Method is upper-cased and record trimmed and lower-cased, so their stored form does
            // not depend on how the XML spells them.
            Method = eleVariableItem.GetAttribute("method").ToUpperInvariant();
            Field = eleVariableItem.GetAttribute("field");
            Record = eleVariableItem.GetAttribute("record");
            if (!string.IsNullOrEmpty(Record))
            {
                Record = Record.Trim().ToLowerInvariant();
            }

            Parameters = eleVariableItem.GetAttribute("parameters");

            if (!string.IsNullOrEmpty(Field))
            {
                FieldId = _scope.GetOrCreateField(Field);
            }

            var emptyValue = eleVariableItem.GetAttribute("emptyvalue");
            if (!string.IsNullOrEmpty(emptyValue))
            {
                // Parsed with the invariant culture, so a dot is the decimal separator whatever
                // the machine's locale, e.g. '0.5' gives 0.5.
                if (!double.TryParse(emptyValue, NumberStyles.Any, CultureInfo.InvariantCulture, out _emptyValue))
                    _emptyValue = Double.NaN;
            }
        }
        public bool NoData { get; set; }
        public object CurrentValue { get; set; }
        public double EmptyValue => _emptyValue;
    }

    /// <summary>
    /// Rewrites texts in a loaded rule document for a requested language by copying attributes from
    /// translate elements whose language attribute matches.
    /// </summary>
    internal class TranslationHelper
    {
        internal static void ApplyTranslation(XmlDocument doc, string languageAndCountry)
        {
            if (doc == null || doc.DocumentElement == null || string.IsNullOrEmpty(languageAndCountry))
                return;
            string language = null;
            // The language part is everything before the first underscore, e.g. de_CH gives de,
            // and serves as fallback when no entry for the full code exists; without an underscore
            // after the first character none is derived.
            if (languageAndCountry?.IndexOf("_") > 0)
            {
                language = languageAndCountry.Substring(0, languageAndCountry.IndexOf("_"));
            }

            // Only descendants of the root are visited, not the root element itself.
            foreach (var item in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                ApplyXmlTranslation(item, languageAndCountry, language);
            }
        }

        /// <summary>
        /// Visits an element, then all its element descendants depth first, so nested rules and
        /// rule elements are translated too.
        /// </summary>
        private static void ApplyXmlTranslation(XmlElement ele, string languageAndCountry, string language)
        {
            ApplyTranslation(ele, languageAndCountry, language);

            foreach (var item in ele.ChildNodes.OfType<XmlElement>())
            {
                ApplyXmlTranslation(item, languageAndCountry, language);
            }
        }

        /// <summary>
        /// Dispatches by element name: rules, then rule, then names starting with translation_. The
        /// returns only skip the other checks; the caller still visits the children.
        /// </summary>
        private static void ApplyTranslation(XmlElement ele, string languageAndCountry, string language)
        {
            if (ele.Name == "rules")
            {
                TranslateScopeText(ele, languageAndCountry, language);
                return;
            }
            if (ele.Name == "rule")
            {
                TranslateRuleText(ele, languageAndCountry, language);
                return;
            }
            if (ele.Name.StartsWith("translation_"))
            {
                TranslateGeneralRuleText(ele, languageAndCountry, language);
            }
        }

        /// <summary>
        /// Replaces the scope's infoexpr with the one from the matching translate entry, trying the
        /// full code before the language part.
        /// </summary>
        private static void TranslateScopeText(XmlElement eleScopeRoot, string languageAndCountry, string? language)
        {
            var translationEle = eleScopeRoot.SelectSingleNode("./translation/translate[@language='" + languageAndCountry + "']") as XmlElement;
            if (translationEle == null)
            {
                translationEle = eleScopeRoot.SelectSingleNode("./translation/translate[@language='" + language + "']") as XmlElement;
            }

            if (translationEle != null)
            {
                eleScopeRoot.SetAttribute("infoexpr", translationEle.GetAttribute("infoexpr"));
            }
        }

        /// <summary>
        /// Replaces the rule's description and the text of the first fail element below it, if one
        /// exists; the full code is tried before the language part.
        /// </summary>
        private static void TranslateRuleText(XmlElement eleRuleRoot, string languageAndCountry, string language)
        {
            var translationEle = eleRuleRoot.SelectSingleNode("./translation/translate[@language='" + languageAndCountry + "']") as XmlElement;
            if (translationEle == null)
            {
                translationEle = eleRuleRoot.SelectSingleNode("./translation/translate[@language='" + language + "']") as XmlElement;
            }

            if (translationEle != null)
            {
                eleRuleRoot.SetAttribute("description", translationEle.GetAttribute("description"));
                var failEle = eleRuleRoot.GetElementsByTagName("fail")?[0] as XmlElement;
                if (failEle != null)
                {
                    failEle.InnerText = translationEle.GetAttribute("failtext");
                }
            }
        }

        private static void TranslateGeneralRuleText(XmlElement eleRuleRoot, string languageAndCountry, string language)
        {
            // The part after the first underscore names a root child, e.g. translation_settings
            // targets the root's settings element; without such an element nothing changes.
            var generalTypeName = eleRuleRoot.Name.Substring(eleRuleRoot.Name.IndexOf('_') + 1);
            var generalEle = eleRuleRoot.OwnerDocument.DocumentElement.SelectSingleNode("./" + generalTypeName) as XmlElement;
            if (generalEle == null)
                return;
            var translationEle = eleRuleRoot.SelectSingleNode("./translate[@language='" + languageAndCountry + "']") as XmlElement;
            if (translationEle == null)
            {
                translationEle = eleRuleRoot.SelectSingleNode("./translate[@language='" + language + "']") as XmlElement;
            }
            if (translationEle != null)
            {
                // Only attributes already present on the target are overwritten; other translate
                // attributes are ignored.
                foreach (var attr in translationEle.Attributes.Cast<XmlAttribute>())
                {
                    if (generalEle.HasAttribute(attr.Name))
                    {
                        generalEle.SetAttribute(attr.Name, attr.InnerText);
                    }
                }
            }
        }
    }
}
