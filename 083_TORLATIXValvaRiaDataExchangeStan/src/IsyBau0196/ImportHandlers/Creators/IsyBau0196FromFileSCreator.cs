/*
 * Turns records read from an ISYBAU 0196 S file into ValvaRia node entities: nodes, their
 * inspections, observations and picture documents. Nodes and inspections come from base-class
 * helpers keyed by the node key or the node. Observations and documents are created here and added
 * to the import model taken from the context. The parameters set the call order: a node first,
 * then its inspection, then observations for that inspection.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using NODE = TORLATIX.ValvaRia.Data.EF.NODE;
using NODINSP = TORLATIX.ValvaRia.Data.EF.NODINSP;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators
{
    public class IsyBau0196FromFileSCreator : IsyBauCommonBaseCreator, IIsyBauFromFileSCreator
    {
        /// <summary>
        /// Read once from the context when the creator is built; later calls add observations and
        /// documents to its collections.
        /// </summary>
        private readonly ValvariaModelImport m_model;

        public IsyBau0196FromFileSCreator(DataExchangeContext context) : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// The node comes from the node key in record 2. Protection also comes from record 2, while
        /// the city name is taken from record 1.
        /// </summary>
        public NODE CreateNode(FileSRecord1 record1, FileSRecord2 record2)
        {
            var node = CreateNodeByKey(record2.NodeKey);
            node.OBJ_Key = record2.NodeKey;
            node.OBJ_Protection = record2.Protection;
            node.OBJ_City = record1.CityName;

            return node;
        }

        public NODINSP CreateInspection(FileSRecord1 record1, FileSRecord2 record2, NODE node)
        {
            var inspection = CreateInspectionByNode(node);
            inspection.INS_StartDate = record1.StartDate;
            // Keeps a missing rate as null instead of turning it into zero.
            inspection.INS_Rate = record2.Rate != null ? (decimal?)record2.Rate.Value : null;
            // String interpolation turns a null manual rate into an empty string, not null.
            inspection.INS_RateManual = $"{record2.RateManual}";

            if (record2.Observations != null)
            {
                // The memo is the remark of the first observation whose value is exactly "M", or
                // null when there is none; a null observation list leaves the memo untouched.
                inspection.INS_Memo = record2.Observations.Where(x => x.ObservationValue == "M").Select(x => x.Remarks).FirstOrDefault();
            }
            // First() requires the import model to hold at least one job; with none it throws
            // InvalidOperationException.
            CreateContactorByName(record1.OperatorName, m_model.Jobs.First());
            return inspection;
        }

        public NODOBS CreateObservation(FileSRecord3 record3, NODINSP inspection)
        {
            var observation = new NODOBS();
            observation.OBS_PK = Guid.NewGuid();
            observation.OBS_Inspection_FK = inspection.INS_Node_FK;
            AssignOpCodeAndQ1Value(observation, record3.ObservationValue.Trim());
            observation.OBS_Char1 = record3.Char1;
            observation.OBS_Memo = record3.Remarks;
            observation.OBS_Inspection_FK = inspection.INS_PK;
            m_model.NodeObservations.Add(observation);
            return observation;
        }

        /// <summary>
        /// Splits a trimmed observation value into operation code and Q1 value. For example, with
        /// "XY12": if "XY" is in the two-character list, the code is "XY" and Q1 is "12".
        /// Otherwise, if "XY1" is in the one-digit list, the code is "XY1" and Q1 is "2". Values of
        /// other lengths, or without a match, keep the whole value as the code and leave Q1 unset.
        /// </summary>
        private void AssignOpCodeAndQ1Value(NODOBS nodObs, string observationValue)
        {
            nodObs.OBS_OpCode = observationValue;
            
            // A three-character value can only match the two-character list; its last character
            // becomes Q1.
            if (observationValue.Length == 3)
            {
                if (IsyBau0196Consts.CodesWithTwoCharactersAndTwoDigits.Contains(observationValue.Substring(0, 2)))
                {
                    nodObs.OBS_OpCode = observationValue.Substring(0, 2);
                    nodObs.OBS_Q1_Value = observationValue.Substring(2, 1);
                    return;
                }
            }
            else if (observationValue.Length == 4)
            {
                if (IsyBau0196Consts.CodesWithTwoCharactersAndTwoDigits.Contains(observationValue.Substring(0, 2)))
                {
                    nodObs.OBS_OpCode = observationValue.Substring(0, 2);
                    nodObs.OBS_Q1_Value = observationValue.Substring(2, 2);
                    return;
                }

                // Checked only after the two-character list misses, so a two-character match takes
                // priority.
                if (IsyBau0196Consts.CodesWithOneCharacterAndOneDigit.Contains(observationValue.Substring(0, 3)))
                {
                    nodObs.OBS_OpCode = observationValue.Substring(0, 3);
                    nodObs.OBS_Q1_Value = observationValue.Substring(3, 1);
                }
            }
        }

        public DOCU CreateDocu(NODE node, string fileName)
        {
            var docu = new DOCU();
            docu.DOC_PK = Guid.NewGuid();
            // Every document gets this same fixed table reference; DOC_Record_REF then ties it to
            // the specific node.
            docu.DOC_TableDir_REF = new Guid("DCD22357-6358-4024-96B0-2CED3ED790DB");
            docu.DOC_Record_REF = node.OBJ_PK;
            docu.DOC_Type = "DOC_PIC";
            // For "C:\pics\n1.jpg", the description becomes "n1" and the file name "n1.jpg".
            docu.DOC_Description = Path.GetFileNameWithoutExtension(fileName);
            docu.DOC_FileName = Path.GetFileName(fileName);
            m_model.Documents.Add(docu);
            
            return docu;
        }
    }
}
