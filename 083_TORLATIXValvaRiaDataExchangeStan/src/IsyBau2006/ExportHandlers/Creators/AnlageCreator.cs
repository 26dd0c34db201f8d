/*
 * Maps sections and nodes of the export model to IsyBau plant elements, in an inspected form and a
 * master-data form. Inspected sections also collect their leak-test documents as protocol entries
 * and register each document file in the inherited media model, to be copied next to the export
 * file. The Austrian-project flag in the inherited config chooses between Strang and LISAGUID. The
 * section and node variants differ only in Objektart and in the leak-test list, which only
 * sections get.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    public class AnlageCreator : IsyBau2006BaseCreator
    {
        private readonly ValvariaModelExport m_model;

        public AnlageCreator(DataExchangeContext context) : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        /// <summary>
        /// Dichtheitspruefungen may be null here, when the inspection has no matching documents.
        /// </summary>
        internal InspizierteAbwassertechnischeAnlageType GetInspizierteAbwassertechnischeAnlage(SECINSP inspection, SECTION section)
        {
            return new InspizierteAbwassertechnischeAnlageType
                   {
                       Objektbezeichnung = GetObjectName(section),
                       Anlagentyp = GetObjectType(section.OBJ_Type),
                       Strang = m_config.IsAustrianProject ? section.OBJ_Group : null,
                       Dichtheitspruefungen = GetDichtheitsprefungen(inspection)
                   };
        }

        /// <summary>
        /// Gathers every document of type "PRE" whose record reference equals this inspection's
        /// key. The result is one DichtheitType holding one protocol per document, not one
        /// DichtheitType per document.
        /// </summary>
        private List<DichtheitType> GetDichtheitsprefungen(SECINSP inspection)
        {
            var docs = m_model.Documents.Where(doc => doc.DOC_Type.Equals("PRE") && doc.DOC_Record_REF.Equals(inspection.INS_PK))
                              .ToList();
            // Returning null instead of an empty list lets the serializer omit the element
            // entirely.
            if (!docs.Any()) return null;

            var dichtwerte = new DichtheitType
                             {
                                 PruefProtokolle = new List<DokumentenType>()
                             };

            foreach (var doc in docs)
            {
                dichtwerte.PruefProtokolle.Add(new DokumentenType
                                                {
                                                    Dateiname = doc.DOC_FileName,
                                                    DocumentPk = doc.DOC_PK,
                                                    Dokumentname = doc.DOC_Key ?? doc.DOC_FileName.Truncate(36),
                                                    Dokumentquelle = "Unbekannt",
                                                    Kommentar = doc.DOC_Memo
                                                });
                // The files are copied flat into the export file's folder: for "C:\out\export.xml"
                // and "a.pdf" the output is "C:\out\a.pdf". A bare file name gives an empty
                // directory, so the protocol entry is still listed but no copy is registered.
                var directoryName = Path.GetDirectoryName(m_config.ExportFileName);
                if (!string.IsNullOrEmpty(directoryName))
                {
                    m_mediaModel.Files.Add(new MediaFileModel
                                           {
                                               InputFile = Path.Combine(m_config.ProjectPath, @"Misc\Docu", doc.DOC_FileName),
                                               OutputFile = Path.Combine(directoryName, doc.DOC_FileName)
                                           });
                }
            }

            // The single-element list wraps the combined DichtheitType built above.
            return new List<DichtheitType> {dichtwerte};
        }

        /// <summary>
        /// Node inspections carry no leak-test list, unlike the section overload.
        /// </summary>
        internal InspizierteAbwassertechnischeAnlageType GetInspizierteAbwassertechnischeAnlage(NODINSP inspection, NODE node)
        {
            return new InspizierteAbwassertechnischeAnlageType
                   {
                       Objektbezeichnung = GetObjectName(node),
                       Strang = m_config.IsAustrianProject ? node.OBJ_Group : null,
                       Anlagentyp = GetObjectType(node.OBJ_Type)
                   };
        }

        /// <summary>
        /// Builds the master-data element for a section; the node overload below mirrors it apart
        /// from Objektart.
        /// </summary>
        internal AbwassertechnischeAnlageType GetAbwassertechnischeAnlage(SECTION section)
        {
            AbwassertechnischeAnlageType anlage = new AbwassertechnischeAnlageType();

            anlage.Objektbezeichnung = GetObjectName(section);

            // Strang and LISAGUID are mutually exclusive: Austrian projects get the group, all
            // others the asset number.
            anlage.Strang = m_config.IsAustrianProject ? section.OBJ_Group : null;
            anlage.LISAGUID = m_config.IsAustrianProject ? null : section.OBJ_AssetNumber;
            anlage.Objektart = "1"; // 0-Zone, 1-Rohrstrecke, 2-Punkt
            anlage.AlteObjektbezeichnung = section.OBJ_OldKey;
            anlage.ReihenfolgeID = section.OBJ_SortOrder.ToString();
            // An empty state leaves Status at its default instead of writing an empty value.
            if (!string.IsNullOrEmpty(section.OBJ_State))
            {
                anlage.Status = section.OBJ_State;
            }
            // Only the year of the construction date is exported, e.g. 1987-05-12 becomes "1987".
            if (section.OBJ_ConstructionDate.HasValue)
            {
                anlage.Baujahr = section.OBJ_ConstructionDate.Value.Year.ToString();
            }
            anlage.Entwaesserungsart = section.OBJ_Drainage;
            anlage.Kommentar = section.OBJ_Memo;

            return anlage;
        }

        /// <summary>
        /// Same mapping as the section overload, with Objektart "2".
        /// </summary>
        internal AbwassertechnischeAnlageType GetAbwassertechnischeAnlage(NODE node)
        {
            AbwassertechnischeAnlageType anlage = new AbwassertechnischeAnlageType();

            anlage.Objektbezeichnung = GetObjectName(node);

            anlage.Strang = m_config.IsAustrianProject ? node.OBJ_Group : null;
            anlage.LISAGUID = m_config.IsAustrianProject ? null : node.OBJ_AssetNumber;
            anlage.Objektart = "2"; // 0-Zone, 1-Rohrstrecke, 2-Punkt
            anlage.AlteObjektbezeichnung = node.OBJ_OldKey;
            anlage.ReihenfolgeID = node.OBJ_SortOrder.ToString();
            if (!string.IsNullOrEmpty(node.OBJ_State))
            {
                anlage.Status = node.OBJ_State;
            }
            if (node.OBJ_ConstructionDate.HasValue)
            {
                anlage.Baujahr = node.OBJ_ConstructionDate.Value.Year.ToString();
            }
            anlage.Entwaesserungsart = node.OBJ_Drainage;
            anlage.Kommentar = node.OBJ_Memo;

            return anlage;
        }
    }
}
