/*
 * Copies the ten spare values of each matching node inspection into custom-field rows of the
 * MacpV6 model, then attaches column labels for those fields. Build adds one row for each node
 * inspection whose key matches and then calls SetCustomLabels. SetCustomLabels fills the label
 * list from the template only while that list is still empty. Repeated Build calls for further
 * inspections therefore add rows but keep the first set of labels.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators
{
    public class MhV6CustomFieldsCreator
    {
        /// <summary>
        /// Source data; only NodeInspections is read here.
        /// </summary>
        readonly ValvariaModelExport m_model;
        /// <summary>
        /// Target model: Build appends to CustomFields and SetCustomLabels appends to CustomLabels.
        /// </summary>
        readonly MacpV6 m_standardModel;

        /// <summary>
        /// May be null, in which case no labels are written.
        /// </summary>
        readonly Template.WCTemplate _template;

        public MhV6CustomFieldsCreator(
            ValvariaModelExport model,
            MacpV6 standardModel,
            Template.WCTemplate template)
        {
            m_model = model;
            m_standardModel = standardModel;
            _template = template;
        }

        /// <summary>
        /// inspectionIndex becomes both CustomId and InspectionId of every row made in this call,
        /// so all node inspections that share insPk get the same ids. When nothing matches, no row
        /// is added, but labels are still set.
        /// </summary>
        public void Build(Guid insPk, int inspectionIndex)
        {
            var nodeInspections = m_model.NodeInspections.Where(x => x.INS_PK == insPk);
            foreach (var inspection in nodeInspections)
            {
                // Spare1 through Spare10 map in order to fields One through Ten, and each value is
                // copied as it is, null included.
                var macpCustomField = new MacpCustomField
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
                    CustomFieldTen = inspection.INS_Spare10,
                };

                m_standardModel.CustomFields.Add(macpCustomField);
            }

            SetCustomLabels();
        }

        private void SetCustomLabels()
        {
            // The Count check makes labels a one-time step per standard model. The first Build
            // call that has a template writes them, and every later call returns here.
            if (m_standardModel.CustomLabels.Count > 0 || _template == null)
                return;

            // When no view has this name, view is null and every label below becomes null, but all
            // ten labels are still added.
            var view = _template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");

            // Each label takes the first caption item of the column bound to the matching spare
            // property. A missing column or an empty caption list gives a null label; for example,
            // if no column is bound to INS_Spare1, Custom_Field_One gets no text.
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_One", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Two", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Three", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Four", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Five", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Six", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Seven", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Eight", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Nine", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value });
            m_standardModel.CustomLabels.Add(new MacpCustomLabel { FieldName = "Custom_Field_Ten", Label = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value });
        }
    }
}
