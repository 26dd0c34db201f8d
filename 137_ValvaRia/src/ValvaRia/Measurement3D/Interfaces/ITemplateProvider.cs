/*
 * Converts values between a template unit and per-field column units. It also supplies labels,
 * option lists and a mapping from user values to stored values for the node object-type and
 * connection-type fields.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
    public enum ConnectionTypeField { OBJ_ConnectionType, OBJ_NodeType }
    public interface ITemplateProvider
    {
        string GetTemplateUnit();
        string GetColumnUnit(string fieldName);
        /// <summary>
        /// Both conversions are keyed by field name, matching GetColumnUnit.
        /// </summary>
        double ConvertToTemplateUnit(double val, string field);
        double ConvertToColumnUnit(double val, string field);

        string NodeObjTypeFieldLabel { get; }
        string NodeConnectionTypeFieldLabel { get; }
        string[] NodeObjTypeAvailableOptions();
        string[] NodeConnectionTypeAvailableOptions();
        string GetNodeObjTypeValueForUserValue(string userValue);
        string GetNodeConnectionTypeValueForUserValue(string userValue);

        ConnectionTypeField ConnectionTypeField { get; }
    }
}
