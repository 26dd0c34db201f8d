using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    /// <summary>
    /// Fills the MACP 8 custom field records from the inspection's ten spare fields, plus the
    /// field labels, as the 7.0 creator does.
    /// </summary>
    public class MhCustomFieldsCreator
    {
        private readonly ValvariaModelExport m_model;
        private readonly MACP8Model m_standardModel;

        public MhCustomFieldsCreator(ValvariaModelExport model, MACP8Model standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
        }

        public void Build(Guid insPk, Guid inspectionId, WCTemplate wcTemplate)
        {
            foreach (var ins in m_model.NodeInspections.Where(x => x.INS_PK == insPk))
            {
                m_standardModel.CustomFields.Add(new CustomFieldV8
                {
                    CustomId = inspectionId,
                    InspectionId = inspectionId,
                    CustomFieldOne = ins.INS_Spare1,
                    CustomFieldTwo = ins.INS_Spare2,
                    CustomFieldThree = ins.INS_Spare3,
                    CustomFieldFour = ins.INS_Spare4,
                    CustomFieldFive = ins.INS_Spare5,
                    CustomFieldSix = ins.INS_Spare6,
                    CustomFieldSeven = ins.INS_Spare7,
                    CustomFieldEight = ins.INS_Spare8,
                    CustomFieldNine = ins.INS_Spare9,
                    CustomFieldTen = ins.INS_Spare10,
                });
            }

            v7.Export.Creators.MhCustomFieldsCreator.SetCustomLabels(m_standardModel.CustomLabels, wcTemplate);
        }
    }
}
