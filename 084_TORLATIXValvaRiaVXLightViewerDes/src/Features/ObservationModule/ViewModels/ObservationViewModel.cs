/*
 * Feeds the observation grid: it builds the grid's DataGridTextColumn list from the service's
 * column template and reloads the rows whenever a ProjectItemDTO is published. The template is
 * built for tab 0 in the constructor. It is rebuilt, with TemplateChanged raised, only when an
 * incoming event names a different tab. Row selection in the view runs the three commands, and
 * each one republishes its string argument as a different event on the shared event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using Prism.Commands;
using Prism.Events;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.ViewModels;

public class ObservationViewModel : INotifyPropertyChanged
{
    private readonly IObservationService m_dataService;
    /// <summary>
    /// m_currentTab and m_templateInfo always describe the columns last built, so each data load
    /// uses the matching template.
    /// </summary>
    private int m_currentTab;
    private List<GridColumnInfo> m_templateInfo;
    public event EventHandler TemplateChanged;
    public List<DataGridTextColumn> Template { get; set; }
    private ReadOnlyCollection<GridItemRow> m_RowItems { get; set; }
    public ICommand GotoVideoPosition { get; private set; }
    public ICommand ShowObservationPhotos { get; private set; }
    public ICommand ObservationChanged { get; private set; }

    public ReadOnlyCollection<GridItemRow> RowItems
    {
        get => m_RowItems;
        set
        {
            // This is a reference comparison: a new collection always notifies, but setting null
            // while already null does not.
            if (Equals(m_RowItems, value)) return;
            m_RowItems = value;
            OnPropertyChanged();
        }
    }

    public ObservationViewModel(IObservationService dataService)
    {
        m_dataService = dataService;
        m_currentTab = 0;

        // The true argument keeps a strong reference to the handler, so the subscription is not
        // dropped when nothing else references this view model.
        EventInstance.EventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>()
            .Subscribe(HandleLoadObservationsEvent, true);

        GotoVideoPosition = new DelegateCommand<string>(OnGotoVideoPosition);
        ShowObservationPhotos = new DelegateCommand<string>(OnShowObservationPhotos);
        ObservationChanged = new DelegateCommand<string>(OnObservationChanged);
        // Runs last so Template is already filled for tab 0 when the view reads it right after
        // construction.
        InitDataToDisplay();
    }

    /// <summary>
    /// Copies the service's cached column list, then creates one text column per entry, bound by
    /// BoundColumn through GridDataConverter with the column info as converter parameter. Hidden
    /// columns are collapsed rather than left out.
    /// </summary>
    private List<GridColumnInfo> PrepareTemplateInfo(int tab)
    {
        var templateInfo = m_dataService.GetTemplateColumnInfoForView(tab).ToList();
        Template = new List<DataGridTextColumn>(templateInfo.Count);
        foreach (var gridColumnInfo in templateInfo)
        {
            var column = new DataGridTextColumn
            {
                Header = gridColumnInfo.Caption,
                Binding = new Binding(gridColumnInfo.BoundColumn)
                    { Converter = new GridDataConverter(), ConverterParameter = gridColumnInfo },
                Visibility = gridColumnInfo.Visible ? Visibility.Visible : Visibility.Collapsed
            };
            Template.Add(column);
        }

        // Raised after Template is replaced, so handlers read the new columns.
        TemplateChanged?.Invoke(this, new EventArgs());
        return templateInfo;
    }

    private void InitDataToDisplay()
    {
        m_templateInfo = PrepareTemplateInfo(m_currentTab);
    }

    private void HandleLoadObservationsEvent(ProjectItemDTO dto)
    {
        // An event without a content document clears the grid.
        if (dto == null || string.IsNullOrEmpty(dto.ContentDocumentId))
        {
            RowItems = null;
            return;
        }


        // Only a tab change rebuilds the columns; an event for the same tab reuses m_templateInfo.
        if (m_currentTab != dto.SelectedTab)
        {
            m_currentTab = dto.SelectedTab;
            m_templateInfo = PrepareTemplateInfo(m_currentTab);
        }

        // An inspection id of "0" falls back to the content document id.
        var inspectionId = dto.InspectionId == "0" ? dto.ContentDocumentId : dto.InspectionId;
        var newData = m_dataService.GetDataForInspection(m_currentTab, m_templateInfo, inspectionId);
        RowItems = new ReadOnlyCollection<GridItemRow>(newData);
    }

    /// <summary>
    /// Each command handler wraps its argument in an event DTO and publishes it; this view model
    /// does not handle these events itself.
    /// </summary>
    private void OnGotoVideoPosition(string timeCtr)
    {
        EventInstance.EventAggregator.GetEvent<PubSubEvent<VideoPositionDTO>>()
            .Publish(new VideoPositionDTO { TimeCtr = timeCtr });
    }

    private void OnShowObservationPhotos(string observationID)
    {
        EventInstance.EventAggregator.GetEvent<PubSubEvent<ObservationPhotosDTO>>()
            .Publish(new ObservationPhotosDTO { ObservationId = observationID });
    }

    private void OnObservationChanged(string observationID)
    {
        EventInstance.EventAggregator.GetEvent<PubSubEvent<ObservationDTO>>()
            .Publish(new ObservationDTO { ObservationId = observationID });
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    
}
