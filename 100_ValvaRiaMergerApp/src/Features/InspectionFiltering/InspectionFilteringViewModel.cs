/*
 * Backs the inspection selection dialog. Pagination loads inspections through the service, grouped
 * by Parent into ParentItemViewModel items. Each inspection item gets callbacks that add or remove
 * its GUID in _selectedInspections under its source table, and a running counter refreshes the
 * displayed count. The dialog result is delivered through a TaskCompletionSource that
 * GetSelectedInspections exposes: Ok yields the current selection, Cancel yields the selection
 * passed in before, and a close by any other path yields an empty dictionary.
 */
using TORLATIX.ValvaRia.Template;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Project;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;

namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    internal class InspectionFilteringViewModel: ViewModelBase
    {
        public ICommand ClosingCommand { get; }

        public RelayCommand<Window> OkCommand { get; }

        public RelayCommand<Window> CancelCommand { get; }

        public string Title { get; }
        /// <summary>
        /// Header texts are the database column names as they are.
        /// </summary>
        public string KeyHeader { get => "INS_Key"; }
        public string StartDateHeader { get => "INS_StartDate"; }
        public string StartTimeHeader { get => "INS_StartTime"; }
        public string InspectionLengthHeader { get => "INS_InspectedLength"; }
        public string InspectionDirHeader { get => "INS_InspectionDir"; }

         InspectionFilteringService _inspectionFilteringService;
        private IValvariaProject _project;
        /// <summary>
        /// Changed only through AddToSelectedInspectionsCount, so the bound text is refreshed on
        /// every change.
        /// </summary>
        private int _selectedInspectionsCount = 0;
        public string SelectedInspectionsCountStr { get => $"{CommonResourcesTranslations.MergeSelectedInspectionsText}: {_selectedInspectionsCount}"; }

        bool _expandAll = false;
        public bool ExpandAll
        {
            get { return _expandAll; }
            set
            {
                // Set returns true only when the value actually changes, so the groups are
                // expanded or collapsed only on a real toggle.
                if (Set(ref _expandAll, value))
                    ExpandAllItems(_expandAll);
            }
        }

        private void ExpandAllItems(bool expandAll)
        {
            Pagination.List.ForEach(p => p.Expanded = expandAll);
        }

        public InspectionFilteringPagination Pagination { get; }

        /// <summary>
        /// Completed once per dialog. A second SetResult would throw, which is why Closing checks
        /// the task status first.
        /// </summary>
        TaskCompletionSource<Dictionary<string, Guid[]>> _waitFilteringTCS = new TaskCompletionSource<Dictionary<string, Guid[]>>();

        /// <summary>
        /// The selection as given by the caller, returned unchanged on Cancel.
        /// </summary>
        Dictionary<string, Guid[]> _previousSelectedInspections = new Dictionary<string, Guid[]>();
        /// <summary>
        /// The working selection, kept as lists per source table so items can be added and removed.
        /// </summary>
        Dictionary<string,List<Guid>> _selectedInspections = new Dictionary<string, List<Guid>>();

        public InspectionFilteringViewModel(IValvariaProject project, InspectionFilteringService inspectionProvider)
        {
            ClosingCommand = new RelayCommand(Closing);
            CancelCommand = new RelayCommand<Window>(Cancel);
            OkCommand = new RelayCommand<Window>(Ok);

            _project = project;
            Pagination = new InspectionFilteringPagination(GetDataAsync);
            Title = _project.GetShortName();
            _inspectionFilteringService = inspectionProvider;
        }

        /// <summary>
        /// Groups rows by their Parent value. The first row of each group is passed to the parent
        /// item along with item view models for all of its rows.
        /// </summary>
        private async Task<List<ParentItemViewModel>?> GetDataAsync()
        {
            var inspections = await _inspectionFilteringService.GetCustomSelectedInspectionsAsync(_project.UserDatabase);

            return inspections.GroupBy(i => i.Parent, i => i)
                .Select(i => new ParentItemViewModel(i.Key, i.FirstOrDefault(), i.Select(ifm => new InspectionFilteringItemViewModel(ifm, AddSelectedInspectionGuid, RemoveSelectedInspectionGuid)).ToList())).ToList();
        }

        private void AddToSelectedInspectionsCount(int howMuch)
        {
            _selectedInspectionsCount += howMuch;
            RaisePropertyChanged(nameof(SelectedInspectionsCountStr));
        }

        public Task LoadInspectionsAsync()
        {
            return Pagination.LoadDataAsync();
        }

        /// <summary>
        /// Only marks items already present in Pagination.List, so it is meant to run after
        /// LoadInspectionsAsync. A null argument is ignored. For each GUID, every group is
        /// searched; a match is checked without firing the add callback, its group is expanded, and
        /// the count goes up. For example, 3 stored GUIDs with 2 found add 2 to the count, yet all
        /// 3 stay in _selectedInspections.
        /// </summary>
        public void SetFilteredInspections(Dictionary<string, Guid[]> selectedInspections)
        {
            if (selectedInspections != null)
            {
                _previousSelectedInspections = selectedInspections;
                var sum = 0;
                foreach (var item in _previousSelectedInspections) 
                { 
                    if (item.Value != null)
                    {
                        _selectedInspections.Add(item.Key, item.Value.ToList());
                        foreach (var guid in item.Value)
                        {
                            foreach (var inspCollection in Pagination.List)
                            {
                                var insp = inspCollection.Inspections.Find(i => i.InsPrimaryKey == guid);
                                if (insp != null)
                                {
                                    insp.SetCheckedState(InsCheckState.SetIsCheckedOnly, true);
                                    inspCollection.Expanded = true;
                                    sum++;
                                }
                            }
                        }
                    }
                }
                AddToSelectedInspectionsCount(sum);
            }
        }

        public Task<Dictionary<string, Guid[]>> GetSelectedInspections()
        {
            return _waitFilteringTCS.Task;
        }

        /// <summary>
        /// Creates the table's list on first use. A GUID is not checked for duplicates before it is
        /// added.
        /// </summary>
        private void AddSelectedInspectionGuid(Guid inspectionGuid, string sourceTable)
        {
            if (_selectedInspections.ContainsKey(sourceTable))
            {
                _selectedInspections[sourceTable].Add(inspectionGuid);
                AddToSelectedInspectionsCount(1);
            } 
            else
            {
                _selectedInspections.Add(sourceTable, new List<Guid> () { inspectionGuid });
                AddToSelectedInspectionsCount(1);
            }
        }

        /// <summary>
        /// Does nothing when no entry exists for the source table.
        /// </summary>
        private void RemoveSelectedInspectionGuid(Guid inspectionGuid, string sourceTable)
        {
            if (_selectedInspections.ContainsKey(sourceTable))
            {
                _selectedInspections[sourceTable].Remove(inspectionGuid);
                AddToSelectedInspectionsCount(-1);
            }
        }

        private void Closing()
        {
            // WaitingForActivation means no result has been set yet. After Ok or Cancel have set
            // one, the window close that follows falls through here.
            if (_waitFilteringTCS.Task.Status == TaskStatus.WaitingForActivation)
                _waitFilteringTCS.SetResult(new Dictionary<string, Guid[]>());
        }

        private void Cancel(Window window)
        {
            _waitFilteringTCS.SetResult(_previousSelectedInspections);
            window.Close();
        }

        private void Ok(Window window)
        {
            // Copies each list to an array, so later edits to the lists do not affect the returned
            // result.
            _waitFilteringTCS.SetResult(_selectedInspections.ToDictionary(i => i.Key, i => i.Value.ToArray()));
            window.Close();
        }


        /// <summary>
        /// Factory delegate that takes the project, for creating the view model with its other
        /// dependencies supplied.
        /// </summary>
        public delegate InspectionFilteringViewModel Factory(IValvariaProject project);
    }
}
