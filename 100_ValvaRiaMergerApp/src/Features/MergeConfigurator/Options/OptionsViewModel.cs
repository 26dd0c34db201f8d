/*
 * Holds the merge options shown to the user. It loads them from the settings service on
 * construction and writes them back only when SaveOptionsToSettings is called. While
 * RememberPreviousMerge is off, loading ignores the stored values and uses fixed defaults, and
 * saving writes only that flag. The setters for differential and add-only merging keep those two
 * flags as opposites once either one is changed.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Settings;

namespace Valvaria.Merger.App.Features.MergeConfigurator.Options;

internal class OptionsViewModel : ViewModelBase
{
    public delegate OptionsViewModel Factory();

    private readonly SettingsService _settingsService;
    private bool _ignoreDuplicatesInSingleProject;
    private bool _copyDuplicatedDataOnly;
    /// <summary>
    /// Maps one Guid to another. When the stored values are not used, the default is whatever a new
    /// SettingsModel holds for this property.
    /// </summary>
    private Dictionary<Guid, Guid> _equivalentTemplatesAndCatalogs;
    private bool _useAddOnlyMergingForJobs;
    private bool _useDifferentialMerging;
    private bool _useAddOnlyMerging;
    private bool _copyMediaFiles;
    private bool _rememberPreviousMerge;
    private bool _systemCoordinateValidation;
    private bool _sectionNodeKeyValidation;
    private bool _sectionReferenceValidation;
    private bool _sectionNodeTypeValidation;
    private bool _inspectionReferenceValidation;

    public OptionsViewModel(SettingsService settingsService)
    {
        _settingsService = settingsService;
        ReadOptionsFromSettings();
    }

    private void ReadOptionsFromSettings()
    {
        var settings = _settingsService.Get();
        // This must be read first, because both GetOptionValue overloads check it. If it were
        // still at its default of false, every option would silently fall back to the defaults.
        _rememberPreviousMerge = settings.RememberPreviousMerge;
        // The defaults are true for add-only merging of jobs, differential merging, copying media
        // files and all five validations. They are false for the two duplicate flags and for
        // add-only merging.
        _useAddOnlyMergingForJobs = GetOptionValue(settings.UseAddOnlyMergingForJobs, true);
        _useDifferentialMerging = GetOptionValue(settings.UseDifferentialMerging, true);
        _copyMediaFiles = GetOptionValue(settings.CopyMediaFiles, true);
        _sectionNodeKeyValidation = GetOptionValue(settings.SectionNodeKeyValidation, true);
        _sectionReferenceValidation = GetOptionValue(settings.SectionReferenceValidation, true);
        _sectionNodeTypeValidation = GetOptionValue(settings.SectionNodeTypeValidation, true);
        _inspectionReferenceValidation = GetOptionValue(settings.InspectionReferenceValidation, true);
        _systemCoordinateValidation = GetOptionValue(settings.SystemCoordinateValidation, true);
        _ignoreDuplicatesInSingleProject = GetOptionValue(settings.IgnoreDuplicatesInSingleProject, false);
        _copyDuplicatedDataOnly = GetOptionValue(settings.CopyDuplicatedDataOnly, false);
        // The two merge modes are loaded independently here, so stored values in which both are
        // true or both are false stay that way until one of their setters changes a value.
        _useAddOnlyMerging = GetOptionValue(settings.UseAddOnlyMerging, false);
        _equivalentTemplatesAndCatalogs = GetOptionValue(settings.EquivalentTemplatesAndCatalogs,
            new SettingsModel().EquivalentTemplatesAndCatalogs);
    }

    /// <summary>
    /// Examples: with remembering on, a stored null gives the default and a stored false gives
    /// false. With remembering off, a stored false is ignored and the default is used.
    /// </summary>
    private bool GetOptionValue(bool? settingsValue, bool defaultValue)
    {
        return !_rememberPreviousMerge || settingsValue == null ? defaultValue : (bool)settingsValue;
    }

    /// <summary>
    /// Used here for the dictionary, where a missing stored map or disabled remembering yields the
    /// supplied default.
    /// </summary>
    private T GetOptionValue<T>(T settingsValue, T defaultValue)
    {
        return !_rememberPreviousMerge || settingsValue == null ? defaultValue : settingsValue;
    }

    /// <summary>
    /// When remembering is off only RememberPreviousMerge itself is written, so the other stored
    /// settings keep their last saved values.
    /// </summary>
    public void SaveOptionsToSettings()
    {
        // The current values on screen are discarded in this branch. If remembering is switched
        // back on later, the values stored by an earlier save are loaded again.
        if (!_rememberPreviousMerge)
        {
            var storedSettings = _settingsService.Get();
            storedSettings.RememberPreviousMerge = false;
            _settingsService.Set(storedSettings);
            return;
        }
        // Uses a read-modify-write, so settings properties not assigned below keep whatever Get
        // returned for them.
        var settings = _settingsService.Get();
        settings.RememberPreviousMerge = _rememberPreviousMerge;
        settings.UseAddOnlyMergingForJobs = _useAddOnlyMergingForJobs;
        settings.UseDifferentialMerging = _useDifferentialMerging;
        settings.CopyMediaFiles = _copyMediaFiles;
        settings.SectionNodeKeyValidation = _sectionNodeKeyValidation;
        settings.SectionReferenceValidation = _sectionReferenceValidation;
        settings.SectionNodeTypeValidation = _sectionNodeTypeValidation;
        settings.InspectionReferenceValidation = _inspectionReferenceValidation;
        settings.SystemCoordinateValidation = _systemCoordinateValidation;
        settings.IgnoreDuplicatesInSingleProject = _ignoreDuplicatesInSingleProject;
        settings.CopyDuplicatedDataOnly = _copyDuplicatedDataOnly;
        settings.EquivalentTemplatesAndCatalogs = _equivalentTemplatesAndCatalogs;
        settings.UseAddOnlyMerging = _useAddOnlyMerging;
        _settingsService.Set(settings);
    }

    public bool IgnoreDuplicatesInSingleProject
    {
        get => _ignoreDuplicatesInSingleProject;
        set => Set(ref _ignoreDuplicatesInSingleProject, value);
    }

    public bool CopyDuplicatedDataOnly
    {
        get => _copyDuplicatedDataOnly;
        set => Set(ref _copyDuplicatedDataOnly, value);
    }

    /// <summary>
    /// Set compares the reference only. Adding to or removing from the same dictionary raises no
    /// change notification.
    /// </summary>
    public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs
    {
        get => _equivalentTemplatesAndCatalogs;
        set => Set(ref _equivalentTemplatesAndCatalogs, value);
    }

    public bool UseAddOnlyMergingForJobs
    {
        get => _useAddOnlyMergingForJobs;
        set => Set(ref _useAddOnlyMergingForJobs, value);
    }

    /// <summary>
    /// Use Differential merging of sections (NODE, NODINSP, SECTION, SECINSP).
    /// 
    /// If FALSE:
    ///   - Use addonly merging
    /// </summary>
    public bool UseDifferentialMerging
    {
        get => _useDifferentialMerging;
        set
        {
            // The opposite flag is written through its field rather than its setter, so the two
            // setters do not call each other back and forth. Its change notification is raised by
            // hand. For example, switching differential from true to false makes add-only true.
            if (Set(ref _useDifferentialMerging, value))
            {
                _useAddOnlyMerging = !value;
                RaisePropertyChanged(nameof(UseAddOnlyMerging));
            }
        }
    }

    public bool UseAddOnlyMerging
    {
        get => _useAddOnlyMerging;
        set
        {
            // This mirrors UseDifferentialMerging: switching add-only on turns differential off,
            // and switching it off turns differential on.
            if (Set(ref _useAddOnlyMerging, value))
            {
                _useDifferentialMerging = !value;
                RaisePropertyChanged(nameof(UseDifferentialMerging));
            }
        }
    }

    public bool CopyMediaFiles
    {
        get => _copyMediaFiles;
        set => Set(ref _copyMediaFiles, value);
    }

    /// <summary>
    /// Changing this flag only updates the field. It does not reload the options, and it takes
    /// effect at the next save and the next load.
    /// </summary>
    public bool RememberPreviousMerge
    {
        get => _rememberPreviousMerge;
        set => Set(ref _rememberPreviousMerge, value);
    }

    public bool SystemCoordinateValidation
    {
        get => _systemCoordinateValidation;
        set => Set(ref _systemCoordinateValidation, value);
    }

    public bool SectionNodeKeyValidation
    {
        get => _sectionNodeKeyValidation;
        set => Set(ref _sectionNodeKeyValidation, value);
    }

    public bool SectionReferenceValidation
    {
        get => _sectionReferenceValidation;
        set => Set(ref _sectionReferenceValidation, value);
    }

    public bool SectionNodeTypeValidation
    {
        get => _sectionNodeTypeValidation;
        set => Set(ref _sectionNodeTypeValidation, value);
    }

    public bool InspectionReferenceValidation
    {
        get => _inspectionReferenceValidation;
        set => Set(ref _inspectionReferenceValidation, value);
    }
}
