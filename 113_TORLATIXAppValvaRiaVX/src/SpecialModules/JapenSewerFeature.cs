/*
 * Holds template-specific behaviour for the JSWA, WRC, DDMS and GDMS standards, built as static
 * hooks that callers invoke with a template name, catalog or database context. Template checks are
 * case-insensitive substring tests on the template name, and DDMS is always tested before GDMS.
 * JapanJSWAFeatures fills a joint label from the video interface's joint counter.
 * WrcAndDmsFeatures fills node-wizard and observation fields and deletes observations after an
 * abandonment. Its nested WrcAndDmsDbFeatures reacts to messages by setting the activity type of
 * imported or updated nodes and sections to 3.
 */
using TORLATIX.App.ValvaRia.Logic.ObservationDictionaries;
using TORLATIX.App.ValvaRia.Plugin;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.Security;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Define;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.Interfaces;
using TORLATIX.ValvaRia.Data.Attributes;
using TORLATIX.ValvaRia.Data.Enums;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
    public class JapanJSWAFeatures
    {
        public static void ObservationEntryDialog_OnFillObservationWithFormData_JointCounter(CatalogHelper _catalog, SECOBS obs, bool isNotEdit)
        {

            // Runs only for new entries in a JSWA catalog while a video interface exists; editing
            // never overwrites Q3.
            if (!isNotEdit || _catalog.Catalog.BaseType != "JSWA" || Super.ValvaRiaCOMM == null) return;
            bool valueIsValid;
            var jointCount = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.JointCounter, out valueIsValid);
            if (valueIsValid)
            {
                // A whole counter gives a single joint, for example 4.0 gives "J4", while 4.5
                // gives the span "J4-5".
                if (jointCount - (int)jointCount == 0)
                    obs.OBS_Q3_Value = $"J{(int)jointCount}";
                else
                    obs.OBS_Q3_Value = $"J{(int)jointCount}-{(int)jointCount + 1}";
            }
        }
    }

/// <summary>
/// Features for WRC and DMS standards
/// </summary>
internal class WrcAndDmsFeatures
{
	#region GDMS DDMS feature

	/// <summary>
	/// A null name yields false through the null-conditional, so callers need not check for null.
	/// </summary>
	private static bool IsGDMS(string templateName)
	{
		return templateName?.ContainsCaseLess("GDMS") == true;
	}

	private static bool IsDDMS(string templateName)
	{
		return templateName?.ContainsCaseLess("DDMS_CD535") == true;
	}

	/// <summary>
	/// Derives OBJ_Spare9 from the key typed into OBJ_Spare10: with no match it gets null from
	/// FirstOrDefault, with exactly one match it gets that section's number, and with several
	/// matches it is cleared after a message.
	/// </summary>
	public static void NodeWizard_OnSaveTemplateSpecificUpdate(string templateName, UI.ProjectView.Node.NodeRowModel nodeRowModel)
	{
		if (!IsDDMS(templateName) && !IsGDMS(templateName))
			return;

		if (!nodeRowModel.IsFieldChanged("OBJ_Spare10"))
			return; // OBJ_Spare10 should have changed for modifications done in the Node Wizard

		var suppConn = nodeRowModel.GetValue("OBJ_Spare10") as string;
		if (string.IsNullOrWhiteSpace(suppConn))
		{
			nodeRowModel.SetValue("OBJ_Spare9", null);
			return;
		}
		// Deleted sections are excluded, so only live sections count towards the duplicate check.
		var sections = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION
			.Where(x => x.OBJ_Key == suppConn && x.OBJ_Deleted == null)
			.Select(x => x.OBJ_Number)
			.ToList());

		if (sections.Count > 1)
		{
			Core.UI.MessageDialogs.VXMessageBox.Show(
				"The ‘Connected DDMS Item’ field value could not be populated because there is more than 1 " 
				+ "matching section and/or lateral ‘Supplier’s Reference in the data.");
			nodeRowModel.SetValue("OBJ_Spare9", null);
			return;
		}
		nodeRowModel.SetValue("OBJ_Spare9", sections.FirstOrDefault());
	}
	#endregion

	

	public class WrcAndDmsDbFeatures
	{
		private const int ActivityTypeNEW = 1;
		private const int ActivityTypeUPDATED = 3;

		/// <summary>
		/// Database used for every lookup and save made by the message handler.
		/// </summary>
		private UserDatabase _context;
		
		public WrcAndDmsDbFeatures(UserDatabase context)
		{
			_context = context;
		}

		/// <summary>
		/// Values 1 and 3 are the activity types that are left alone; any other value on an
		/// inserted or received node or section is raised to 3.
		/// </summary>
		public void Messaging_NewMessage(object sender, Core.Messages message, params object[] args)
		{
			// Update activity type on import of nodes
			if (message == Core.Messages.DataEntityJustInsertedInMemory
					&& args != null && args.Length > 0
					&& args[0] is IMainSewerObject _mso
					&& _mso.OBJ_ActivityType != ActivityTypeNEW
					&& _mso.OBJ_ActivityType != ActivityTypeUPDATED)
			{
				_context.ExecuteAction(c => 
				{
					// The primary key is tried against sections first and then against nodes, so
					// one handler covers both kinds of object.
					var _objectToSetActivity = c.SECTION.FirstOrDefault(x => x.OBJ_PK == _mso.OBJ_PK) as IMainSewerObject;
					_objectToSetActivity ??= c.NODE.FirstOrDefault(x => x.OBJ_PK == _mso.OBJ_PK);
					if (_objectToSetActivity != null)
					{
						_objectToSetActivity.OBJ_ActivityType = ActivityTypeUPDATED;
						c.SaveAndSendMessages();
					}
				});
			}

			// Update activity type on update of the nodes field by CAD projects
			if (message == Core.Messages.WCProjectReceveidUpdatedData
					&& args != null && args.Length > 2
					&& args[2] is System.Collections.IEnumerable _entities)
			{
				// Keys are sent in batches so each query's key list holds at most 500 entries;
				// 1200 nodes run as i = 0, 1, 2, giving batches of 500, 500 and 200.
				const int BatchSize = 500;
				// Deferred query, enumerated once for nodes and once for sections; the hash sets
				// remove duplicate keys.
				var _nonNewOrUpdatedEntities = _entities.OfType<IMainSewerObject>().Where(x => x.OBJ_ActivityType != ActivityTypeNEW && x.OBJ_ActivityType != ActivityTypeUPDATED);
				var _uniqueNodes = _nonNewOrUpdatedEntities.OfType<NODE>().Select(node => node.OBJ_PK).ToHashSet();
				var _uniqueSections = _nonNewOrUpdatedEntities.OfType<SECTION>().Select(section => section.OBJ_PK).ToHashSet();

				for (int i = 0; i * BatchSize <= _uniqueNodes.Count; i++)
				{
					var _nodeBatch = _uniqueNodes.Skip(i * BatchSize).Take(BatchSize).ToList();
					_context.ExecuteAction(c =>
					{
						foreach (var _nodeToChange in c.NODE.Where(x => _nodeBatch.Contains(x.OBJ_PK)).ToList())
						{
							_nodeToChange.OBJ_ActivityType = ActivityTypeUPDATED;
						}
						// These batch saves pass false, unlike the single-object branch above,
						// which calls SaveAndSendMessages.
						c.SaveChanges(false);
					});

				}

				for (int i = 0; i * BatchSize <= _uniqueSections.Count; i++)
				{
					var _sectionBatch = _uniqueSections.Skip(i * BatchSize).Take(BatchSize).ToList();
					_context.ExecuteAction(c =>
					{
						foreach (var _sectionToChange in c.SECTION.Where(x => _sectionBatch.Contains(x.OBJ_PK)).ToList())
						{
							_sectionToChange.OBJ_ActivityType = ActivityTypeUPDATED;
						}
						c.SaveChanges(false);
					});
				}
			}
		}
	}

	public static void ObservationEntryDialog_OnFillObservationWithFormData_Wrc3(CatalogHelper catalog, SECOBS obs, bool isNotEdit, WCUSEREntities ctx)
	{
		// Applies only to new MH observations in a WRC catalog whose custom type contains
		// "MSCC-3".
		if (!(catalog.Catalog.BaseType == "WRC" && catalog.Catalog.CustomType.Contains("MSCC-3") && obs.OBS_OpCode == "MH" && isNotEdit))
			return;

		var insp = obs.SECINSP;
		var sect = insp.SECTION;

		var fromMH = ctx.NODE.Where(n => n.OBJ_PK == sect.OBJ_ToNode_REF).Select(n=>n.OBJ_Key).FirstOrDefault() ?? string.Empty;
		var toMH = ctx.NODE.Where(n => n.OBJ_PK == sect.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
		var obsMH = insp.SECOBS.Any(t=>t.OBS_Deleted == null && t.OBS_OpCode == "MH");

		// Picks the node whose key is appended to the memo. With no existing MH observation and
		// direction not 2, the key of the node in OBJ_ToNode_REF is used; with direction 2 the one
		// in OBJ_FromNode_REF is used. An existing MH observation reverses this choice. Trim drops
		// the stray space when the memo or key is empty; for example, a null memo and key "N7"
		// give "N7".
		if ((obsMH && insp.INS_InspectionDir == 2 && sect.OBJ_ToNode_REF != null) || (!obsMH && insp.INS_InspectionDir != 2 && sect.OBJ_ToNode_REF != null))
			obs.OBS_Memo = $"{obs.OBS_Memo} {fromMH}".Trim();
		else if ((obsMH && insp.INS_InspectionDir != 2 && sect.OBJ_FromNode_REF != null) || (!obsMH && insp.INS_InspectionDir == 2 && sect.OBJ_FromNode_REF != null))
			obs.OBS_Memo = $"{obs.OBS_Memo} {toMH}".Trim();
	}

	public static void ObservationEntryDialog_OnFillObservationWithFormData_Abandoned(string templateName, SECINSP inspection, WCUSEREntities ctx)
	{
		if (!(IsDDMS(templateName)))
			return;

		//check if all entries made after abandoned obs should be removed
		var obsAbandoned = inspection.SECOBS.FirstOrDefault(item => item.OBS_Deleted == null && TORLATIX.Core.CoreLib.BitMaskTest(item.OBS_CodeTypeFlags.DataField(), 1L));
		// Every non-deleted observation beyond its distance is marked deleted, and so is every END
		// code. Observations at an equal distance are kept.
		if (obsAbandoned != null)
			inspection.SECOBS.Where(o => o.OBS_Deleted == null && (o.OBS_Distance > obsAbandoned.OBS_Distance || o.OBS_OpCode == "END")).ForEach(o => ctx.MarkDeleted(o));
	}

	public static bool SetDefaultProjectSettings(string templateName, out string selectedPatternName)
	{
		selectedPatternName = null;

		// A name that matches both standards selects "DDMS". On false the pattern name stays null.
		if (IsDDMS(templateName))
			selectedPatternName = "DDMS";
		else if (IsGDMS(templateName))
			selectedPatternName = "GDMS";
		else
			return false;

		return true;
	}

	/// <summary>
	/// Needs both a DDMS or GDMS template and a permitted HOA_DMS export licence.
	/// </summary>
	public static bool PipeNetworkDrawing_CanUseHADDMSExtension(string templateName)
		=> (IsDDMS(templateName) || IsGDMS(templateName)) && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckExport(Net.Enums.Exports.HOA_DMS).Value == Net.Enums.LicResult.LIC_PERMIT;

    /// <summary>
    /// Checks if the template by name is a DDMS or GDMS standard
    /// </summary>
	public static bool PluginModel_IsDDMSStandard(string templateName)
		=> IsDDMS(templateName) || IsGDMS(templateName);

    /// <summary>
    /// Checks if the current template is a GDMS standard
    /// </summary>
	public static bool IsGDMSStrangConcept()
	{
		// With no open project or template section the name is null, so the result is false.
		var templateName = WCProject.CurrentProject?.CurrentTemplateSection?.Name;
		return IsGDMS(templateName);
	}
}
}
