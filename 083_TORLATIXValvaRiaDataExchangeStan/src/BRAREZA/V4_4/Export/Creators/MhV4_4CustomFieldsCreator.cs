/*
 * Copies the ten spare fields of the inspection whose key is insPk into a custom-field row of the
 * standard model. The inspection index is used for both CustomId and InspectionId.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    public class MhV4_4CustomFieldsCreator
    {
        private readonly ValvariaModelExport m_model;

        private readonly MacpV4_4 m_standardModel;

        public MhV4_4CustomFieldsCreator(ValvariaModelExport model, MacpV4_4 standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
        }

        public void Build(Guid insPk, int inspectionIndex)
        {
            // If no inspection matches, nothing is added. If several matched, each would add a row
            // with the same CustomId.
            var inspections = m_model.NodeInspections.Where(x => x.INS_PK == insPk).ToList();

            foreach (var inspection in inspections)
            {
                // Spare1 through Spare10 map in order to CustomFieldOne through CustomFieldTen.
                // The values are copied as they are, nulls included.
                var customField = new MacpCustomField()
                {
                    CustomId = inspectionIndex,
                    InspectionId = inspectionIndex,
                    CustomFieldOne = inspection.INS_Spare1,
                    CustomFieldTwo = inspection.INS_Spare2,
                    CustomFieldThree = inspection.INS_Spare3,
                    CustomFieldFour = inspection.INS_Spare4,
                    CustomFieldFive = inspection.INS_Spare5,
                    CustomFieldSix = inspection.INS_Spare6,
                    CustomFieldSeven = inspection.INS_Spare7,
                    CustomFieldEight = inspection.INS_Spare8,
                    CustomFieldNine = inspection.INS_Spare9,
                    CustomFieldTen = inspection.INS_Spare10
                };
                
                m_standardModel.CustomFields.Add(customField);
            }
        }
    }
}
