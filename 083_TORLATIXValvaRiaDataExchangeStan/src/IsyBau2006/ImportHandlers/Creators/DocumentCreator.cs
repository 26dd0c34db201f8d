/*
 * Builds DOCU records from parsed document entries and adds each one to the import model held by
 * the shared data exchange context, so that later handlers can see it. One overload makes a
 * stand-alone document of type "DOC". The other makes a document of type "PRE" that is tied to one
 * section inspection through a table-directory reference and the inspection key.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class DocumentCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;

        public DocumentCreator(DataExchangeContext context)
        {
            m_context = context;
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// Keeps the entry's own key as the record key. The record is added to the model before it
        /// is returned, so the caller gets a record the model already holds.
        /// </summary>
        public DOCU CreateDocument(DokumentType dokument)
        {
            var doc = new DOCU();
            doc.DOC_PK = dokument.DocumentPk;
            doc.DOC_Key = dokument.Dokumentname;
            doc.DOC_FileName = dokument.Dateiname;
            doc.DOC_Source = dokument.Dokumentquelle;
            doc.DOC_Memo = dokument.Kommentar;
            doc.DOC_Type = "DOC";
            m_valvariaModel.Documents.Add(doc);
            return doc;
        }

        public DOCU CreateDocument(DokumentenType dokument, Guid inspectionPk)
        {
            var doc = new DOCU();
            doc.DOC_PK = dokument.DocumentPk;
            doc.DOC_Key = dokument.Dokumentname;
            doc.DOC_FileName = dokument.Dateiname;
            doc.DOC_Source = dokument.Dokumentquelle;
            doc.DOC_Memo = dokument.Kommentar;
            doc.DOC_Type = "PRE";
            // Looks up the table directory with key "SECINSP". If no directory is found, the
            // null-conditional leaves the reference null instead of throwing.
            doc.DOC_TableDir_REF = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindTableDirByKey("SECINSP")?.PrimaryKey;
            doc.DOC_Record_REF = inspectionPk;
            m_valvariaModel.Documents.Add(doc);
            return doc;
        }
    }
}
