/*
 * Builds lookup tables from the current project's template node. The tables map the caption a user
 * sees for a node object type or node connection type to the key that is stored, and the column
 * captions are kept as labels. It also converts numbers between a field's own unit and the
 * template unit given to the constructor. All project data is read once in the constructor, so
 * later template changes are not reflected.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Core.Models.Conditions;

namespace ValvaRia.Measurement3D.VX
{
    public class TemplateProvider : ITemplateProvider
    {
        private string _templateUnit;

        /// <summary>
        /// Factors from a column unit to metres, used only when the template unit is "m"; e.g. 250
        /// mm gives 250 × 0.001 = 0.25.
        /// </summary>
        private Dictionary<string, double> _metricConversions = new Dictionary<string, double>()
        {
            ["mm"] = 0.001,
            ["cm"] = 0.01,
            ["dm"] = 0.1,
            ["in"] = 0.0254,
            ["ft"] = 0.3048,
        };

        /// <summary>
        /// Factors to feet, used whenever the template unit is anything other than "m"; e.g. 6 in
        /// gives 6 × 0.083333 ≈ 0.5.
        /// </summary>
        private Dictionary<string, double> _imperialConversions = new Dictionary<string, double>()
        {
            ["m"] = 3.2808399,
            ["mm"] = 0.00328084,
            ["cm"] = 0.0328084,
            ["dm"] = 0.328084,
            ["in"] = 0.083333,
        };

        private readonly string nodeObjTypeFieldLabel;
        public string NodeObjTypeFieldLabel => nodeObjTypeFieldLabel;

        private readonly string nodeConnectionTypeFieldLabel;
        public string NodeConnectionTypeFieldLabel => nodeConnectionTypeFieldLabel;
        private readonly ConnectionTypeField connectionTypeField;
        public ConnectionTypeField ConnectionTypeField => connectionTypeField;
        /// <summary>
        /// Keys are user-facing captions and values are stored keys; both tables are replaced in
        /// the constructor.
        /// </summary>
        private Dictionary<string, string> nodeObjTypeValueList = new Dictionary<string, string>();
        private Dictionary<string, string> nodeConnectionValueList = new Dictionary<string, string>();

        public string[] NodeObjTypeAvailableOptions()
        {
            return nodeObjTypeValueList.Keys.ToArray();
        }

        public string[] NodeConnectionTypeAvailableOptions()
        {
            return nodeConnectionValueList.Keys.ToArray();
        }

        public TemplateProvider(string templateUnit)
        {
            _templateUnit = templateUnit;

            // Finds the value list named by the detail_n view column bound to OBJ_Type; the
            // chained null checks yield null if the project, template node, view or column is
            // absent.
            TemplateValueList nodeObjTypeValueList = WCProject.CurrentProject?.CurrentTemplateNode?.ValueLists.FirstOrDefault(valueList => valueList.Name == WCProject.CurrentProject?.CurrentTemplateNode?.GetView(TemplateViewType.detail_n)?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == "OBJ_Type")?.ValueListName);
            TemplateValueList nodeConnectionTypeValueList = WCProject.CurrentProject?.CurrentTemplateNode?.ValueLists.FirstOrDefault(valueList => valueList.Name == WCProject.CurrentProject?.CurrentTemplateNode?.GetView(TemplateViewType.detail_n)?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == "OBJ_ConnectionType")?.ValueListName);
            TemplateValueList nodeConnectionTypeVLForNodesValueList = WCProject.CurrentProject?.CurrentTemplateNode?.ValueLists.FirstOrDefault(valueList => valueList.Name == WCProject.CurrentProject?.CurrentTemplateNode?.GetView(TemplateViewType.detail_n)?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == "OBJ_NodeType")?.ValueListName);

            // OBJ_ConnectionType is used only when a value list for it exists; otherwise the
            // node-type column stands in for it.
            this.connectionTypeField = nodeConnectionTypeValueList == null ? ConnectionTypeField.OBJ_NodeType : ConnectionTypeField.OBJ_ConnectionType;

            this.nodeObjTypeFieldLabel = WCProject.CurrentProject?.CurrentTemplateNode?.GetView(TemplateViewType.detail_n)?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == "OBJ_Type")?.Caption.Items.FirstOrDefault()?.Value;
            // The label comes from whichever column was picked above, taking the first caption
            // item's text.
            this.nodeConnectionTypeFieldLabel = WCProject.CurrentProject?.CurrentTemplateNode?.GetView(TemplateViewType.detail_n)?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == (ConnectionTypeField == ConnectionTypeField.OBJ_NodeType ? "OBJ_NodeType" : "OBJ_ConnectionType"))?.Caption.Items.FirstOrDefault()?.Value;

            // Each item's first caption becomes the key and the item key the value, so captions
            // must be distinct and non-null or ToDictionary throws.
            this.nodeObjTypeValueList = nodeObjTypeValueList?.Items?.ToDictionary(x => x.Value.Items.FirstOrDefault()?.Value, x => x.Key);

            // Without a template list, CON and NOD map to themselves so object-type lookups still
            // resolve.
            if (this.nodeObjTypeValueList == null)
            {
                this.nodeObjTypeValueList = new Dictionary<string, string>();
                this.nodeObjTypeValueList.Add("CON", "CON");
                this.nodeObjTypeValueList.Add("NOD", "NOD");
            }

            // Takes entries from the same field chosen for the connection type; unlike the object
            // types, a missing list leaves an empty table.
            this.nodeConnectionValueList = (ConnectionTypeField == ConnectionTypeField.OBJ_ConnectionType ? nodeConnectionTypeValueList?.Items?.ToDictionary(x => x.Value.Items.FirstOrDefault()?.Value, x => x.Key) : nodeConnectionTypeVLForNodesValueList?.Items?.ToDictionary(x => x.Value.Items.FirstOrDefault()?.Value, x => x.Key));

            if (this.nodeConnectionValueList == null)
            {
                this.nodeConnectionValueList = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Returns null for fields that have no entry in TemplateUnit.FieldUnits, which the
        /// converters treat as "no conversion".
        /// </summary>
        public string GetColumnUnit(string fieldName)
        {
            if (TemplateUnit.FieldUnits.TryGetValue(fieldName, out string unit))
                return unit;
            else
                return null;
        }

        public string GetTemplateUnit()
        {
            return _templateUnit;
        }

        /// <summary>
        /// Multiplies by the column unit's factor; e.g. template "m", column "cm", 150 gives 1.5.
        /// If the unit matches, is missing or has no factor, the value is returned unchanged.
        /// </summary>
        public double ConvertToTemplateUnit(double val, string field)
        {
            string columnUnit = GetColumnUnit(field);

            if (columnUnit == null || columnUnit == _templateUnit)
                return val;

            var conversions = _templateUnit == "m" ? _metricConversions : _imperialConversions;

            if (conversions.TryGetValue(columnUnit, out double factor))
                return val * factor;

            return val;
        }

        /// <summary>
        /// Inverse of ConvertToTemplateUnit, dividing by the same factor; e.g. 1.5 m into a "cm"
        /// column gives 1.5 / 0.01 = 150.
        /// </summary>
        public double ConvertToColumnUnit(double val, string field)
        {
            string columnUnit = GetColumnUnit(field);

            if (columnUnit == null || columnUnit == _templateUnit)
                return val;

            var conversions = _templateUnit == "m" ? _metricConversions : _imperialConversions;

            if (conversions.TryGetValue(columnUnit, out double factor))
                return val / factor;

            return val;
        }

        /// <summary>
        /// Returns null when the caption is not in the table; a null userValue makes TryGetValue
        /// throw.
        /// </summary>
        public string GetNodeObjTypeValueForUserValue(string userValue)
        {
            nodeObjTypeValueList.TryGetValue(userValue, out string value);

            return value;
        }

        /// <summary>
        /// Same lookup against the connection-type table, which may be empty and then always
        /// returns null.
        /// </summary>
        public string GetNodeConnectionTypeValueForUserValue(string userValue)
        {
            nodeConnectionValueList.TryGetValue(userValue, out string value);

            return value;
        }
    }
}
