/*
 * Shared base properties inherited by LucityDocument, LucityPACPInspection and
 * LucityPACPObservations: edit and delete flags, a data URL, a preset ID and display strings.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityBaseObject
    {
        public string BrokenRulesDisplayString { get; set; }
        public string DataUrl { get; set; }
        public bool HasChildRecords { get; set; }
        public bool ObjectCanBeDeleted { get; set; }
        public bool ObjectCanBeEdited { get; set; }
        public uint PresetID { get; set; }
        public string PropertiesThatAreDynamicallyReadonly { get; set; }
        public string UserFriendlyUniqueValue { get; set; }
    }
}
