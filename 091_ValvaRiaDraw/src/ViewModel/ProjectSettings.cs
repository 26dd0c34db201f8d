/*
 * Bindable wrapper around a DrawProjectSettings model: properties read and write the model
 * directly. Most setters return early on an unchanged value, then raise PropertyChanged for their
 * own name and for values derived from it. CalibrationHeight is computed from Height, Width and
 * CalibrationWidth, and CalibrationUnit maps the unit enum to a translated label. Switching
 * LayoutType between Portrait and Landscape swaps Width and Height when they contradict the new
 * orientation. Two extra flags, held outside the model, serve the new-project window.
 */
namespace ValvaRia.Draw.ViewModel
{
  using TORLATIX.Core.Models.ValvaRiaDraw;
  using System;
  using System.ComponentModel;
  using System.Collections.Generic;

  [Serializable]
  public class ProjectSettings : INotifyPropertyChanged
  {
    /// <summary>
    /// The wrapper keeps no copy of the values, so writes made straight to this field reach the
    /// properties but raise no change notifications.
    /// </summary>
    public DrawProjectSettings ProjectSettingsModel;

    public ProjectSettings()
    {
      this.ProjectSettingsModel = new DrawProjectSettings();
    }

    public ProjectSettings(DrawProjectSettings settings)
    {
      // The passed model is used as is, so edits through this wrapper are visible to anyone else
      // holding the same instance.
      this.ProjectSettingsModel = settings;
    }

    /// <summary>
    /// Backs CalibrationUnit; only Meter and Inch have labels.
    /// </summary>
    private static readonly Dictionary<ProjectCalibrationUnit, string> UnitTypeTranslations = new Dictionary<ProjectCalibrationUnit, string>
        {
            { ProjectCalibrationUnit.Meter, Translations.ProjectDistanceUnitM },
            { ProjectCalibrationUnit.Inch, Translations.ProjectDistanceUnitInch }
        };

    /// <summary>
    /// Layout before the latest change, read by ValidateOrientation to tell which way the switch
    /// went.
    /// </summary>
    private PageLayout m_lastLayoutType;

    public ProjectWorkingMode ProjectWorkingMode
    {
      get
      {
        return this.ProjectSettingsModel.ProjectWorkingMode;
      }
      set
      {
        if (value == this.ProjectSettingsModel.ProjectWorkingMode)
        {
          return;
        }

        this.ProjectSettingsModel.ProjectWorkingMode = value;
        this.OnPropertyChanged("ProjectWorkingMode");
      }
    }

    public string ProjectBackgroundImagePath
    {
      get
      {
        return this.ProjectSettingsModel.ProjectBackgroundImagePath;
      }
      set
      {
        if (value == this.ProjectSettingsModel.ProjectBackgroundImagePath)
        {
          return;
        }

        this.ProjectSettingsModel.ProjectBackgroundImagePath = value;
        this.OnPropertyChanged("ProjectBackgroundImagePath");
      }
    }

    public bool ShowBackground
    {
      get
      {
        return this.ProjectSettingsModel.ShowBackground;
      }
      set
      {
        if (value == this.ProjectSettingsModel.ShowBackground)
        {
          return;
        }

        this.ProjectSettingsModel.ShowBackground = value;
        this.OnPropertyChanged("ShowBackground");
      }
    }

    public int Height
    {
      get
      {
        return this.ProjectSettingsModel.Height;
      }
      set
      {
        if (value == this.ProjectSettingsModel.Height)
        {
          return;
        }

        this.ProjectSettingsModel.Height = value;
        this.OnPropertyChanged("Height");
        // CalibrationHeight is derived from Height, so its bindings must refresh too.
        this.OnPropertyChanged("CalibrationHeight");
      }
    }

    public int Width
    {
      get
      {
        return this.ProjectSettingsModel.Width;
      }
      set
      {
        if (value == this.ProjectSettingsModel.Width)
        {
          return;
        }

        this.ProjectSettingsModel.Width = value;
        this.OnPropertyChanged("Width");
        // CalibrationHeight is also derived from Width, hence the second notification.
        this.OnPropertyChanged("CalibrationHeight");
      }
    }

    public string ProjectPath
    {
      get
      {
        return this.ProjectSettingsModel.ProjectPath;
      }
      set
      {
        if (value == this.ProjectSettingsModel.ProjectPath)
        {
          return;
        }

        this.ProjectSettingsModel.ProjectPath = value;
        this.OnPropertyChanged("ProjectPath");
      }
    }

    /// <summary>
    /// Scales CalibrationWidth by the height-to-width ratio, rounded to two decimals. For example,
    /// Height 600, Width 800 and CalibrationWidth 10 give 600 * 10 / 800 = 7.5. A zero Width
    /// returns 0 instead of dividing.
    /// </summary>
    public double CalibrationHeight
    {
      get
      {
        if (ProjectSettingsModel.Width == 0)
        {
          return 0;
        }

        return Math.Round((double)ProjectSettingsModel.Height * CalibrationWidth / ProjectSettingsModel.Width, 2);
      }
    }

    public double CalibrationWidth
    {
      get
      {
        return this.ProjectSettingsModel.CalibrationWidth;
      }

      set
      {
        // double.Equals treats NaN as equal to NaN, so assigning NaN twice raises no second
        // notification.
        if (value.Equals(ProjectSettingsModel.CalibrationWidth))
        {
          return;
        }

        this.ProjectSettingsModel.CalibrationWidth = value;
        this.OnPropertyChanged("CalibrationWidth");
        this.OnPropertyChanged("CalibrationHeight");
      }
    }

    public ProjectCalibrationUnit CalibrationUnitType
    {
      get
      {
        return this.ProjectSettingsModel.CalibrationUnitType;
      }
      set
      {
        if (value == this.ProjectSettingsModel.CalibrationUnitType)
        {
          return;
        }

        this.ProjectSettingsModel.CalibrationUnitType = value;
        this.OnPropertyChanged("CalibrationUnitType");
        this.OnPropertyChanged("CalibrationUnit");
      }
    }

    public string CalibrationUnit
    {
      get
      {
        // A unit type with no entry in UnitTypeTranslations makes the indexer throw
        // KeyNotFoundException.
        return UnitTypeTranslations[CalibrationUnitType];
      }
    }

    public PageLayout LayoutType
    {
      get
      {
        return this.ProjectSettingsModel.LayoutType;
      }
      set
      {
        if (value == this.ProjectSettingsModel.LayoutType)
        {
          return;
        }

        // The old layout is stored before it is overwritten, because ValidateOrientation compares
        // the old layout with the new one.
        this.m_lastLayoutType = this.ProjectSettingsModel.LayoutType;
        this.ProjectSettingsModel.LayoutType = value;
        this.OnPropertyChanged("LayoutType");
        this.ValidateOrientation();
      }
    }

    public bool ShowGrid
    {
      get
      {
        return this.ProjectSettingsModel.ShowGrid;
      }

      set
      {
        if (value == this.ProjectSettingsModel.ShowGrid)
        {
          return;
        }

        this.ProjectSettingsModel.ShowGrid = value;
        this.OnPropertyChanged("ShowGrid");
      }
    }

    public bool SnapToGrid
    {
      get
      {
        return this.ProjectSettingsModel.SnapToGrid;
      }

      set
      {
        if (value == this.ProjectSettingsModel.SnapToGrid)
        {
          return;
        }

        this.ProjectSettingsModel.SnapToGrid = value;
        this.OnPropertyChanged("SnapToGrid");
      }
    }

    public bool IsMultiPage
    {
      get
      {
        return this.ProjectSettingsModel.IsMultiPage;
      }

      set
      {
        // Unlike the other model-backed setters, this one neither compares values nor raises
        // PropertyChanged.
        this.ProjectSettingsModel.IsMultiPage = value;
      }
    }

    /// <summary>
    /// Swaps the dimensions when the new orientation contradicts them. For example, switching
    /// Portrait to Landscape with Width 600 and Height 800 gives Width 800 and Height 600. The swap
    /// goes through the notifying setters, so Height, Width and CalibrationHeight notifications are
    /// raised.
    /// </summary>
    private void ValidateOrientation()
    {
      if ((m_lastLayoutType == PageLayout.Portrait && ProjectSettingsModel.LayoutType == PageLayout.Landscape
          && Height > Width) || (m_lastLayoutType == PageLayout.Landscape && ProjectSettingsModel.LayoutType == PageLayout.Portrait
          && Height < Width))
      {
        // Height is buffered because the Height setter overwrites it with Width before Width is
        // assigned.
        int heightHelper = Height;
        Height = Width;
        Width = heightHelper;
      }
    }

    public List<DrawPageSerializableModel> Pages
    {
      get
      {
        return this.ProjectSettingsModel.Pages;
      }

      set
      {
        // Replaces the model's list reference without any notification.
        this.ProjectSettingsModel.Pages = value;
      }
    }

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    private bool _freezeNewProjectWindow;
    /// <summary>
    /// Kept outside DrawProjectSettings, so it is not part of the model data. The setter notifies
    /// on every assignment, even when the value is unchanged.
    /// </summary>
    public bool NewProjectWindowFreeze
    {
      get { return _freezeNewProjectWindow; }
      set
      {
        _freezeNewProjectWindow = value;
        OnPropertyChanged("NewProjectWindowFreeze");
      }
    }
    private bool _newProjectWindowIsCancellingImageLoad;
    /// <summary>
    /// Like NewProjectWindowFreeze, it lives only in this wrapper and notifies on every assignment.
    /// </summary>
    public bool NewProjectWindowShowCancel
    {
      get { return _newProjectWindowIsCancellingImageLoad; }
      set
      {
        _newProjectWindowIsCancellingImageLoad = value;
        OnPropertyChanged("NewProjectWindowShowCancel");
      }
    }
  }
}
