using System.Collections.Generic;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.DbToXml;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    /// <summary>
    /// What the steps of a database import workflow hand on to the wizard: the importer that read the
    /// source database (or several, run one after another), the data it loaded and the name the import
    /// is shown and stored under.
    /// </summary>
    public class WorkflowTransferObject
    {
        public ErrorLogger Logger { get; set; }

        public string Name { get; set; }

        public IDatabaseToXMLImporter DatabaseToXMLImporter { get; set; }

        public List<IDatabaseToXMLImporter> MultiDatabaseToXMLImporters { get; set; }

        public DataImportedToProcess DataImportedToProcess { get; set; }
    }

    /// <summary>A step of a database import workflow.</summary>
    public interface IWorkflowItem
    {
        WorkflowTransferObject WorkflowObject { get; set; }

        bool IsValid { get; }

        void RefreshData();
    }
}
