/*
 * Builds a table of 32 named functions: four record kinds (section, lateral section, node,
 * inspection), each with the same eight operations (new, edit, delete, save, cancel, copy, paste,
 * multiple action). Each operation is mapped to one general operation kind. After filling the
 * table, Initialize registers every entry with Function's registry. SetState then finds a
 * registered function by its name and enables or disables it. Initialize must run once before
 * SetState is used. A second call throws, because Dictionary.Add rejects keys already present.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX
{
	public static class Functions
	{
		/// <summary>
		/// Keyed by the same enum value that is passed as each Function's first constructor
		/// argument, so the key and the function's own id match.
		/// </summary>
		public static Dictionary<NamedFunctions, Function> All = new Dictionary<NamedFunctions, Function>();
		/// <summary>
		/// Carries a function and the record it acts on. ShouldUpdate starts as true and
		/// IsNewRecord as false unless a caller sets them.
		/// </summary>
		public class FunctionCallEventArgs
		{
			public Function Function;
			public object Record;
			public bool ShouldUpdate = true;
			public bool IsNewRecord;
		}

		public static void Initialize()
		{
			// Each entry gets its id, two display texts and its general operation kind. Across the
			// four groups, each general kind is shared by exactly four functions, one per record
			// kind.
			All.Add(NamedFunctions.SECTION_New, new Function(NamedFunctions.SECTION_New, "Add new section", "New section", NamedGeneralFunctions.DataObjectNew));
			All.Add(NamedFunctions.SECTION_Edit, new Function(NamedFunctions.SECTION_Edit, "Edit section", "Edit section", NamedGeneralFunctions.DataObjectEdit));
			All.Add(NamedFunctions.SECTION_Delete, new Function(NamedFunctions.SECTION_Delete, "Delete section", "Delete Section", NamedGeneralFunctions.DataObjectDelete));
			All.Add(NamedFunctions.SECTION_Save, new Function(NamedFunctions.SECTION_Save, "Save section changes", "Save section", NamedGeneralFunctions.DataObjectSave));
			All.Add(NamedFunctions.SECTION_Cancel, new Function(NamedFunctions.SECTION_Cancel, "Cancel section changes", "Cancel changes", NamedGeneralFunctions.DataObjectCancel));
			All.Add(NamedFunctions.SECTION_Copy, new Function(NamedFunctions.SECTION_Copy, "Copy section", "Copy section", NamedGeneralFunctions.DataObjectCopy));
			All.Add(NamedFunctions.SECTION_Paste, new Function(NamedFunctions.SECTION_Paste, "Paste section", "Paste section", NamedGeneralFunctions.DataObjectPaste));
			All.Add(NamedFunctions.SECTION_Multiple_Action, new Function(NamedFunctions.SECTION_Multiple_Action, "Multiple Action", "Multiple Action", NamedGeneralFunctions.DataObjectMultipleAction));

			// Same eight operations as the section group, in the same order, with texts naming the
			// lateral section.
			All.Add(NamedFunctions.LS_New, new Function(NamedFunctions.LS_New, "Add new lateral section", "New Lateral", NamedGeneralFunctions.DataObjectNew));
			All.Add(NamedFunctions.LS_Edit, new Function(NamedFunctions.LS_Edit, "Edit lateral section", "Edit Lateral", NamedGeneralFunctions.DataObjectEdit));
			All.Add(NamedFunctions.LS_Delete, new Function(NamedFunctions.LS_Delete, "Delete lateral section", "Delete Lateral", NamedGeneralFunctions.DataObjectDelete));
			All.Add(NamedFunctions.LS_Save, new Function(NamedFunctions.LS_Save, "Save lateral section changes", "Save Lateral", NamedGeneralFunctions.DataObjectSave));
			All.Add(NamedFunctions.LS_Cancel, new Function(NamedFunctions.LS_Cancel, "Cancel lateral section changes", "Cancel changes", NamedGeneralFunctions.DataObjectCancel));
			All.Add(NamedFunctions.LS_Copy, new Function(NamedFunctions.LS_Copy, "Copy lateral", "Copy lateral", NamedGeneralFunctions.DataObjectCopy));
			All.Add(NamedFunctions.LS_Paste, new Function(NamedFunctions.LS_Paste, "Paste lateral", "Paste lateral", NamedGeneralFunctions.DataObjectPaste));
			All.Add(NamedFunctions.LS_Multiple_Action, new Function(NamedFunctions.LS_Multiple_Action, "Multiple Action", "Multiple Action", NamedGeneralFunctions.DataObjectMultipleAction));

			// Node group. Like the others, it maps Cancel to the shared text "Cancel changes".
			All.Add(NamedFunctions.NODE_New, new Function(NamedFunctions.NODE_New, "Add new node", "New node", NamedGeneralFunctions.DataObjectNew));
			All.Add(NamedFunctions.NODE_Edit, new Function(NamedFunctions.NODE_Edit, "Edit node", "Edit node", NamedGeneralFunctions.DataObjectEdit));
			All.Add(NamedFunctions.NODE_Delete, new Function(NamedFunctions.NODE_Delete, "Delete node", "Delete Section", NamedGeneralFunctions.DataObjectDelete));
			All.Add(NamedFunctions.NODE_Save, new Function(NamedFunctions.NODE_Save, "Save node changes", "Save node", NamedGeneralFunctions.DataObjectSave));
			All.Add(NamedFunctions.NODE_Cancel, new Function(NamedFunctions.NODE_Cancel, "Cancel node changes", "Cancel changes", NamedGeneralFunctions.DataObjectCancel));
			All.Add(NamedFunctions.NODE_Copy, new Function(NamedFunctions.NODE_Copy, "Copy node", "Copy node", NamedGeneralFunctions.DataObjectCopy));
			All.Add(NamedFunctions.NODE_Paste, new Function(NamedFunctions.NODE_Paste, "Paste node", "Paste node", NamedGeneralFunctions.DataObjectPaste));
			All.Add(NamedFunctions.NODE_Multiple_Action, new Function(NamedFunctions.NODE_Multiple_Action, "Multiple Action", "Multiple Action", NamedGeneralFunctions.DataObjectMultipleAction));

			// Inspection group: the last eight of the 32 entries.
			All.Add(NamedFunctions.INSPECTION_New, new Function(NamedFunctions.INSPECTION_New, "Add new inspection", "New inspection", NamedGeneralFunctions.DataObjectNew));
			All.Add(NamedFunctions.INSPECTION_Edit, new Function(NamedFunctions.INSPECTION_Edit, "Edit inspection", "Edit inspection", NamedGeneralFunctions.DataObjectEdit));
			All.Add(NamedFunctions.INSPECTION_Delete, new Function(NamedFunctions.INSPECTION_Delete, "Delete inspection", "Delete Inspection", NamedGeneralFunctions.DataObjectDelete));
			All.Add(NamedFunctions.INSPECTION_Save, new Function(NamedFunctions.INSPECTION_Save, "Save inspection changes", "Save inspection", NamedGeneralFunctions.DataObjectSave));
			All.Add(NamedFunctions.INSPECTION_Cancel, new Function(NamedFunctions.INSPECTION_Cancel, "Cancel inspection changes", "Cancel changes", NamedGeneralFunctions.DataObjectCancel));
			All.Add(NamedFunctions.INSPECTION_Copy, new Function(NamedFunctions.INSPECTION_Copy, "Copy inspection", "Copy inspection", NamedGeneralFunctions.DataObjectCopy));
			All.Add(NamedFunctions.INSPECTION_Paste, new Function(NamedFunctions.INSPECTION_Paste, "Paste inspection", "Paste inspection", NamedGeneralFunctions.DataObjectPaste));
			All.Add(NamedFunctions.INSPECTION_Multiple_Action, new Function(NamedFunctions.INSPECTION_Multiple_Action, "Multiple Action", "Multiple Action", NamedGeneralFunctions.DataObjectMultipleAction));

			// Register all functions, in order to be accessible from anywhere
			foreach (KeyValuePair<NamedFunctions, Function> f in All)
				Function.RegisterFunction(f.Value);
		}

		/// <summary>
		/// Looks up the function by its enum id and passes the flag to Enable: true enables it,
		/// false disables it. This relies on Initialize having registered the id.
		/// </summary>
		public static void SetState(NamedFunctions func, bool activateFunction)
		{
			Function.GetFunction(func).Enable(activateFunction);
		}
	}
}
