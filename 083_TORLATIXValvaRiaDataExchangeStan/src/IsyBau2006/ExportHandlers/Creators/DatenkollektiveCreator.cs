/*
 * Builds the data-collection header of the export from the first project in the model, filling in
 * its status, creation date and comment.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System.Linq;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class DatenkollektiveCreator
    {
        private readonly ValvariaModelExport m_model;

        public DatenkollektiveCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }
        
        /// <summary>
        /// First() throws InvalidOperationException when the model has no project. A null or empty
        /// PRJ_Study gives status "3". Without PRJ_Date the creation date keeps the default value
        /// of the type.
        /// </summary>
        internal DatenkollektiveType GetDatenkollektive()
        {
            var project = m_model.Projects.First();
            var dataCollTyp = new DatenkollektiveType();
            dataCollTyp.Datenstatus = !string.IsNullOrEmpty(project.PRJ_Study) ? project.PRJ_Study : "3";
            if (project.PRJ_Date.HasValue)
            {
                dataCollTyp.Erstellungsdatum = project.PRJ_Date.Value;
            }
            dataCollTyp.Kommentar = project.PRJ_Description;
            return dataCollTyp;
        }
    }
}
