/*
 * Drives the content details panel from events on the shared event aggregator. At construction it
 * loads the section and inspection column templates for tab 0 and subscribes to item-selection and
 * missing-inspection events. A selection first reloads the templates if the tab changed, then
 * either hides and clears the panel or fetches section and inspection data through the service.
 * Visibility of the inspection part is derived from whether inspection data is present, so every
 * change to InspectionData must also raise a notification for InspectionVisibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using Prism.Events;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.ViewModels;

public class ContentDetailsViewModel : INotifyPropertyChanged
{
    private readonly IContentDetailsService m_dataService;
    private int m_currentTab;
    /// <summary>
    /// Column templates for the current tab; they are replaced only when the tab changes, and are
    /// reused for each load on that tab.
    /// </summary>
    private List<GridColumnInfo> _sectionColumns;
    private List<GridColumnInfo> _inspectionColumns;
    private Dictionary<string, string> _sectionData { get; set; }
    private List<KeyValuePair<string, object>> _inspectionData { get; set; }
    private Visibility _visibility;

    public Visibility Visibility
    {
        get => _visibility;
        set
        {
            if (_visibility == value)
                return;

            _visibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Computed from _inspectionData rather than stored, so it changes only through the
    /// InspectionData setter's extra notification.
    /// </summary>
    public Visibility InspectionVisibility
    {
        get
        {
            if (_inspectionData == null)
            {
                return Visibility.Hidden;
            }
                
            return Visibility.Visible;
        }
    }

    public Dictionary<string, string> SectionData
    {
        get
        {
            return _sectionData;
        }

        set
        {
            // Only the reference is compared, so assigning a new dictionary with equal contents
            // still notifies.
            if (_sectionData == value) 
                return;
            _sectionData = value;
            OnPropertyChanged();
        }
    }

    public List<KeyValuePair<string, object>> InspectionData
    {
        get => _inspectionData;
        set
        {
            _inspectionData = value;
            OnPropertyChanged();
            // Without this second notification, a bound control would keep its old visibility
            // after the data is set or cleared.
            OnPropertyChanged("InspectionVisibility");
        }
    }

    public ContentDetailsViewModel(IContentDetailsService dataService)
    {
        m_dataService = dataService;
        m_currentTab = 0;
        Visibility = Visibility.Hidden;
        IEventAggregator ev = EventInstance.EventAggregator;
        // The second argument keeps a strong reference to the handler, so the subscription stays
        // alive with the aggregator.
        ev.GetEvent<PubSubEvent<ProjectItemDTO>>().Subscribe(HandleLoadDetails, true);
        ev.GetEvent<PubSubEvent<MissingInspectionEventArgs>>().Subscribe(OnMissingInspection, true);
        // Matches m_currentTab = 0, so the first event for tab 0 reuses these lists without
        // reloading them.
        InitDataToDisplay();
    }

    private List<GridColumnInfo> PrepareSectionTemplate(int tab)
    {
        // The section and inspection templates differ only in the flag passed to the service:
        // false here, true for inspection.
        return m_dataService.GetTemplateColumnInfoForView(tab, false).ToList();

    }

    private List<GridColumnInfo> PrepareInspectionTemplate(int tab)
    {
        return m_dataService.GetTemplateColumnInfoForView(tab, true).ToList();
    }

    private void InitDataToDisplay()
    {
        _sectionColumns = PrepareSectionTemplate(m_currentTab);
        _inspectionColumns = PrepareInspectionTemplate(m_currentTab);
    }

    private void HandleLoadDetails(ProjectItemDTO dto)
    {
        if (dto == null)
            return;

        // For example, with tab 0 loaded and an item from tab 2, both column lists are rebuilt for
        // tab 2 before any data is fetched.
        if (m_currentTab != dto.SelectedTab)
        {
            m_currentTab = dto.SelectedTab;
            _sectionColumns = PrepareSectionTemplate(m_currentTab);
            _inspectionColumns = PrepareInspectionTemplate(m_currentTab);
        }
        
        // An inspection id of "0" hides the whole panel and clears both data sets.
        if (dto.InspectionId.Equals("0"))
        {
            Visibility = Visibility.Hidden;
            SectionData = null;
            InspectionData = null;
            return;
        }

        var value = dto.ContentDocumentId;
        // A GUID inspection id is used as the lookup key; any other value falls back to the
        // content document id.
        if (Guid.TryParse(dto.InspectionId, out _))
            value = dto.InspectionId;
        SectionData = m_dataService.GetDataForView(m_currentTab, _sectionColumns, value);
        InspectionData = m_dataService.GetDataForInspection(m_currentTab, _inspectionColumns, value);
        Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Reloads section data for the item on the current tab and clears inspection data, which hides
    /// only the inspection part; the panel's own Visibility is left as it was.
    /// </summary>
    private void OnMissingInspection(MissingInspectionEventArgs data)
    {
        SectionData = m_dataService.GetDataForView(m_currentTab, _sectionColumns, data.ItemId);
        InspectionData = null;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
