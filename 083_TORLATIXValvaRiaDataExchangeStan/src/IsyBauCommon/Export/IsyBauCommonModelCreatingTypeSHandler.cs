/*
 * Builds the file-S part of an IsyBau 0196 export model from the loaded ValvaRia export model.
 * HandleRequestInternal must run first, because it stores the config, the model and a "FOTOS"
 * folder path that CreateModel and its helpers read. CreateModel sets both headers and then groups
 * node inspections into record-1 entries by start date and city. Each entry holds one record 2 per
 * inspection, and each record 2 holds its ordered record-3 observations. While it walks the
 * inspections, it hands every document attached to an inspected node to the base media handling,
 * which targets the photo folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public class IsyBauCommonModelCreatingTypeSHandler : ModelCreatingHandler
    {
        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;
        private string m_outputDirectoryPath;

        public IsyBauCommonModelCreatingTypeSHandler(DataExchangeHandler successor) : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            this.m_outputDirectoryPath = Path.Combine(Path.GetDirectoryName(this.m_config.ExportFileName), "FOTOS");
        }

        public void CreateModel(IIsyBauHeaderCreator headerCreator,
                                IIsyBauToRecordSCreator recordSCreator,
                                IsyBau0196StandardModel standardModel)
        {
            var fileS = new FileS();
            // The new FileS is attached to the standard model first and filled in afterwards, so
            // the standard model holds the same object that the following lines populate.
            standardModel.FileS = fileS;

            fileS.HeaderA = headerCreator.CreateHeaderA();
            fileS.HeaderB = headerCreator.CreateHeaderB();
            fileS.Inspections = CreateInspections(recordSCreator);
        }

        private List<FileSRecord1> CreateInspections(IIsyBauToRecordSCreator recordSCreator )
        {
            var inspections = new List<FileSRecord1>();

            // Only inspections whose node is in FilteredNodes with type "NOD" take part. Grouping
            // on the anonymous key makes inspections that share both start date and city land in
            // one record 1.
            var inspectionByDateAndCity = (from insp in this.m_model.NodeInspections
                    join nod in m_model.FilteredNodes on insp.INS_Node_FK equals nod.OBJ_PK
                    where nod.OBJ_Type == "NOD"
                    select new { insp, nod })
                .GroupBy(a => new { a.insp.INS_StartDate, a.nod.OBJ_City }, a => a.insp)
                .Select(grp => grp)
                .ToList();


            // The supervisor is the first name among participants of type "CON"; if there is none,
            // null is passed to every record 1.
            var supervisor = this.m_model.Participants
                .Where(x => x.P_Type == "CON")
                .Select(x => x.P_Name1)
                .FirstOrDefault();

            foreach (var dateGroup in inspectionByDateAndCity)
            {
                var keyData = dateGroup.Key;
                var record1 = recordSCreator.CreateRecord1(keyData.INS_StartDate, supervisor, keyData.OBJ_City);
                record1.Nodes = new List<FileSRecord2>();

                foreach (var inspection in dateGroup)
                {
                    // The node is looked up in the full Nodes list, not in FilteredNodes. First
                    // throws if no node matches the inspection's foreign key.
                    var node = this.m_model.Nodes.First(x => x.OBJ_PK == inspection.INS_Node_FK);

                    var record2 = recordSCreator.CreateRecord2(inspection, node);
                    record2.Observations = CreateObservations(recordSCreator, inspection, node);
                    
                    // This runs once per inspection, so the documents of a node go to the media
                    // handling each time that node is inspected.
                    CreateDocuments(node);
                    record1.Nodes.Add(record2);
                }

                inspections.Add(record1);
            }

            return inspections;
        }

        private List<FileSRecord3> CreateObservations(IIsyBauToRecordSCreator recordSCreator, NODINSP inspection, NODE node)
        {
            var record3List = new List<FileSRecord3>();

            // Observations are emitted in OBS_SortOrder order. This order also fixes the running
            // numbers given to "SB" codes below.
            var observations = this.m_model.NodeObservations
                .Where(x => x.OBS_Inspection_FK == inspection.INS_PK)
                .OrderBy(x => x.OBS_SortOrder)
                .ToList();

            // An inspection with no observations still yields exactly one record 3, built by the
            // no-observation creator.
            if (!observations.Any())
            {
                var record3NoObs = recordSCreator.CreateRecord3NoObservation(inspection, node);
                record3List.Add(record3NoObs);
                return record3List;
            }

            // seqNo only advances on "SB" observations. The first SB gets "01" appended and the
            // third gets "03", whatever other codes lie between them.
            var seqNo = 1;
            foreach (var observation in observations)
            {
                var record3 = recordSCreator.CreateRecord3(inspection, node, observation);
        
                switch (observation.OBS_OpCode)
                {
                    case "SB":
                        record3.ObservationValue += seqNo.ToString("00");
                        // Only a media entry that is not deleted, belongs to this observation and
                        // has type "PI1" is used. The callback puts whatever string
                        // PrepareMediaModel hands back into the record's Remarks.
                        var reallyMediaModel = this.m_model.NodeObservationMedias.FirstOrDefault((NODOBSMM t) =>
                            !t.OMM_Deleted.HasValue && t.OMM_Observation_FK == observation.OBS_PK &&
                            t.OMM_Type == "PI1");
                        if (reallyMediaModel != null)
                            base.PrepareMediaModel(reallyMediaModel,
                                ((string x) => { record3.Remarks = x; }), null, (string)null);
                        ++seqNo;
                        break;
                    case "SZ":
                    case "AA":
                    case "AI":
                        // The first clock position is appended as two digits, so 3 becomes "03".
                        // Remarks gets the Q1 value with no decimal places.
                        record3.ObservationValue += string.Format("{0:00}", observation.OBS_ClockPos1);
                        record3.Remarks = string.Format("{0:0}", observation.OBS_Q1_Value);
                        break;
                    // "SZE" gets only the Q1 remark and no clock position. Codes that no case
                    // lists keep the record exactly as the creator built it.
                    case "SZE":
                        record3.Remarks = string.Format("{0:0}", observation.OBS_Q1_Value);
                        break;
                }

                record3List.Add(record3);
            }

            return record3List;
        }

        private void CreateDocuments(NODE node)
        {
            // Documents are matched to the node through DOC_Record_REF. Each one goes to the photo
            // folder under its own file name, and its callback result is thrown away.
            foreach (var document in m_model.Documents.Where(x => x.DOC_Record_REF == node.OBJ_PK))
            {
                PrepareMediaModel(document, (x => { }), m_outputDirectoryPath, document.DOC_FileName);
            }
        }
    }
}
