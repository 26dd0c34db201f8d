using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.DbToXml;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    /// <summary>
    /// The steps of a database import, shown one at a time in the wizard's workflow panel.
    /// </summary>
    public interface IImportWorkflow : IDisposable
    {
        void SetTransferObject(WorkflowTransferObject transferObject);

        WorkflowControl Current();

        WorkflowControl Next();

        WorkflowControl Back();

        bool CanGoNext();

        bool IsLastStep();
    }

    /// <summary>
    /// The CityWorks database import: one step that loads the work orders from the CityWorks database
    /// the settings name (DatabaseToXMLImporterFactory).
    /// </summary>
    public class ImportWorkflow : IImportWorkflow
    {
        private readonly List<WorkflowControl> m_steps = new List<WorkflowControl>();
        private int m_index;

        public ImportWorkflow()
            : this(logger => DatabaseToXMLImporterFactory.GetDatabaseImporter(ImportFromDatabaseToXMLType.CityWorks, logger))
        {
        }

        protected ImportWorkflow(Func<TORLATIX.ValvaRia.Database.ErrorLogger, IDatabaseToXMLImporter> createImporter)
        {
            m_steps.Add(new DatabaseLoadStep(createImporter));
        }

        public void SetTransferObject(WorkflowTransferObject transferObject)
        {
            foreach (var step in m_steps)
                step.WorkflowObject = transferObject;
        }

        public WorkflowControl Current()
        {
            return m_steps[m_index];
        }

        /// <summary>The next step; null on the last one (the view stays).</summary>
        public WorkflowControl Next()
        {
            if (IsLastStep())
                return null;
            return m_steps[++m_index];
        }

        /// <summary>The step before; null on the first one.</summary>
        public WorkflowControl Back()
        {
            if (m_index == 0)
                return null;
            return m_steps[--m_index];
        }

        public bool CanGoNext()
        {
            return Current().IsValid;
        }

        public bool IsLastStep()
        {
            return m_index == m_steps.Count - 1;
        }

        public void Dispose()
        {
            foreach (var step in m_steps)
            {
                step.Parent = null;
                step.Dispose();
            }
            m_steps.Clear();
        }
    }

    /// <summary>The Citi database import (CitiDatabaseImporter, connection from the settings).</summary>
    public class CitiImportWorkflow : ImportWorkflow
    {
        public CitiImportWorkflow()
            : base(logger => new CitiDatabaseImporter(logger))
        {
        }
    }
}
