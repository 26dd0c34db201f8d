/*
 * Keeps node entries and their sections in step with lateral node observations. For an observation
 * with a lateral type, it picks or creates a node entry of type OUL, INL or UKN. When entries of
 * that type already exist and the observation is not new, the user chooses which entry to update.
 * It then copies mapped observation values into the entry, finds or auto-names a section, and
 * fills that section's empty fields, creating missing nodes by key. The context is saved, and
 * added NODE rows are appended to the node model. Further entry points update a section inside an
 * EditModelChanges batch, clear an observation's entry reference when its entry is deleted, and
 * build an unsaved entry from an observation.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.Tasking;
using TORLATIX.Core.UI.Dialog;
using TORLATIX.Core.UI.Misc;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Projection;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI.ObjectLookups;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization
{

  /// <summary>
  /// Holds no instance state; the static entry point creates a fresh instance for each call.
  /// </summary>
  internal class NodeEntrySynchronizer
	{
		/// <summary>
		/// Scope name passed to Translation.Txt for every label and dialog text this class looks
		/// up.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization.NodeEntrySynchronizer";

		/// <summary>
		/// Updates node entry and section data created by given observation.
		/// </summary>
		public static void UpdateNodeEntryAndSection(WCUSEREntities userDbContext, NODOBS observation, bool isNewObservation)
		{
			// Observations without a lateral type get no node entry; a null observation also
			// returns here through the null-conditional.
			if (observation?.V_OBS_LateralType == null)
				return;

			// The stored number is read as flags; GetNodeEntryType tests OutgoingType before
			// ConnectionType.
			var lateralType = (CodeTypeFlag)observation.V_OBS_LateralType.Value;
			new NodeEntrySynchronizer().UpdateNodeEntryAndSection(userDbContext, new ObservationChangedData(observation, isNewObservation), lateralType);
		}

		private void UpdateNodeEntryAndSection(WCUSEREntities userDbContext, ObservationChangedData observationChangedData, CodeTypeFlag lateralType)
		{
			// Gives "OUL", "INL" or "UKN"; only "INL" changes how the section is named and which
			// section end points at this node.
			var noeType = GetNodeEntryType(lateralType);
			var nodeModel = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel;
			var mapper = new CatalogFieldToNodeEntryMapper(nodeModel.Template);
			// Null when the user cancels the selection dialog, or when the chosen entry is not
			// found in the context; nothing is saved then.
			var nodeEntry = GetNodeEntry(userDbContext, nodeModel, observationChangedData, noeType);
			if (nodeEntry == null)
				return;
			
			// not saved but referenced to inside observation - other consumers see the update after the next save
			observationChangedData.Observation.OBS_Entry_REF = nodeEntry.NOE_PK;

			// May contain NOE_Section_REF, which GetNodeEntrySection reads and overwrites with a
			// section key or null, so the section must be resolved before these values are copied
			// into the entry.
			var nodeEntryValues = mapper.GetValuesForNodeEntry(observationChangedData, noeType);
			var nodeEntrySection = GetNodeEntrySection(userDbContext, nodeEntryValues, observationChangedData, noeType == "INL");

			// update node entry
			foreach (var valueToUpdate in nodeEntryValues)
			{
				nodeEntry.SetValue(valueToUpdate.Key, valueToUpdate.Value);
			}

			// node entry without section - update done
			if (nodeEntrySection == null)
			{
				// node entry created before, inside any observation - e.g. after copy/pasted node
				// first update created node entry to have enough data to create section name
				userDbContext.SaveAndSendMessages();
				return;
			}

			// Section values are derived from the node entry, so the entry must be updated by the
			// loop above first.
			var sectionValues = mapper.GetValuesForSection(nodeEntry, noeType);
			// FixNodeReferences turns node keys into ids, creating unknown nodes.
			// SetCurrentNodeReference then overwrites one end with this entry's node, so for INL
			// the ToNode always becomes the inspected node, whatever the mapper gave.
			FixNodeReferences(userDbContext, sectionValues);
			SetCurrentNodeReference(nodeEntry, sectionValues);

			// update
			foreach (var valueToUpdate in sectionValues)
			{
				// update only empty fields
				if (nodeEntrySection.GetValue(valueToUpdate.Key) == null)
				{
					nodeEntrySection.SetValue(valueToUpdate.Key, valueToUpdate.Value);
				}
			}

			// nodes may exist before the validation/save - prepare messages now
			var messages = userDbContext.PrepareChangeMessages();
			// Messages were collected before this save; after it, non-node messages are spread,
			// and added nodes are handled separately below.
			userDbContext.SaveChanges(false);

			// NODE messages are left out here; added nodes instead reach the UI by being wrapped
			// in row models and appended to nodeModel.Nodes.
			userDbContext.SpreadMessages(messages.Where(x => !(x.Object is NODE)).ToList(), this);

			nodeModel.Nodes.AddRange(messages
				.Where(x => x.MessageType == Core.Messages.DATABASE_ENTRY_ADDED && x.Object is NODE)
				.Select(x => nodeModel.GetNodeRowModel((NODE)x.Object)).ToList());
		}

		internal void UpdateSection(WCUSEREntities context, NODENTRY entry, EditModelChanges changes)
		{
			// An entry without a section reference has nothing to propagate.
			if (entry.NOE_Section_REF == null)
				return;

			// Prefers the section instance already in the change batch, so the edits land on the
			// tracked object; otherwise it is loaded from the context and registered as Modified.
			var masterSection =
				changes.UserDBObjects.SelectMany(x => x.Value).FirstOrDefault(x => x is SECTION && ((SECTION)x).OBJ_PK == entry.NOE_Section_REF);
			if (masterSection == null)
			{
				masterSection = context.SECTION.FirstOrDefault(x => x.OBJ_PK == entry.NOE_Section_REF);
				if (masterSection == null)
					return;

				AddToChanges(changes, masterSection, System.Data.Entity.EntityState.Modified);
			}

			var mapper = new CatalogFieldToNodeEntryMapper(((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel.Template);
			var sectionValues = mapper.GetValuesForSection(entry, entry.NOE_Type);
			// Passing the batch makes any nodes created for missing keys go into the batch as
			// Added instead of straight into the context; nothing is saved here.
			FixNodeReferences(context, sectionValues, changes);
			SetCurrentNodeReference(entry, sectionValues);

			// update
			foreach (var valueToUpdate in sectionValues)
			{
				// update only empty fields
				if (masterSection.GetValue(valueToUpdate.Key) == null)
					masterSection.SetValue(valueToUpdate.Key, valueToUpdate.Value);
			}
		}

		internal void UpdateObservation(WCUSEREntities context, NODENTRY entry, EditModelChanges changes)
		{
			// Acts only when the entry is listed among the batch's Deleted objects.
			if (entry == null || !changes.UserDBObjects.TryGetValue(System.Data.Entity.EntityState.Deleted, out var deleted) || !deleted.Contains(entry))
				return;

			// Searches the batch first, then the database; a database hit is registered as
			// Modified so that clearing the reference is saved with the batch.
			var observation =
				changes.UserDBObjects.SelectMany(x => x.Value).OfType<NODOBS>().FirstOrDefault(n => n.OBS_Entry_REF == entry.NOE_PK);
			if (observation == null)
			{
				observation = context.NODOBS.FirstOrDefault(n => n.OBS_Entry_REF == entry.NOE_PK);
				if (observation == null)
					return;

				AddToChanges(changes, observation, System.Data.Entity.EntityState.Modified);
			}
			observation.OBS_Entry_REF = null;
		}

		/// <summary>
		/// For an entry of type INL the section's ToNode is set to the entry's node, and for OUL
		/// its FromNode; UKN leaves both ends as mapped.
		/// </summary>
		private static void SetCurrentNodeReference(NODENTRY entry, Dictionary<string, object> sectionData)
		{
			switch (entry.NOE_Type)
			{
				case "INL":
					sectionData["OBJ_ToNode_REF"] = entry.NOE_Node_FK;
					break;
				case "OUL":
					sectionData["OBJ_FromNode_REF"] = entry.NOE_Node_FK;
					break;
				default:
					break;
			}
		}

		private static void AddToChanges(EditModelChanges changes, EntityObject entity, System.Data.Entity.EntityState entityState)
		{
			// Creates the list for a state the first time that state is used.
			if (!changes.UserDBObjects.TryGetValue(entityState, out var value))
				changes.UserDBObjects[entityState] = value = new List<EntityObject>();
			value.Add(entity);
		}

		/// <summary>
		/// Resolution order: a non-empty Guid is looked up and returned as is, possibly null. A
		/// non-blank string is treated as a section key and the section is found or created.
		/// Anything else, including Guid.Empty or a blank string, falls through to auto-naming.
		/// </summary>
		private SECTION GetNodeEntrySection(WCUSEREntities userDbContext, Dictionary<string, object> nodeEntryValues, ObservationChangedData observationChangedData, bool isInlet)
		{
			if (nodeEntryValues.TryGetValue("NOE_Section_REF", out var value))
			{
				if (value is Guid)
				{
					// ID, should not exist now but ...
					var id = (Guid)value;
					if (id != Guid.Empty)
					{
						return userDbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == id);
					}
				}
				else if (value is string && !string.IsNullOrWhiteSpace((string)value))
				{
					// section key
					var key = (string)value;
					var existingSection = GetSection(userDbContext, key);
					nodeEntryValues["NOE_Section_REF"] = existingSection?.OBJ_PK;
					return existingSection;
				}
			}

			// Without a naming format (None) no section name can be derived, so the entry stays
			// without a section.
			if (WCProject.CurrentProject.AutonamingAutoNameFormat == AutoNaming.AutoNameFormat.None)
				return null;


			// auto name of section & key update
			var sectionParameters = new SectionAutoNamingParameters();

			// Every name the naming format requires must yield a value; an unrecognised name makes
			// naming impossible.
			var requiredAutonamingParameters = AutoNaming.ProjectInstance.GetSectionAutonamingParameters();
			bool isAvailable = true;
			foreach (var sectionAutonamingParameter in requiredAutonamingParameters)
			{
				switch (sectionAutonamingParameter)
				{
					case "OBJ_PLRSuffix":
						// The PLR suffix comes from the section template's default values, not
						// from the observation.
						sectionParameters.SectionPlrSuffix = WCProject.CurrentProject.CurrentTemplateSection.DefaultValues.Scopes.SelectMany(x => x.Items).FirstOrDefault(x => (string)x.BoundProperty == "OBJ_PLRSuffix")?.Value;
						if (string.IsNullOrWhiteSpace(sectionParameters.SectionPlrSuffix))
							isAvailable = false;
						break;
					case "OBJ_FromNode_REF":
						// For an outlet the from-node is the inspected node; for an inlet it comes
						// from NOE_FlowFrom, where a Guid is looked up to its key and a string is
						// used as the key.
						if (!isInlet)
						{
							sectionParameters.FromNodeKey = ((NODOBS)observationChangedData.Observation).NODINSP.NODE.OBJ_Key;
						}
						else if (nodeEntryValues.TryGetValue("NOE_FlowFrom", out var flowFromNode))
						{
							if (flowFromNode is Guid fromNodeId)
							{
								sectionParameters.FromNodeKey = userDbContext.NODE.FirstOrDefault(x => x.OBJ_PK == fromNodeId)?.OBJ_Key;
							}
							else if (flowFromNode is string flowFromKey)
							{
								sectionParameters.FromNodeKey = flowFromKey;
							}
						}
						if (string.IsNullOrWhiteSpace(sectionParameters.FromNodeKey))
							isAvailable = false;
						break;
					case "OBJ_ToNode_REF":
						if (isInlet)
						{
							// For an outlet the to-node is read from NOE_FlowFrom as well, the
							// same value the inlet case above uses for the from-node.
							sectionParameters.ToNodeKey = ((NODOBS)observationChangedData.Observation).NODINSP.NODE.OBJ_Key;
						}
						else if (nodeEntryValues.TryGetValue("NOE_FlowFrom", out var flowToNode))
						{
							if (flowToNode is Guid toNodeId)
							{
								sectionParameters.ToNodeKey = userDbContext.NODE.FirstOrDefault(x => x.OBJ_PK == toNodeId)?.OBJ_Key;
							}
							else if (flowToNode is string flowToKey)
							{
								sectionParameters.ToNodeKey = flowToKey;
							}
						}
						if (string.IsNullOrWhiteSpace(sectionParameters.ToNodeKey))
							isAvailable = false;
						break;
					default:
						isAvailable = false;
						break;
				}

				// section mode REF to start/end node object are needed
				if (isAvailable && AutoNaming.ProjectInstance.HasStartEndNodeReference(sectionParameters.IsLateral))
				{
					// This runs inside the loop after each parameter, so the start and end keys
					// hold the from and to keys set so far; later iterations overwrite them.
					sectionParameters.StartNodeKey = sectionParameters.FromNodeKey;
					sectionParameters.EndNodeKey = sectionParameters.ToNodeKey;
				}
			}

			// A single missing parameter clears NOE_Section_REF, leaving the entry without a
			// section.
			if (!isAvailable)
			{
				nodeEntryValues["NOE_Section_REF"] = null;
				return null;
			}

			var autoNaming = new AutoNamingService();
			var result = autoNaming.GetName(sectionParameters);
			if (!string.IsNullOrWhiteSpace(result.NewKey))
			{
				// The generated key is looked up and, if unknown, a new section with that key is
				// added to the context.
				var existingSection = GetSection(userDbContext, result.NewKey);
				nodeEntryValues["NOE_Section_REF"] = existingSection?.OBJ_PK;
				return existingSection;
			}

			return null;
		}

		// if source node object is outside the project, the project one must be picked
		private void FixNodeReferences(WCUSEREntities userDbContext, Dictionary<string, object> sectionValues, EditModelChanges changes = null)
		{
			// Iterates over a copy, because the loop removes and reassigns dictionary entries.
			foreach (var valueToUpdate in sectionValues.ToList())
			{
				// create missing from and to nodes identified by key
				if (new[] { "OBJ_FromNode_REF", "OBJ_ToNode_REF" }.Contains(valueToUpdate.Key))
				{
					if (valueToUpdate.Value is Guid)
						continue;
					string key = valueToUpdate.Value as string;
					// Blank keys are dropped, so the later loop cannot write them into the
					// section.
					if (string.IsNullOrWhiteSpace(key))
					{
						sectionValues.Remove(valueToUpdate.Key);
						continue;
					}

					// node object id is unique and could be used directly
					if (!Guid.TryParse(key, out var id)) {
						// find nodes only within the project
						id = userDbContext.NODE.Where(x => x.OBJ_Key == key).Select(x => x.OBJ_PK).FirstOrDefault();
						if (id == Guid.Empty)
						{
							var newNode = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", false, true, "TVI");
							newNode.OBJ_Key = key;
							id = newNode.OBJ_PK;
							// In batch mode the new node and its parts are registered as Added;
							// otherwise the node is added to the context and saved with its next
							// SaveChanges.
							if (changes != null) {
								AddToChanges(changes, newNode, System.Data.Entity.EntityState.Added);
								foreach (var part in newNode.NODPART) {
									AddToChanges(changes, part, System.Data.Entity.EntityState.Added);
								}
							}
							else
								userDbContext.NODE.AddObject(newNode);
						}
					}
					sectionValues[valueToUpdate.Key] = id;
				}
			}
		}

		private static SECTION GetSection(WCUSEREntities userDbContext, string sectionKey)
		{
			// The section is found by key alone; a new one is added to the context unsaved and is
			// persisted by the caller's next save.
			var currentSection = userDbContext.SECTION.FirstOrDefault(x => x.OBJ_Key == sectionKey);
			if (currentSection == null)
			{
				// create new section
				currentSection = WCProject.CurrentProject.ObjectCreator.NewSection(false, false, "TVI");
				currentSection.OBJ_Key = sectionKey;
				userDbContext.SECTION.AddObject(currentSection);
			}

			return currentSection;
		}

		private string FormatNodeEntryForLookup(NODENTRY entry)
		{
			var clockPositionLabel = Translation.Txt(CLASS_NAME, "ClockPositionLabel", "clock position");
			var nodeEntryDropLabel = Translation.Txt(CLASS_NAME, "NodeEntryDropLabel", "drop");
			var nodeEntryInletLabel = Translation.Txt(CLASS_NAME, "NodeEntryInletLabel", "inlet");
			var nodeEntryoutletLabel = Translation.Txt(CLASS_NAME, "NodeEntryoutletLabel", "outlet");
			var nodeEntryUnknownLabel = Translation.Txt(CLASS_NAME, "NodeEntryUnknownLabel", "unknown");

			// With the default texts an inlet with drop 1.5 at clock position 3 reads "inlet drop:
			// 1.5 clock position: 3".
			string type = entry.NOE_Type == "OUL" ? nodeEntryoutletLabel :
				(entry.NOE_Type == "INL" ? nodeEntryInletLabel : nodeEntryUnknownLabel);
			return string.Format("{0} {1}: {2} {3}: {4}", type, nodeEntryDropLabel, entry.NOE_Drop, clockPositionLabel, entry.NOE_ClockPosition);
		}

		private decimal? GetNodeEntryDrop(NODOBS obs, NODE parentNode)
		{
			var drawNodeEntriesFromBottom = DrawNodeEntriesFromBottom(obs.NODINSP);

			// The direction is upstream for direction 1 when entries are drawn from the top, or
			// for direction 2 when they are drawn from the bottom.
			if ((obs.NODINSP.INS_InspectionDir == 1 && !drawNodeEntriesFromBottom) ||
				(obs.NODINSP.INS_InspectionDir == 2 && drawNodeEntriesFromBottom))
			{
				// upstream
				if (obs.OBS_DepthToGo == null && parentNode.OBJ_DepthToInvert != null && obs.OBS_Depth != null)
					return parentNode.OBJ_DepthToInvert - obs.OBS_Depth;
				else
					return obs.OBS_DepthToGo;
			}
			else
			{
				// downstream
				return obs.OBS_Depth;
			}
		}

		private bool DrawNodeEntriesFromBottom(NODINSP inspection)
		{
			// Stays -1 unless the axial reference maps to a numeric internal key. Only key 2 means
			// drawing from the bottom, so a missing template, view, value list or item gives false.
			var result = -1;
			if (!inspection.INS_Template_REF.HasValue)
			{
				return false;
			}
			WCTemplate template = XmlTemplates.GetWCTemplate(inspection.INS_Template_REF.Value);

			TemplateView templateView = template?.Views.FirstOrDefault(v => v.Name == "detail_n_inspection");

			TemplateColumn tplCol = templateView?.Columns.FirstOrDefault(m => ((global::ValvaRia.Core.Models.Conditions.BoundProperty)m.BoundProperty).
				PropertyName.Equals("INS_AxialRef", StringComparison.OrdinalIgnoreCase));

			if (tplCol != null && !string.IsNullOrEmpty(tplCol.ValueListName))
			{
				TemplateValueList templateValueList = template.ValueLists.FirstOrDefault(v => v.Name == tplCol.ValueListName);
				if (templateValueList != null)
				{
					TemplateValueListItem tag = templateValueList.Items.FirstOrDefault(t => t.Key == inspection.INS_AxialRef); // ".Equals()" doesnt work on doubles
					if (tag != null && !string.IsNullOrEmpty(tag.InternalKey))
					{
						// A failed parse sets result to 0, which still yields false.
						int.TryParse(tag.InternalKey, out result);
					}
				}
			}

			return result == 2;
		}

		private NODENTRY GetNodeEntry(WCUSEREntities userDbContext, NodeModel nodeModel, ObservationChangedData observationChangedData, string noeType)
		{
			var obs = (NODOBS)observationChangedData.Observation;
			var node = obs.NODINSP.NODE;

			// list of all node entries of the same type
			var nodeEntries = nodeModel.GetNodeEntries().Where(x => x.NOE_Type == noeType).ToList();

			// A new observation, or no existing entry of this type, creates an entry without
			// asking the user.
			if (nodeEntries.Count == 0 || observationChangedData.IsNewObservation)
			{
				// no entries at all or this is new observation - will create the new one anyway
				var entry = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(node.OBJ_PK, null, 0);
				userDbContext.NODENTRY.AddObject(entry);

				entry.NOE_Type = noeType;
				return entry;
			}

			var selectNodeEntryCaption = Translation.Txt(CLASS_NAME, "SelectNodeEntryToUpdateCaption", "Node entry to update");
			var selectNodeEntryMessage = Translation.Txt(CLASS_NAME, "SelectNodeEntryToUpdateMessage",
				"Select node entry to update with modified observation data\n" +
				"Click cancel to abort node enty update");
			var entryList = new List<ListBoxItem>();
			// The Guid.Empty item stands for creating a new entry.
			entryList.Add(new ListBoxItem(Guid.Empty, Translation.Txt(CLASS_NAME, "AddNewNodeEntry", "New")));
			var entryToUpdateId = Guid.Empty;

			var clockPos = (int?)obs.OBS_ClockPos1;
			var drop = GetNodeEntryDrop(obs, node);

			foreach (var entry in nodeEntries)
			{
				entryList.Add(new ListBoxItem(entry.NOE_PK, FormatNodeEntryForLookup(entry)));

				// The type test always passes because the list is already filtered. When several
				// entries match clock position and drop, the last one becomes the preselection.
				if (noeType == entry.NOE_Type && clockPos == entry.NOE_ClockPosition && drop == entry.NOE_Drop)
				{
					entryToUpdateId = entry.NOE_PK;
				}
			}

			// ask user for node update
			using (var dlg = new QuestionDialog(selectNodeEntryMessage, selectNodeEntryCaption, true, entryList))
			{
				dlg.SelectedValue = entryToUpdateId;
				dlg.AllowNonListItems = false;
				// Cancel returns null, and the caller stops without saving.
				if (dlg.ShowDialog(Super.TheMainForm) == DialogResult.Cancel)
					return null;

				entryToUpdateId = (Guid)dlg.SelectedValue;
			}

			if (entryToUpdateId != Guid.Empty)
			{
				return userDbContext.NODENTRY.FirstOrDefault(x => x.NOE_PK == entryToUpdateId);
			}

			var newEntry = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(node.OBJ_PK, null, 0);
			userDbContext.NODENTRY.AddObject(newEntry);

			newEntry.NOE_Type = noeType;
			return newEntry;

		}

		internal NODENTRY CreateNodeEntryAndUpdateObservation(NODOBS obs)
		{
			var node = obs.NODINSP.NODE;
			// A missing lateral type is read as flag value 0.
			var lateralType = (CodeTypeFlag)(obs.V_OBS_LateralType ?? 0);
			var noeType = GetNodeEntryType(lateralType);

			// not saved but referenced to inside observation - other consumers see the update after the next save
			var entry = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(node.OBJ_PK, noeType, 0);
			var nodeModel = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel;
			var mapper = new CatalogFieldToNodeEntryMapper(nodeModel.Template);

			foreach (var fieldValue in mapper.GetValuesForNodeEntry(new ObservationChangedData(obs, false), noeType))
			{
				if (fieldValue.Value != null)
				{
					// skip empty strings
					var fieldStringValue = fieldValue.Value as string;
					// Null values and empty strings are skipped, so the creator's defaults stay;
					// whitespace-only strings are still copied.
					if (fieldStringValue == null || !string.IsNullOrEmpty(fieldStringValue))
						entry.SetValue(fieldValue.Key, fieldValue.Value);
				}
			}

			obs.OBS_Entry_REF = entry.NOE_PK;
			return entry;
		}

		private string GetNodeEntryType(CodeTypeFlag lateralType)
		{
			// Outgoing is tested first, so a value carrying both flags gives OUL.
			if (lateralType.HasFlag(CodeTypeFlag.OutgoingType))
				return "OUL";
			if (lateralType.HasFlag(CodeTypeFlag.ConnectionType))
				return "INL";

			return "UKN";
		}
	}
}
