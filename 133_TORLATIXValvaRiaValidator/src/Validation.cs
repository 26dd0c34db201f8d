/*
 * Loads a validation ruleset from XML into scopes and rules and writes it back. A file with root
 * wcvalidation is a base ruleset. A file with root wcvalidationextension names a base file, which
 * is parsed first into the same Validation; the extension then deactivates base rules by id and
 * adds its own variables and rules, marked IsExtended, to scopes looked up by name. Nested rules
 * elements are read as scopes, and saving writes Scopes[0], [1] and [2] back as nested rules
 * elements. Compare keywords are parsed into Condition.CompareTypes and written back with
 * CompareTypeToString, so the two mappings must stay in step for a file to survive a load and
 * save.
 */
namespace TORLATIX.ValvaRia.Validator {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.IO;
    using TORLATIX.Core;

    public class Validation {

        /// <summary>
        /// Throws before any parsing if the path is missing. ParseXml's bool result is not checked,
        /// so a file with any other root element yields a Validation with no scopes.
        /// </summary>
        public static Validation CreateFromFile(string rulesetFile) {
            if (!File.Exists(rulesetFile)) {
                throw new FileNotFoundException(String.Format("Validation file '{0}' not found", rulesetFile));
            }
            Validation validation = new Validation();
            ParseXml(validation, rulesetFile);
            return validation;
        }

        #region Parse from XML

        private static bool ParseXml(Validation val, string fileXml) {
            bool retVal = false;
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            doc.XmlResolver = null;
            doc.Load(fileXml);

            // In the extension branch, the base file is parsed into the same object first, so
            // XmlFile, Version, Title and all base scopes are already set when the extension's own
            // settings are applied.
            if (doc.DocumentElement.Name == "wcvalidationextension") {
                val.XmlExtensionFile = fileXml;
                string xmlfile = GetXmlNodeText(doc, "wcvalidationextension/settings/basedon");
                FileInfo fileinfo = new FileInfo(fileXml);
                string fileBase = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "Common", "DataValidator", xmlfile);
                // The base file named by basedon is resolved only under the common documents
                // folder and must exist there.
                if (!File.Exists(fileBase)) {
                    throw new FileNotFoundException(String.Format("Related base validation file '{0}' not found", fileBase));
                }
                // The extension's settings and rules are applied only if the base parse returns
                // true, which requires the base file's root to be wcvalidation.
                if (ParseXml(val, fileBase)) {
                    val.IsExtension = true;
                    val.Filename = fileinfo.Name;
                    // Filename is the extension file name with a trailing .xml and a leading
                    // validation_ prefix removed, both case-insensitively: Validation_Custom.xml
                    // becomes Validation_Custom, then Custom.
                    if (val.Filename.ToUpperInvariant().EndsWith(".XML")) {
                        val.Filename = val.Filename.Substring(0, val.Filename.Length - 4);
                    }
                    if (val.Filename.ToUpperInvariant().StartsWith("VALIDATION_")) {
                        val.Filename = val.Filename.Substring(11);
                    }
                    // Version.Parse throws if settings/version is missing, because GetXmlNodeText
                    // then returns an empty string.
                    val.ExtendedVersion = Version.Parse(GetXmlNodeText(doc, "wcvalidationextension/settings/version"));
                    val.ExtendedTitle = GetXmlNodeText(doc, "wcvalidationextension/settings/title");
                    // If the base file has no title, the basedon file name is used instead.
                    if (String.IsNullOrEmpty(val.Title)) {
                        val.Title = xmlfile;
                    }
                    val.ExtendedDescription = GetXmlNodeText(doc, "wcvalidationextension/settings/description");

                    // Ids are matched as integers against every rule already loaded, base rules
                    // included. An id with no matching rule is skipped, while a missing or
                    // non-numeric id makes Convert.ToInt32 throw.
                    foreach (XmlElement eleRule in doc.DocumentElement.SelectNodes("deactivatedrules/rule")) {
                        Rule rule = val.AllRules.Where(t => t.Id == Convert.ToInt32(eleRule.GetAttribute("id"))).FirstOrDefault();
                        if (rule != null) {
                            rule.IsActive = false;
                        }
                    }

                    // The extension branch collects two levels of rules elements, top level and
                    // one nested; the base branch collects three.
                    List<XmlElement> xmlRules = new List<XmlElement>();
                    // Scope und Rules auswerten
                    foreach (XmlElement eleScope in doc.DocumentElement.SelectNodes("rules")) {
                        xmlRules.Add(eleScope);
                        foreach (XmlElement eleScope2 in eleScope.SelectNodes("rules")) {
                            xmlRules.Add(eleScope2);
                        }
                    }

                    foreach (XmlElement eleScope in xmlRules) {
                        // GetScope returns an existing scope with the same name before it creates
                        // one, so extension rules can join the base scope of that name. The base
                        // branch always creates a new scope instead.
                        Scope scope = val.GetScope(eleScope.GetAttribute("scope"));
                        // Variables ermitteln
                        foreach (XmlElement eleVar in eleScope.SelectNodes("variables/item")) {
                            // Passes true as the last argument, where the base branch passes false
                            // for its scope variables.
                            scope.AddNewVariable(eleVar.GetAttribute("name"), eleVar.GetAttribute("method"), eleVar.GetAttribute("field"), eleVar.GetAttribute("record"), eleVar.GetAttribute("parameters"), true);
                        }

                        foreach (XmlElement eleRule in eleScope.SelectNodes("rule")) {
                            Rule rule = CreateRuleFromXml(scope, eleRule);
                            rule.IsExtended = true;
                        }

                    }
                }
            }
            else if (doc.DocumentElement.Name == "wcvalidation") {
                // Deactivated ids are kept as strings and compared with rule.Id.ToString(), so
                // id="7" matches rule 7 but id="07" does not.
                var deactivatedRuleNodes = doc.DocumentElement.SelectNodes("deactivatedrules/rule");
                List<string> deactivatedRules = new List<string>();
                if (deactivatedRuleNodes != null && deactivatedRuleNodes.Count > 0) {
                    deactivatedRules = deactivatedRuleNodes.Cast<XmlNode>()
                        .Select(node => node.Attributes["id"].Value)
                        .ToList();
                }

                val.XmlFile = fileXml;
                val.Version = Version.Parse(GetXmlNodeText(doc, "wcvalidation/settings/version"));
                val.Title = GetXmlNodeText(doc, "wcvalidation/settings/title");
                val.Description = GetXmlNodeText(doc, "wcvalidation/settings/description");

                List<XmlElement> xmlRules = new List<XmlElement>();

                // Scope und Rules auswerten
                foreach (XmlElement eleScope in doc.DocumentElement.SelectNodes("rules")) {
                    xmlRules.Add(eleScope);
                    foreach (XmlElement eleScope2 in eleScope.SelectNodes("rules")) {
                        xmlRules.Add(eleScope2);
                        foreach (XmlElement eleScope3 in eleScope2.SelectNodes("rules")) {
                            xmlRules.Add(eleScope3);
                        }
                    };
                }


                foreach (XmlElement eleScope in xmlRules) {
                    // A new scope is created for each rules element, even when a name repeats. A
                    // missing infoexpr attribute arrives as an empty string.
                    Scope scope = Scope.New(eleScope.GetAttribute("scope"), val);
                    scope.SetInfoExpression(eleScope.GetAttribute("infoexpr"));
                    // Variables ermitteln
                    foreach (XmlElement eleVar in eleScope.SelectNodes("variables/item")) {
                        scope.AddNewVariable(eleVar.GetAttribute("name"), eleVar.GetAttribute("method"), eleVar.GetAttribute("field"), eleVar.GetAttribute("record"), eleVar.GetAttribute("parameters"), false);
                    }

                    // Foreign Data Records
                    foreach (XmlElement eleRecord in eleScope.SelectNodes("foreigndata/datarecord")) {
                        // Each datarecord element is handed over whole, and the scope reads its
                        // attributes.
                        scope.AddNewDataRecord(eleRecord);
                    }

                    foreach (XmlElement eleRule in eleScope.SelectNodes("rule")) {
                        {
                            Rule rule = CreateRuleFromXml(scope, eleRule);
                            if (deactivatedRules.Any(r => r == rule.Id.ToString())) {
                                rule.IsActive = false;
                            }

                            // Base rules are marked as not extended, so WriteScopeXml leaves them
                            // out when saving an extension.
                            rule.IsExtended = false;
                        }
                    }
                }

                // ParseXml returns true only for a wcvalidation root, and the extension branch
                // relies on that to accept its base file.
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the whole document from the object model and replaces the target file. An
        /// extension writes its own settings and only its extended rules; a base file writes its
        /// settings and every rule.
        /// </summary>
        private static void SaveXml(Validation val) {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
            XmlElement eleSettings = doc.CreateElement("settings");
            XmlElement eleRoot;
            if (val.IsExtension) {
                eleRoot = doc.CreateElement("wcvalidationextension");
                eleSettings.AppendChild(CreateXmlNodeText(doc, "version", val.ExtendedVersion.ToString()));
                // basedon stores only the base file name, matching how ParseXml rebuilds the path
                // under the common documents folder.
                eleSettings.AppendChild(CreateXmlNodeText(doc, "basedon", Path.GetFileName(val.XmlFile)));
                if (!String.IsNullOrEmpty(val.ExtendedTitle)) {
                    eleSettings.AppendChild(CreateXmlNodeText(doc, "title", val.ExtendedTitle));
                }
                if (!String.IsNullOrEmpty(val.ExtendedDescription)) {
                    eleSettings.AppendChild(CreateXmlNodeText(doc, "description", val.ExtendedDescription));
                }
                eleRoot.AppendChild(eleSettings);
            } else {
                eleRoot = doc.CreateElement("wcvalidation");
                eleSettings.AppendChild(CreateXmlNodeText(doc, "version", val.Version.ToString()));
                if (!String.IsNullOrEmpty(val.Title)) {
                    eleSettings.AppendChild(CreateXmlNodeText(doc, "title", val.Title));
                }
                if (!String.IsNullOrEmpty(val.Description)) {
                    eleSettings.AppendChild(CreateXmlNodeText(doc, "description", val.Description));
                }
                eleRoot.AppendChild(eleSettings);
            }
            // Lists every inactive rule, whether this file or the base file deactivated it. The
            // section is omitted when no rule is inactive.
            if (val.AllRules.Where(t => t.IsActive == false).Count() > 0) {
                XmlElement eleDeactivated = doc.CreateElement("deactivatedrules");
                foreach (Rule rule in val.AllRules.Where(t => t.IsActive == false)) {
                    XmlElement eleRule = doc.CreateElement("rule");
                    eleRule.SetAttribute("id", rule.Id.ToString());
                    eleDeactivated.AppendChild(eleRule);
                }

                eleRoot.AppendChild(eleDeactivated);
            }

            // Scopes are written as nested rules elements: Scopes[0] outermost, Scopes[1] inside
            // it, and Scopes[2] inside that if present. With fewer than two scopes, Scopes[1]
            // throws, and scopes past the third are not written.
            XmlElement eleRules = doc.CreateElement("rules");
            WriteScopeXml(eleRules, val.Scopes[0], val, doc);

            XmlElement eleRules2 = doc.CreateElement("rules");
            WriteScopeXml(eleRules2, val.Scopes[1], val, doc);
            eleRules.AppendChild(eleRules2);

            if (val.Scopes.Count > 2) {
                XmlElement eleRules3 = doc.CreateElement("rules");
                WriteScopeXml(eleRules3, val.Scopes[2], val, doc);
                eleRules2.AppendChild(eleRules3);
            }

            eleRoot.AppendChild(eleRules);
            doc.AppendChild(eleRoot);

            // An extension is saved to its own file, never over its base file.
            string filename = val.XmlFile;
            if (val.IsExtension) {
                filename = val.XmlExtensionFile;
            }
            // Before overwriting, the old file is copied to a timestamped name, e.g.
            // "a.xml.20240101_120000.sav"; a second save within the same second overwrites that copy.
            if (File.Exists(filename)) {
                // Sicherunsgkopie Dateinamen anlegen
                File.Copy(filename, filename + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".sav", true);
                File.Delete(filename);
            }
            doc.Save(filename);
        }

        /// <summary>
        /// The scope's variables and data records are written in full. Only the rule list is
        /// filtered, and when saving an extension only rules marked IsExtended are kept.
        /// </summary>
        private static void WriteScopeXml(XmlElement eleScope, Scope scope, Validation val, XmlDocument doc) {
            eleScope.SetAttribute("scope", scope.Name);
            eleScope.SetAttribute("infoexpr", scope.InfoExpression);

            if (scope.Variables?.Count > 0) {
                XmlElement eleVariables = doc.CreateElement("variables");
                foreach (Scope.Variable variable in scope.Variables.Values) {
                    XmlElement eleVar = doc.CreateElement("item");
                    eleVar.SetAttributeIfNotNull("name", variable.Name);
                    eleVar.SetAttributeIfNotNull("method", variable.Method);
                    eleVar.SetAttributeIfNotNull("field", variable.Field);
                    eleVar.SetAttributeIfNotNull("record", variable.Record);
                    eleVar.SetAttributeIfNotNull("parameters", variable.Parameters);
                    eleVariables.AppendChild(eleVar);
                }
                eleScope.AppendChild(eleVariables);
            }

            if (scope.DataRecords?.Count > 0) {
                XmlElement eleDataRecords = doc.CreateElement("foreigndata");
                foreach (Scope.DataRecord record in scope.DataRecords.Values) {
                    XmlElement eleRecord = doc.CreateElement("datarecord");
                    eleRecord.SetAttributeIfNotNull("name", record.Name);
                    eleRecord.SetAttributeIfNotNull("table", record.Table);
                    eleRecord.SetAttributeIfNotNull("keyconnect", record.KeyConnect);
                    eleRecord.SetAttributeIfNotNull("scopekey", record.ScopeKey);
                    eleRecord.SetAttributeIfNotNull("parameters", record.Parameters);
                    eleDataRecords.AppendChild(eleRecord);
                }
                eleScope.AppendChild(eleDataRecords);
            }


            foreach (Rule rule in scope.Rules) {
                if (!val.IsExtension || (val.IsExtension && rule.IsExtended)) {
                    eleScope.AppendChild(CreateXmlFromRule(doc, rule));
                }
            }
        }

        private static XmlElement CreateXmlNodeText(XmlDocument xmlDoc, string name, string value) {
            XmlElement eleDescr = xmlDoc.CreateElement(name);
            eleDescr.InnerText = value;
            return eleDescr;
        }

        /// <summary>
        /// Returns an empty string rather than null when the path matches nothing, so absent
        /// settings arrive as "".
        /// </summary>
        private static string GetXmlNodeText(XmlDocument xmlDoc, string xPath) {
            string retVal = string.Empty;
            XmlNode node = xmlDoc.SelectSingleNode(xPath);
            if (node != null) {
                retVal = node.InnerText;
            }
            return retVal;
        }

        /// <summary>
        /// Rule-level variables are written as variable elements, the name CreateRuleFromXml reads.
        /// Scope-level variables are written as variables/item instead.
        /// </summary>
        private static XmlNode CreateXmlFromVariable(XmlDocument xmlDoc, Scope.Variable variable) {
            XmlElement eleVar = xmlDoc.CreateElement("variable");
            eleVar.SetAttributeIfNotNull("name", variable.Name);
            eleVar.SetAttributeIfNotNull("method", variable.Method);
            eleVar.SetAttributeIfNotNull("field", variable.Field);
            eleVar.SetAttributeIfNotNull("record", variable.Record);
            eleVar.SetAttributeIfNotNull("parameters", variable.Parameters);
            return eleVar;
        }

        private static XmlElement CreateXmlFromCondition(XmlDocument xmlDoc, string xmlTagName, Condition cond) {
            XmlElement eleCond = xmlDoc.CreateElement(xmlTagName);
            string comp = CompareTypeToString(cond.CompareType);
            // Multi-line values are joined with commas. An Equals condition whose joined value has
            // a comma after the first character is written as compare="In", which the parser
            // splits back into an array: lines A and B give value "A,B" with compare In.
            string values = cond.ValuesText.Replace(Environment.NewLine, ",");
            if (values != null && values.IndexOf(",") > 0 && cond.CompareType == Condition.CompareTypes.Equals) {
                comp = "In";
            }
            eleCond.SetAttributeIfNotNull("field", cond.Key.ToString());
            eleCond.SetAttribute("compare", comp);
            // negate is written only when true; the parser treats a missing negate as false.
            if (cond.Negate) {
                eleCond.SetAttribute("negate", Convert.ToString(cond.Negate, Core.USCulture));
            }
            eleCond.SetAttributeIfNotNull("value", values);
            // Range bounds are written in US culture, matching the culture the parser uses in
            // Convert.ToDecimal.
            if (cond.CompareType == Condition.CompareTypes.Range) {
                eleCond.SetAttribute("from", Convert.ToString(cond.RangeFrom, Core.USCulture));
                eleCond.SetAttribute("to", Convert.ToString(cond.RangeTo, Core.USCulture));
                eleCond.SetAttributeIfNotNull("steps", Convert.ToString(cond.RangeStep, Core.USCulture));
            }
            eleCond.SetAttributeIfNotNull("record", cond.Record);
            eleCond.SetAttributeIfNotNull("convert", cond.Convert);
            eleCond.SetAttributeIfNotNull("datarecord", cond.DataRecord);
            eleCond.SetAttributeIfNotNull("casesensitive", cond.CaseSensitive);
            eleCond.SetAttributeIfNotNull("projectsubfolder", cond.ProjectSubFolder);

            return eleCond;
        }

        /// <summary>
        /// The four ordering comparisons map to symbols. Every other type is written by its enum
        /// name, such as StartsWith or Equals, which the parser accepts because it lowercases the
        /// compare text.
        /// </summary>
        private static string CompareTypeToString(Condition.CompareTypes compare) {
            switch (compare) {
                case Condition.CompareTypes.Grater: return ">";
                case Condition.CompareTypes.GraterEquals: return ">=";
                case Condition.CompareTypes.Lower: return "<";
                case Condition.CompareTypes.LowerEquals: return "<=";
                default: return Convert.ToString(compare);
            }
        }

        private static Scope.Variable CreateVariableFromXml(XmlElement eleVar, Scope scope) {
            string name = eleVar.GetAttribute("name");
            string method = eleVar.GetAttribute("method");
            string field = eleVar.GetAttribute("field");
            string record = eleVar.GetAttribute("record");
            string parameters = eleVar.GetAttribute("parameters");

            // Rule-level variables read here always get false as the last constructor argument.
            return new Scope.Variable(scope, name, method, field, record, parameters, false);
        }

        private static Condition CreateConditionFromXml(XmlElement eleCond, Scope scope) {
            // Defaults are Equals, full value, range 0 to 999999 and no step; they stay in effect
            // wherever the XML does not override them.
            Condition.CompareTypes compare = Condition.CompareTypes.Equals;
            Condition.ValuePart part = Condition.ValuePart.Full;
            object value = eleCond.GetAttribute("value");
            string valueScope = "";
            // Compare text is lowercased, so the switch matches keywords case-insensitively.
            string strCompare = eleCond.GetAttribute("compare").ToLowerInvariant();
            string strNegate = eleCond.GetAttribute("negate").ToLowerInvariant();
            // Only record is lowercased; the other text attributes keep their case.
            string attRecord = eleCond.GetAttribute("record").ToLowerInvariant();
            string attConvert = eleCond.GetAttribute("convert");
            string attDataRecord = eleCond.GetAttribute("datarecord");
            string attCaseSensitvie = eleCond.GetAttribute("casesensitive");
            string attProjSubfolder = eleCond.GetAttribute("projectsubfolder");
            bool negate = false;
            decimal from = 0M;
            decimal to = 999999M;
            decimal? steps = null;
            // An explicit negate of true or false decides negation and leaves the compare text
            // unchanged. Only without it does a not prefix set negation: "not" alone becomes
            // negated equals, and "notcontains" becomes negated contains.
            if (strNegate == "true") {
                negate = true;
            }
            else if (strNegate == "false") {
                negate = false;
            }
            else if (strCompare == "not") {
                negate = true;
                strCompare = "equals";
            }
            else if (strCompare.StartsWith("not")) {
                negate = true;
                strCompare = strCompare.Substring(3);
            }
            // Compare text that matches no case keeps the Equals default.
            switch (strCompare) {
                case "equals":
                case "=":
                    compare = Condition.CompareTypes.Equals;
                    break;
                case "empty":
                case "null":
                    compare = Condition.CompareTypes.Empty;
                    break;
                case "lower":
                case "&lt;":
                case "<":
                    compare = Condition.CompareTypes.Lower;
                    break;
                case "&lt;=":
                case "lowerequals":
                case "<=":
                    compare = Condition.CompareTypes.LowerEquals;
                    break;
                case "grater":
                case "&gt;":
                case ">":
                    compare = Condition.CompareTypes.Grater;
                    break;
                case "&gt;=":
                case ">=":
                case "graterequals":
                    compare = Condition.CompareTypes.GraterEquals;
                    break;
                case "startswith":
                    compare = Condition.CompareTypes.StartsWith;
                    break;
                case "contains":
                    compare = Condition.CompareTypes.Contains;
                    break;
                case "endswith":
                    compare = Condition.CompareTypes.EndsWith;
                    break;

                case "range":
                    compare = Condition.CompareTypes.Range;
                    // Range bounds may be literals or $variables resolved by CheckAtribute, and an
                    // empty result keeps the default. For example, from="$min" with $min currently
                    // 5 gives RangeFrom 5, and an absent to stays 999999. Non-numeric text makes
                    // Convert.ToDecimal throw.
                    valueScope = CheckAtribute(scope, eleCond, "from");
                    if (valueScope != "") {
                        from = Convert.ToDecimal(valueScope, Core.USCulture);
                    }

                    valueScope = CheckAtribute(scope, eleCond, "to");
                    if (valueScope != "") {
                        to = Convert.ToDecimal(valueScope, Core.USCulture);
                    }

                    valueScope = CheckAtribute(scope, eleCond, "steps");
                    if (valueScope != "") {
                        steps = Convert.ToDecimal(valueScope, Core.USCulture);
                    }
                    break;

                // in is stored as Equals with the value split on commas into a string array, so
                // "A,B,C" gives three values.
                case "in":
                    compare = Condition.CompareTypes.Equals;
                    value = Convert.ToString(value).Split(',');
                    break;

                // Length checks reuse the range bounds but read no step.
                case "textlength":
                case "len":
                    compare = Condition.CompareTypes.Len;
                    valueScope = CheckAtribute(scope, eleCond, "from");
                    if (valueScope != "") {
                        from = Convert.ToDecimal(valueScope, Core.USCulture);
                    }

                    valueScope = CheckAtribute(scope, eleCond, "to");
                    if (valueScope != "") {
                        to = Convert.ToDecimal(valueScope, Core.USCulture);
                    }
                    break;
                case "fileexists":
                    compare = Condition.CompareTypes.FileExists;
                    break;
                case "biton":
                    compare = Condition.CompareTypes.BitOn;
                    break;
            }
            return new Condition(compare, value, part) {
                Key = eleCond.GetAttribute("field"),
                Negate = negate,
                RangeFrom = from,
                RangeTo = to,
                RangeStep = steps,
                Record = attRecord,
                Convert = attConvert,
                DataRecord = attDataRecord,
                CaseSensitive = attCaseSensitvie,
                ProjectSubFolder = attProjSubfolder
            };
        }

        /// <summary>
        /// A value starting with "$" is replaced by that scope variable's current value; an unknown
        /// or unset variable yields an empty string.
        /// </summary>
        private static string CheckAtribute(Scope scope, XmlElement xmlElement, string atribute) {
            string retVal = xmlElement.GetAttribute(atribute).Trim();
            if (retVal.StartsWith("$")) {
                Scope.Variable variable;
                // The lookup key is the full trimmed text, dollar sign included.
                scope.Variables.TryGetValue(retVal, out variable);
                retVal = variable?.CurrentValue?.ToString() ?? "";
            }
            return retVal;
        }


        /// <summary>
        /// Writes the parts in the order CreateRuleFromXml reads them: conditions, checks,
        /// variables, then fail, whose level is error or warn.
        /// </summary>
        private static XmlElement CreateXmlFromRule(XmlDocument xmlDoc, Rule rule) {
            XmlElement eleRule = xmlDoc.CreateElement("rule");
            eleRule.SetAttribute("id", rule.Id.ToString());
            eleRule.SetAttribute("description", rule.Description);

            foreach (Condition cond in rule.Conditions) {
                eleRule.AppendChild(CreateXmlFromCondition(xmlDoc, "condition", cond));
            }
            foreach (Condition cond in rule.Checks) {
                eleRule.AppendChild(CreateXmlFromCondition(xmlDoc, "check", cond));
            }

            foreach (Scope.Variable variable in rule.Variables.Values) {
                eleRule.AppendChild(CreateXmlFromVariable(xmlDoc, variable));
            }

            XmlElement eleFail = xmlDoc.CreateElement("fail");
            if (rule.IsFailError) {
                eleFail.SetAttribute("level", "error");
            }
            else {
                eleFail.SetAttribute("level", "warn");
            }
            eleFail.InnerText = rule.FailureMessage;
            eleRule.AppendChild(eleFail);

            return eleRule;
        }

        /// <summary>
        /// The rule is created through its scope and then filled in. A missing fail element leaves
        /// FailureMessage null and the rule at warn, since only the literal level error sets
        /// IsFailError.
        /// </summary>
        private static Rule CreateRuleFromXml(Scope scope, XmlElement eleRule) {
            Rule rule = scope.AddNewRule(Convert.ToInt32(eleRule.GetAttribute("id")));
            rule.Description = eleRule.GetAttribute("description");
            rule.FailureMessage = eleRule.SelectSingleNode("fail")?.InnerText;
            rule.IsFailError = ((XmlElement)eleRule.SelectSingleNode("fail"))?.GetAttribute("level") == "error";

            foreach (XmlElement eleCond in eleRule.SelectNodes("condition")) {
                Condition cond = CreateConditionFromXml(eleCond, scope);
                // Each condition's field key is registered with the scope, and the returned value
                // is stored as the condition's ForeignId; checks are handled the same way below.
                cond.ForeignId = scope.GetOrCreateField(cond.Key.ToString());
                rule.AddCondition(cond);
            }
            foreach (XmlElement eleCond in eleRule.SelectNodes("check")) {
                Condition cond = CreateConditionFromXml(eleCond, scope);
                cond.ForeignId = scope.GetOrCreateField(cond.Key.ToString());
                rule.AddCheck(cond);
            }
            foreach (XmlElement eleVar in eleRule.SelectNodes("variable")) {
                Scope.Variable variable = CreateVariableFromXml(eleVar, scope);
                rule.AddVariable(variable);
            }


            return rule;
        }

        #endregion


        private Validation() {
        }

        /// <summary>
        /// Speichert die Validierung in die Datei
        /// </summary>
        public void Save() {
            // Overwrites XmlFile, or XmlExtensionFile for an extension, after keeping a
            // timestamped copy of the old file.
            SaveXml(this);
        }



        #region Properties

        #region Overall
        private List<Scope> m_scopes = new List<Scope>();

        /// <summary>
        /// Builds a fresh list on each read by joining each scope's rules in scope order. The Rule
        /// objects are shared, so setting IsActive on an entry changes the loaded rule, while
        /// adding to the list changes nothing.
        /// </summary>
        public List<Rule> AllRules {
            get {
                List<Rule> retVal = new List<Rule>();
                foreach (Scope scope in m_scopes) {
                    retVal.AddRange(scope.Rules);
                }

                return retVal;
            }
        }

        #endregion



        public Version Version {
            get;
            set;
        }

        public string Title {
            get;
            set;
        }

        public string Description {
            get;
            set;
        }

        #region only for extensions

        public Version ExtendedVersion {
            get;
            set;
        }

        public string ExtendedTitle {
            get;
            set;
        }

        public string ExtendedDescription {
            get;
            set;
        }

        #endregion



        /// <summary>
        /// Set only while parsing an extension file; it switches SaveXml to the extension root and
        /// to writing only extended rules.
        /// </summary>
        public bool IsExtension { get; private set; }

        public string Filename { get; private set; }

        /// <summary>
        /// For an extension, XmlFile holds the resolved base path and XmlExtensionFile the
        /// extension's own path.
        /// </summary>
        public string XmlFile { get; private set; }

        public string XmlExtensionFile { get; private set; }

        public List<Scope> Scopes {
            get {
                return m_scopes;
            }
        }

        /// <summary>
        /// Returns the first scope whose name matches exactly, case-sensitively; if none matches, a
        /// new one is made with Scope.New for this validation.
        /// </summary>
        public Scope GetScope(string scopeName) {
            Scope scope = m_scopes.Where(t => t.Name == scopeName).FirstOrDefault();
            if(scope == null) {
                scope = Scope.New(scopeName, this);
            }
            return scope;
        }

        #endregion

    }
}
