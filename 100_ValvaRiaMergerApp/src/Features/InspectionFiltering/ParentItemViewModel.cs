/*
 * Parent row in the inspection filtering list, grouping the inspections of one section or node.
 * Its header strings depend on the source table: SECINSP rows show the section plus its downstream
 * and upstream node keys, and any other table shows only a node key. The row toggles its own
 * expanded state, can check or uncheck all its inspections at once, and can report whether all are
 * checked.
 */
namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Valvaria.Project.Model;

    public class ParentItemViewModel : ObservableObject
    {
        private Guid _key;
        private string _parentKey;
        private string _sourceTable;
        private string _downStreamNodeKey;
        private string _upStreamNodeKey;
        private bool _expanded;

        public List<InspectionFilteringItemViewModel> Inspections { get; private set; }

        /// <summary>
        /// A null list reads as zero; a list of three items gives Inspections: 3 in English.
        /// </summary>
        public string InspectionCount
        {
            get
            {
                if (Inspections == null)
                {
                    return InspectionsFilteringWindowTranslations.InspectionsCountText + ": 0";
                }
                return $"{InspectionsFilteringWindowTranslations.InspectionsCountText}: {Inspections.Count}";
            }
        }

        public string ParentHeader
        {
            get
            {
                // Example: SourceTable SECINSP with Parent_Key S1 gives Section: S1, and any other
                // table gives Node: S1.
                return this._sourceTable == "SECINSP" ? InspectionsFilteringWindowTranslations.SectionHeader + ": " + this._parentKey : InspectionsFilteringWindowTranslations.NodeHeader + ": " + this._parentKey;
            }
        }

        public string ParentHeaderPart2
        {
            get
            {
                // Empty for node parents, so the second and third header parts show nothing for
                // them.
                return this._sourceTable == "SECINSP" ? InspectionsFilteringWindowTranslations.DownStreamNodeHeader + ": " + this._downStreamNodeKey : string.Empty;
            }
        }

        public string ParentHeaderPart3
        {
            get
            {
                return this._sourceTable == "SECINSP" ? InspectionsFilteringWindowTranslations.UpStreamNodeHeader + ": " + this._upStreamNodeKey : string.Empty;
            }
        }

        public bool Expanded
        {
            get => _expanded;
            set => Set(ref _expanded, value);
        }

        public ICommand ExpandCommand { get; }

        public ParentItemViewModel(Guid key, InspectionsFilteringItemModel model, List<InspectionFilteringItemViewModel> items)
        {
            _key = key;
            _sourceTable = model.SourceTable;
            _parentKey = model.Parent_Key;
            _downStreamNodeKey = model.DownstreamNode_KEY;
            _upStreamNodeKey = model.UpstreamNode_KEY;
            Inspections = items;
            ExpandCommand = new RelayCommand(Expand);
        }

        private void Expand()
        {
            Expanded = !_expanded;
        }

        public void SelectInspections(bool selectAll)
        {
            // Sets every child's checked state to selectAll through
            // SetIsCheckedAndRaisePropertyChanged. A null Inspections throws here, unlike
            // InspectionCount, which treats null as zero.
            Inspections.ForEach(ins => ins.SetCheckedState(InsCheckState.SetIsCheckedAndRaisePropertyChanged, selectAll));
        }

        public bool AreInspectionsSelected()
        {
            // All returns true for an empty list, so a parent with no inspections counts as fully
            // selected.
            return Inspections.All(i => i.IsChecked);
        }
    }
}
