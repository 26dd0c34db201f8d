/*
 * Row model for one node entry in a grid. Besides the entry's own fields, it serves columns that
 * refer to a section or a node, caching the loaded objects in _section and _node. It also serves
 * two virtual columns, V_NOE_FlowTo and V_NOE_FlowFrom, which show the nodes at either end of the
 * flow. An entry of type INL places its own node in the FlowTo column and an OUL entry places it
 * in FlowFrom; the other end comes from the section's node references. Edits keep these caches and
 * the section's end nodes in step. GetChanges then adds the touched section and node to the save
 * set and runs NodeEntrySynchronizer on them.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.Utilities;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
	public class NodeEntryRowModel : EditModelBase, INotifyPropertyChanged, IComparable, IComparable<NodeEntryRowModel>
	{
		private NODENTRY _nodeEntry;

		private SECTION _section;
		private NODE _node;
		/// <summary>
		/// Cache of the node shown in each virtual column, keyed by column name; both entries start
		/// as null.
		/// </summary>
		private readonly Dictionary<string, NODE> _refNodes = new Dictionary<string, NODE>
		{
			{ "V_NOE_FlowTo", null },
			{ "V_NOE_FlowFrom", null }
		};
		/// <summary>
		/// Maps each virtual column to the entry type whose own node it shows; lookups by value
		/// also run the other way, from a type to its column.
		/// </summary>
		private readonly IReadOnlyDictionary<string, string> _entryTypes = new Dictionary<string, string>
		{
			{ "V_NOE_FlowTo", "INL" },
			{ "V_NOE_FlowFrom", "OUL" }
		};

		public NodeEntryRowModel(NODENTRY nodEntry, ViewModelDataProvider dataProvider, bool isNew = false) : base(nodEntry, dataProvider)
		{
			_nodeEntry = nodEntry;

			IsNew = isNew;
		}

		#region "Overridden Methods"

		public override Guid Id => _nodeEntry.NOE_PK;

		public override bool MetaDB => false;

		public override EditModelChanges GetChanges()
		{
			var changes = base.GetChanges();

			// An existing section is saved as modified. A section created in this row is already
			// in the added set, so only its first inspection record is added beside it.
			if (_section != null)
			{
				if (!changes.UserDBObjects[EntityState.Added].Contains(_section))
				{
					changes.UserDBObjects[EntityState.Modified].Add(_section);
				}
				else
				{
					var observation = _section.SECINSP.FirstOrDefault();
					changes.UserDBObjects[EntityState.Added].Add(observation); // Mark for saving
				}
			}

			if (_node != null)
			{
				if (!changes.UserDBObjects[EntityState.Added].Contains(_node))
				{
					changes.UserDBObjects[EntityState.Modified].Add(_node);
				}
				else
				{
					var observation = _node.NODINSP.FirstOrDefault();
					changes.UserDBObjects[EntityState.Added].Add(observation); // Mark for saving
				}
			}

			var sectionUpdater = new NodeEntrySynchronizer();

			// Both synchronizer steps run in one user database context, after the section and node
			// have been placed in the change set.
			WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
			{
				sectionUpdater.UpdateSection(context, _nodeEntry, changes);
				sectionUpdater.UpdateObservation(context, _nodeEntry, changes);
			});

			return changes;
		}

		public override void Invalidate()
		{
		}

		public override object GetValue(GridColumnInfo column)
		{
			// Plain fields go to the base class, and so do reference-selection columns whose
			// object was created in this row. All other referenced columns are resolved here from
			// the cached section or node.
			if (column.RefersTo == null || column.IsReferenceSelection && ReferenceCreated(column))
			{
				return base.GetValue(column);
			}

			switch (column.RefersTo)
			{
				case "SECTION":
					return GetSectionValue(column);

				case "NODE":
					return GetNodePropertyValues(column);

				default:
					return null;
			}
		}

		public override void SetValue(GridColumnInfo column, object value)
		{
			if (string.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
			{
				// Virtual node columns return before base.SetValue; their value lives only in
				// _refNodes and the section's end references.
				if (IsVirtualNodeColumn(column.BoundColumn))
				{
					UpdatVirtualNodeReferences(column, value);
					return;
				}

				base.SetValue(column, value);

				if (column.IsReferenceSelection)
				{
					// Runs after the base has stored the value, so the cached section or node
					// follows the newly chosen id.
					UpdateReferences(column, value);
				}

				if (column.BoundColumn == "NOE_Type")
				{
					// A type change can move the entry's own node into a different virtual column.
					UpdateVirtualRefNodes(value?.ToString());
				}
			}
			else if (column.RefersTo == "SECTION")
			{
				SetSectionValue(column, value);
			}
			else if (column.RefersTo == "NODE")
			{
				SetNodeValue(column, value);
			}
		}

		private void UpdateReferences(GridColumnInfo column, object referenceId)
		{
			if (column.Reference == "NOE_Section_REF")
			{
				// A null or DBNull selection clears the cache. Any value that is not a Guid leaves
				// it as it was.
				if (referenceId == null || referenceId is DBNull)
				{
					_section = null;
					return;
				}

				if (referenceId is Guid)
				{
					var sectionId = (Guid)referenceId;

					if (sectionId != _section?.OBJ_PK)
					{
						// An object created in this row is not yet in the database, so it is taken
						// from _createdReferences before the provider is asked.
						if (_createdReferences.TryGetValue("NOE_Section_REF", out ObjectReference newReference))
						{
							_section = (SECTION)newReference.Object;
						}
						else
						{
							_section = _dataProvider?.GetSection(sectionId);
						}
						
						if (_section != null)
						{
							UpdateVirtualRefNodeOnSectionUpdate("V_NOE_FlowFrom", _section.OBJ_ToNode_REF);
							UpdateVirtualRefNodeOnSectionUpdate("V_NOE_FlowTo", _section.OBJ_FromNode_REF);
						}
					}
				}
			}
			else if (column.Reference == "NOE_Node_FK")
			{
				if (referenceId == null || referenceId is DBNull)
				{
					_node = null;
					return;
				}

				if (referenceId is Guid)
				{
					var nodeId = (Guid)referenceId;

					if (nodeId != _node?.OBJ_PK)
					{
						if (_createdReferences.TryGetValue("NOE_Node_FK", out ObjectReference newReference))
						{
							_node = (NODE)newReference.Object;
						}
						else
						{
							_node = _dataProvider?.GetNode(nodeId);
						}

						if (_node != null)
						{
							// Puts the chosen node into the virtual column for the entry's type;
							// for example, type OUL maps to V_NOE_FlowFrom.
							var refNodeColumn = _entryTypes.FirstOrDefault(e => e.Value == _nodeEntry.NOE_Type).Key;

							if (refNodeColumn != null && _refNodes.ContainsKey(refNodeColumn))
							{
								_refNodes[refNodeColumn] = _node;
							}
						}
					}
				}
			}
		}

		private void UpdatVirtualNodeReferences(GridColumnInfo column, object referenceId)
		{
			// Only Guid values are handled, so a null value does not clear the virtual column.
			if (referenceId is Guid)
			{
				var nodeId = (Guid)referenceId;

				if (nodeId != _refNodes[column.BoundColumn]?.OBJ_PK)
				{
					if (_createdReferences.TryGetValue(column.BoundColumn, out ObjectReference newReference))
					{
						_refNodes[column.BoundColumn] = (NODE)newReference.Object;
					}
					else
					{
						_refNodes[column.BoundColumn] = _dataProvider?.GetNode(nodeId);
					}

					// Update the section
					if (_section != null && _entryTypes.TryGetValue(column.BoundColumn, out string nodeEntryType) && nodeEntryType == _nodeEntry.NOE_Type)
					{
						if (column.BoundColumn == "V_NOE_FlowFrom")
						{
							_section.OBJ_FromNode_REF = _refNodes[column.BoundColumn].OBJ_PK;
						}
						else
						{
							_section.OBJ_ToNode_REF = _refNodes[column.BoundColumn].OBJ_PK;
						}
					}
				}
			}
		}

		protected override void AfterInstanceCreated(EntityObject newObject, string refFieldName)
		{
			// Leaves early unless the new object came from a virtual column or no section exists
			// yet.
			if (!IsVirtualNodeColumn(refFieldName) && _section != null)
			{
				return;
			}

			if (newObject is NODE newNode)
			{
				_section = WCProject.CurrentProject.ObjectCreator.New(typeof(SECTION)) as SECTION;

				// Registering the new section here lets UpdateReferences take the unsaved section
				// object instead of loading it from the provider.
				_createdReferences["NOE_Section_REF"] = new ObjectReference
				{
					Id = _section.OBJ_PK,
					Object = _section,
					Key = _section.OBJ_Key,
					KeyFieldName = "OBJ_Key",
					IsMetaDBObject = false
				};

				// The new node fills the end it was created for, and the other end takes the node
				// already cached for the opposite virtual column. For example, a node created from
				// V_NOE_FlowTo becomes OBJ_ToNode_REF, while OBJ_FromNode_REF takes the FlowFrom
				// node's id or stays null.
				_section.OBJ_ToNode_REF = refFieldName == "V_NOE_FlowTo" ? newNode.OBJ_PK : _refNodes["V_NOE_FlowTo"]?.OBJ_PK;
				_section.OBJ_FromNode_REF = refFieldName == "V_NOE_FlowFrom" ? newNode.OBJ_PK : _refNodes["V_NOE_FlowFrom"]?.OBJ_PK;

				SetValue("NOE_Section_REF", _section.OBJ_PK);
			}
		}

		private void UpdateVirtualRefNodes(string value)
		{
			var refNodeColumn = _entryTypes.FirstOrDefault(e => e.Value == value).Key;

			if (refNodeColumn != null && _refNodes.ContainsKey(refNodeColumn))
			{
				// An existing cached node is kept; otherwise the entry's own node is loaded. An
				// unknown type matches no column and changes nothing.
				_refNodes[refNodeColumn] = _refNodes[refNodeColumn] ?? _dataProvider.GetNode(_nodeEntry.NOE_Node_FK);
			}
		}

		private void UpdateVirtualRefNodeOnSectionUpdate(string columnName, Guid? nodeId)
		{
			if (nodeId != null)
			{
				// Reloads when the column is empty or is not the column for the entry's own node,
				// so the node the entry owns is not replaced by a section end.
				if (_refNodes[columnName] == null || _nodeEntry.NOE_Type != _entryTypes[columnName])
				{
					_refNodes[columnName] = _dataProvider?.GetNode(nodeId.Value);
				}
			}
		}

		#endregion

		private object GetNodePropertyValues(GridColumnInfo column)
		{
			if (IsVirtualNodeColumn(column.BoundColumn))
			{
				return GetVirtualRefNodeValue(column);
			}

			return GetNodeValue(column);
		}

		private object GetNodeValue(GridColumnInfo column)
		{
			var nodeId = GetReferenceId(column);

			if (nodeId == Guid.Empty)
			{
				return null;
			}

			// The node is reloaded only when the referenced id differs from the cached one.
			if (_node == null || _node.OBJ_PK != nodeId)
			{
				_node = _dataProvider.GetNode(nodeId);
			}

			if (_node == null)
			{
				return null;
			}

			return _node.GetValue(column.RefDisplayPropertyName);
		}

		private object GetVirtualRefNodeValue(GridColumnInfo column)
		{
			var refNodeId = GetNodeRefId(column);

			if (refNodeId == null || refNodeId == Guid.Empty)
			{
				return null;
			}

			if (_refNodes[column.BoundColumn] == null || _refNodes[column.BoundColumn].OBJ_PK != refNodeId)
			{
				// Reuses _node when the ids match, which avoids a second load of the same node.
				_refNodes[column.BoundColumn] = refNodeId == _node?.OBJ_PK ? _node : _dataProvider.GetNode(refNodeId.Value);
			}

			return _refNodes[column.BoundColumn]?.GetValue(column.RefDisplayPropertyName);
		}

		private Guid? GetNodeRefId(GridColumnInfo column)
		{
			// A pending edit takes precedence; text that does not parse yields Guid.Empty, which
			// callers treat as no node.
			if (FieldModified(column))
			{
				Guid.TryParse(_fieldsModified[GetFieldName(column)]?.ToString() ?? "", out Guid nodeId);

				return nodeId;
			}

			// An unsaved type change wins over the stored type.
			var entryType = _fieldsModified.GetValueOrDefault("NOE_Type") as string ?? _nodeEntry.NOE_Type;

			// For example, type INL with column V_NOE_FlowTo returns the entry's own node. Type
			// INL with V_NOE_FlowFrom falls through and returns the section's OBJ_FromNode_REF.
			if (entryType == _entryTypes[column.BoundColumn])
				return _node?.OBJ_PK ?? _nodeEntry.NOE_Node_FK;

			if (entryType == "INL")
				return _section?.OBJ_FromNode_REF;

			if (entryType == "OUL")
				return _section?.OBJ_ToNode_REF;

			return null;
		}

		private bool IsVirtualNodeColumn(string column)
		{
			return column == "V_NOE_FlowFrom" || column == "V_NOE_FlowTo";
		}

		private object GetSectionValue(GridColumnInfo column)
		{
			// A section created in this row yields null here.
			if (ReferenceCreated(column))
			{
				return null;
			}

			var sectionId = GetReferenceId(column);

			if (sectionId == Guid.Empty)
			{
				return null;
			}

			if (_section == null || _section.OBJ_PK != sectionId)
			{
				_section = _dataProvider?.GetSection(sectionId);

				if (_section == null)
				{
					return null;
				}
			}

			return _section.GetValue(column.RefDisplayPropertyName);
		}

		private void SetNodeValue(GridColumnInfo column, object value)
		{
			if (!IsVirtualNodeColumn(column.BoundColumn))
			{
				SetVirtualRefNodeValue(column, value);
				return;
			}

			var nodeId = GetNodeRefId(column);

			if (nodeId == null || nodeId == Guid.Empty)
			{
				return;
			}

			// Loads the virtual column's node only when the cached one is missing or has another
			// id.
			if (_refNodes[column.BoundColumn] == null || _refNodes[column.BoundColumn].OBJ_PK != nodeId)
			{
				_refNodes[column.BoundColumn] = nodeId == _node?.OBJ_PK ? _node : _dataProvider.GetNode(nodeId.Value);
			}

			_refNodes[column.BoundColumn]?.SetValue(column.RefDisplayPropertyName, value);
		}

		private void SetVirtualRefNodeValue(GridColumnInfo column, object value)
		{
			var nodeId = GetReferenceId(column);

			if (nodeId == Guid.Empty)
			{
				return;
			}

			if (_node == null || _node.OBJ_PK != nodeId)
			{
				_node = _dataProvider.GetNode(nodeId);
			}

			_node?.SetValue(column.RefDisplayPropertyName, value);
		}

		private void SetSectionValue(GridColumnInfo column, object value)
		{
			var sectionId = GetReferenceId(column);

			if (sectionId == Guid.Empty)
			{
				return;
			}

			if (_section == null || _section.OBJ_PK != sectionId)
			{
				_section = _dataProvider.GetSection(sectionId);
			}

			_section?.SetValue(column.RefDisplayPropertyName, value);
		}

		public override void Update(object dataObject)
		{
			_nodeEntry = (NODENTRY)dataObject;
			// The base entity is replaced along with the typed field so that both refer to the
			// same reloaded object.
			_entity = _nodeEntry;
		}

		#region "Implementation of INotifyPropertyChanged"

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region "Public Methods"

		public void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		public int CompareTo(object obj)
		{
			if (obj == null || !(obj is NodeEntryRowModel))
			{
				throw new ArgumentException("Compared object must be of type SectionRowModel");
			}

			return CompareTo((NodeEntryRowModel)obj);
		}

		public int CompareTo(NodeEntryRowModel other)
		{
			// Orders rows by NOE_SortOrder; a null value converts to 0. For example, 3 compared
			// with 5 gives -1, and equal values give 0.
			int i1 = Convert.ToInt32(GetValue("NOE_SortOrder"));
			int i2 = Convert.ToInt32(other.GetValue("NOE_SortOrder"));
			if (i1 < i2)
				return -1;
			else if (i1 == i2)
				return 0;
			else
				return 1;
		}
	}
}
