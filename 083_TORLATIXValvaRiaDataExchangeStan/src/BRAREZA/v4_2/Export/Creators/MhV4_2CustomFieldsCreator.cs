/*
 * Copies the ten spare fields of an inspection into a custom field row of the standard model.
 * Build looks up the inspection by its key, and the caller's inspection index serves as both the
 * row id and the inspection link. No counter or other state is kept besides the two model
 * references.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
    public class MhV4_2CustomFieldsCreator
    {
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_2 m_standardModel;

        public MhV4_2CustomFieldsCreator(ValvariaModelExport model, MacpV4_2 standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
        }

        public void Build(Guid insPk, int inspectionIndex)
        {
            // If no inspection has this key, no row is added. Several matches would each add a row
            // with the same CustomId.
            var inspections = m_model.NodeInspections.Where(x => x.INS_PK == insPk);
            foreach (var inspVar in inspections)
            {
                // Spare1 through Spare10 map in order to CustomFieldOne through CustomFieldTen,
                // and the values are copied unchanged.
                var customField = new MacpCustomField()
                {
                    CustomId = inspectionIndex,
                    InspectionId = inspectionIndex,
                    CustomFieldOne = inspVar.INS_Spare1,
                    CustomFieldTwo = inspVar.INS_Spare2,
                    CustomFieldThree = inspVar.INS_Spare3,
                    CustomFieldFour = inspVar.INS_Spare4,
                    CustomFieldFive = inspVar.INS_Spare5,
                    CustomFieldSix = inspVar.INS_Spare6,
                    CustomFieldSeven = inspVar.INS_Spare7,
                    CustomFieldEight = inspVar.INS_Spare8,
                    CustomFieldNine = inspVar.INS_Spare9,
                    CustomFieldTen = inspVar.INS_Spare10
                };

                m_standardModel.CustomFields.Add(customField);
            }
        }
    }
}
