/*
 * Copies the ten spare values of matching node inspections into the exchange model's custom-field
 * records, and fills the model's custom-label list once from a template. Build adds one custom
 * field for each inspection whose INS_PK equals the given key, then passes the shared label
 * collection to SetCustomLabels. SetCustomLabels leaves a non-empty collection untouched, so only
 * the first Build call that has a template defines the labels. Later calls add only fields.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
	public class MhCustomFieldsCreator
	{
		private readonly ValvariaModelExport m_model;
		private readonly MACP7Model m_standardModel;

		public MhCustomFieldsCreator(ValvariaModelExport model, MACP7Model standardModel)
		{
			m_model = model;
			m_standardModel = standardModel;
		}

		/// <summary>
		/// inspectionIndex becomes both CustomId and InspectionId of every record this call adds,
		/// so records from several matching inspections share one id. When no inspection matches,
		/// no field is added, but the labels are still set.
		/// </summary>
		public void Build(Guid insPk, int inspectionIndex, WCTemplate wcTemplate)
		{
			var inss = m_model.NodeInspections.Where(x => x.INS_PK == insPk);

			foreach (var ins in inss)
			{
				var cf = new MacpCustomField()
				{
					CustomId = inspectionIndex,
					InspectionId = inspectionIndex,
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
				};

				m_standardModel.CustomFields.Add(cf);
			}

			SetCustomLabels(m_standardModel.CustomLabels, wcTemplate);
		}

		/// <summary>
		/// Adds exactly ten labels, Custom_Field_One to Custom_Field_Ten, in that order. Each takes
		/// its caption from the detail_n_inspection view's column bound to INS_Spare1 through
		/// INS_Spare10, and the caption is the value of the first caption item.
		/// </summary>
		internal static void SetCustomLabels(System.Collections.Generic.ICollection<MacpCustomLabel> customLabels, WCTemplate template)
		{
			// Skipping a filled collection keeps repeated calls from duplicating labels. A null
			// template leaves the collection unchanged.
			if (customLabels?.Count > 0 || template == null)
				return;

			// If this view is absent, all ten labels are still added but with a null Label. The
			// same happens to any label whose column or caption item is missing.
			var templateView = template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");

			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_One",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Two",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Three",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Four",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Five",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Six",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Seven",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Eight",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Nine",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value,
			});
			customLabels.Add(new MacpCustomLabel()
			{
				FieldName = "Custom_Field_Ten",
				Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value,
			});
		}
	}
}
