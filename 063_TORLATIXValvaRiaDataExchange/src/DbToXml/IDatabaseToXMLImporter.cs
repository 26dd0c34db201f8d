/*
 * Declares FeatureElementType, which tells a feature dataset from a feature class, and the
 * contract for importers that load database data and produce XML. ExportDataToXml accepts the
 * DataImportedToProcess that LoadData returns, so the two calls can be chained.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public enum FeatureElementType
    {
        FeatureDataSet,
        FeatureClass
    }

    public interface IDatabaseToXMLImporter
    {
        string Identifier { get;set; }
        string GetStandardInformation();
        string GetVidePath();
        string GetPicturePath();
        void LoadDataToXML(string outputXMLPath);
        DataImportedToProcess LoadData();
        /// <summary>
        /// Same result type as the parameterless overload, with loading steered by a LoadParameter.
        /// </summary>
        DataImportedToProcess LoadData(LoadParameter parameters);
        void ExportDataToXml(DataImportedToProcess data, string outputXMLPath);

        bool IsDataValid();
    }
}
