/*
 * Builds the StammdatenType block for a job during IsyBau 2006 export. Kennung is always the fixed
 * "STA01". Beschreibung is set from JOB_Memo only when the memo is neither null nor empty;
 * otherwise the type's default is left in place.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class StammdatenkollektivCreator : IsyBau2006BaseCreator
    {
        private readonly ValvariaModelExport m_model;

        public StammdatenkollektivCreator(DataExchangeContext context)
            : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        internal StammdatenType GetStammdaten(JOB job)
        {
            var xmlModel = new StammdatenType();

            xmlModel.Kennung = "STA01";

            if (!string.IsNullOrEmpty(job.JOB_Memo))
            {
                xmlModel.Beschreibung = job.JOB_Memo;
            }

            return xmlModel;
        }
    }
}
