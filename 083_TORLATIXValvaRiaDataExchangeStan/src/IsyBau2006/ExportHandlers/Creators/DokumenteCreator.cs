/*
 * Collects the documents linked to one exported object and maps each one to a DokumentType
 * carrying its key as name, its file name, its source and its memo.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class DokumenteCreator
    {
        private readonly ValvariaModelExport m_model;

        public DokumenteCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }
        internal List<DokumentType> GetDokumente(Guid objPk)
        {
            // Documents are joined to the Docuxs link rows whose record reference equals objPk.
            // Rows with no file name, or with a file name containing "New ", are dropped. A
            // document linked twice to the same record appears twice.
            var docs = (from d in m_model.Documents
                        join dx in m_model.Docuxs on d.DOC_PK equals dx.DX_Docu_FK
                        where dx.DX_Record_REF == objPk && d.DOC_FileName != null && !d.DOC_FileName.Contains("New ")
                        select d).ToList();
            // No match returns null rather than an empty list, so callers have to check for null.
            if (docs.Count == 0)
                return null;
            var docList = new List<DokumentType>();
            foreach (var doc in docs)
            {
                var docType = new DokumentType();
                docType.Dokumentname = doc.DOC_Key;
                docType.Dateiname = doc.DOC_FileName;
                docType.Dokumentquelle = doc.DOC_Source;
                docType.Kommentar = doc.DOC_Memo;
                docList.Add(docType);
            }
            return docList;
        }
    }
}
