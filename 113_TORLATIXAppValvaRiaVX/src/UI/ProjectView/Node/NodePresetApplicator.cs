/*
 * Applies one ManholePreset, chosen in NodePresetDialog, to a set of nodes. Apply calls
 * SelectPreset first and stops if no preset was chosen. Otherwise ApplyPresetToNodes runs inside
 * one user-database action. For up to 10 nodes it runs under a loading box; for more it runs on
 * the ProgressBarDialog path, where PerformProcess is the member that starts it. For each node it
 * appends the preset's parts and entries after the existing sort orders and then saves. With
 * LoadFullPreset it also copies the preset's header, inspection, part and entry values onto the
 * entities by reflection. The context, the chosen preset and the reflected property lists live in
 * fields that the helpers share during one run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using static TORLATIX.ValvaRia.Data.EF.ModelExtensions;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    internal class NodePresetApplicator : IProgressBarDialogUser
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node.NodePresetApplicator";
        private readonly IEnumerable<Guid> _nodeIds;
        private readonly bool _useProgressDialog;
        private readonly List<ManholePreset> _allPresets;
        private bool _loadFullPreset;
        private ManholePreset _selectedPreset;
        /// <summary>
        /// Set only inside ApplyPresetToNodes; the Create and Set helpers depend on it and are only
        /// called from there.
        /// </summary>
        private WCUSEREntities _context;
        /// <summary>
        /// Filled by LoadProperties only for a full preset; they can stay null because SetData is
        /// only reached when _loadFullPreset is set.
        /// </summary>
        private PropertyInfo[] _nodeEntryProperties;
        private PropertyInfo[] _nodePartProperties;
        private PropertyInfo[] _nodeProperties;
        private PropertyInfo[] _inspProperties;
        private ProgressBarDialog _progressBarDialog;

        private readonly string _progressMessage = Translation.Txt(CLASS_NAME, "ApplyPresetMsg", "Applying preset");
        
        public bool ShowResultPopup => false;

        public NodePresetApplicator(IEnumerable<Guid> nodeIds, List<ManholePreset> allPresets)
        {
            _nodeIds = nodeIds;
            // More than 10 nodes, so 11 or more, selects the progress dialog; Count() enumerates
            // _nodeIds here and again at every progress step.
            _useProgressDialog = _nodeIds.Count() > 10;
            if (_useProgressDialog)
            {
                _progressBarDialog = new ProgressBarDialog(this);
            }
            _allPresets = allPresets;
        }

        public void Apply()
        {
            SelectPreset();
            // A cancelled or closed dialog, or OK with no preset chosen, applies nothing.
            if (_selectedPreset == null)
            {
                return;
            }
            if (_useProgressDialog)
            {
                // On this path the apply step is reached only through PerformProcess, the
                // IProgressBarDialogUser member that runs ApplyPresetToNodes; the dialog reference
                // is dropped once it closes.
                _progressBarDialog.ShowDialog();
                _progressBarDialog = null;
            }
            else
            {
                // Small batches run synchronously on the calling thread behind a loading box.
                LoadingBoxGateway.Show(Super.TheMainForm, _progressMessage);
                ApplyPresetToNodes();
                LoadingBoxGateway.Close();
            }
        }

        private void SelectPreset()
        {
            using (NodePresetDialog dialog = new NodePresetDialog(_allPresets))
            {
                // Only OK copies the dialog's choices; any other result leaves both fields
                // unchanged.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                _loadFullPreset = dialog.LoadFullPreset;
                _selectedPreset = dialog.SelectedPreset;
            }
        }

        private void ApplyPresetToNodes()
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction((context =>
            {
                _context = context;
                // Reflection is needed only for a full preset, and it is done once per run rather
                // than once per node.
                if (_loadFullPreset)
                {
                    LoadProperties();
                }
                var progressStep = 0;
                foreach (var nodeId in _nodeIds)
                {
                    if (_loadFullPreset)
                    {
                        SetHeaderData(nodeId);
                    }
                    CreateNodeParts(nodeId);
                    CreateNodeEntries(nodeId);
                    // Changes are saved after each node inside the single action, not once at the
                    // end.
                    _context.SaveChanges(false);
                    if (_useProgressDialog)
                    {
                        // The percentage uses integer division: with 25 nodes the third node gives
                        // 3 * 100 / 25 = 12 and the last gives 100.
                        _progressBarDialog.SetProgressThreadSafe((++progressStep) * 100 / _nodeIds.Count());   
                    }
                }
            }));
        }

        private void LoadProperties()
        {
            _nodeProperties = typeof(NODE).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            _inspProperties = typeof(NODINSP).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            _nodePartProperties = typeof(NODPART).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            _nodeEntryProperties = typeof(NODENTRY).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private void CreateNodeEntries(Guid nodeId)
        {
            // Max over no live entries yields null, so the base becomes 0. New entries are
            // numbered after the highest existing one, e.g. an existing max of 3 and preset sort
            // orders 1 and 2 give 4 and 5.
            var nextSortOrder = _context.NODENTRY.Where(x => x.NOE_Node_FK == nodeId && x.NOE_Deleted == null).Max(x => x.NOE_SortOrder) ?? 0; 
            // EntryType.All takes every preset entry. Each one is created through the
            // ObjectCreator and added to the context, and it gets column values only for a full
            // preset.
            foreach (var presetEntry in _selectedPreset.GetAllEntries(ManholePreset.EntryType.All))
            {
                var entity = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(nodeId, presetEntry.TypeEntry, nextSortOrder + presetEntry.SortOrder);
                _context.NODENTRY.AddObject(entity);
                if (_loadFullPreset)
                {
                    SetData(_nodeEntryProperties, entity, presetEntry.Values);
                }
            }
        }

        private void CreateNodeParts(Guid nodeId)
        {
            // Parts are numbered like entries: the base is the highest live NOP_SortOrder, or 0
            // when there is none.
            var nextSortOrder = _context.NODPART.Where(x => x.NOP_Node_FK == nodeId && x.NOP_Deleted == null).Max(x => x.NOP_SortOrder) ?? 0; 
            foreach (var presetPart in _selectedPreset.GetAllParts())
            {
                var nodePart = WCProject.CurrentProject.ObjectCreator.NewNodePart(nodeId, presetPart.TypePart, nextSortOrder + presetPart.SortOrder);
                _context.NODPART.AddObject(nodePart);
                if (_loadFullPreset)
                {
                    SetData(_nodePartProperties, nodePart, presetPart.Values);
                }
            }
        }

        /// <summary>
        /// Copies string values onto matching properties. A key must equal a public property name
        /// exactly, and keys with no such property are skipped.
        /// </summary>
        private void SetData(PropertyInfo[] fields, EntityObject entityObject, Dictionary<string, string> presetValues)
        {
            foreach (var columnName in presetValues.Keys)
            {
                PropertyInfo prop = fields.FirstOrDefault(field => field.Name == columnName);
                if (prop != null)
                {
                    if (prop.PropertyType != typeof(string))
                    {
                        // Non-string columns are parsed by the type's converter in the invariant
                        // culture, so "1.5" reads as 1.5 whatever the user's locale; a value the
                        // converter cannot parse throws.
                        var converter = TypeDescriptor.GetConverter(prop.PropertyType);
                        entityObject.SetValue(prop.Name, converter.ConvertFromInvariantString(presetValues[columnName]));
                    }
                    else
                    {
                        entityObject.SetValue(prop.Name, presetValues[columnName]);
                    }
                }
            }
        }

        private void SetHeaderData(Guid nodeId)
        {
            // Header data goes to the node and to its latest live inspection, taken as the newest
            // INS_StartDate, with ties ordered by INS_StartTime ascending.
            var nodeEntity = _context.NODE.FirstOrDefault(nod => nod.OBJ_PK == nodeId);
            var nodInsp = nodeEntity.NODINSP
                                    .Where(nodinsp => !nodinsp.INS_Deleted.HasValue)
                                    .OrderByDescending(nodinsp => nodinsp.INS_StartDate)
                                    .ThenBy(nodinsp => nodinsp.INS_StartTime)
                                    .FirstOrDefault();
            // A node with no live inspection gets a new one of type "TVI", so the inspection
            // values have a target.
            if (nodInsp == null)
            {
                nodInsp = WCProject.CurrentProject.ObjectCreator.NewInspection(nodeEntity, type: "TVI");
                _context.NODINSP.AddObject(nodInsp);
            }
            
            SetData(_nodeProperties, nodeEntity, _selectedPreset.HeaderValues);
            SetData(_inspProperties, nodInsp, _selectedPreset.InspectionValues);
        }

        /// <summary>
        /// Runs the whole apply step for the progress dialog and reports progress through
        /// SetProgressThreadSafe.
        /// </summary>
        public void PerformProcess()
        {
            ApplyPresetToNodes();
        }

        public void PerformPostProcess()
        {
        }

        /// <summary>
        /// The dialog is titled with the application name, and its label reuses the translated
        /// apply message.
        /// </summary>
        public string GetDialogTitle()
        {
            return TORLATIXCommon.Application.Name;
        }

        public string GetLabelText()
        {
            return _progressMessage;
        }
    }
}
