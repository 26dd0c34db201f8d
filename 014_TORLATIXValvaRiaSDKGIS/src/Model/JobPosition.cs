/*
 * Wraps an MQJobPosition entity as a GIS object and exposes its fields as properties, mapping null
 * keys and numbers to Guid.Empty or 0. An optional second entity holds pending changes. SetDirty
 * stores or merges changes into it, GetValueDirty reads modified fields from it before the base
 * entity, and ClearDirty discards it. UpdateEntity swaps in a new base entity, drops the pending
 * copy and the cached validation list, and raises PropertyChanged with an empty name so listeners
 * refresh every property at once.
 */
using System.ComponentModel;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public class JobPosition : IGisObject, INotifyPropertyChanged
{
    private MQJobPosition _jobPosition;
    /// <summary>
    /// Null means no changes are pending, which is exactly what IsDirty tests.
    /// </summary>
    private MQJobPosition? _jobPositionDirty;

    #region Constructors

    public JobPosition(MQJobPosition jobPositionEntry)
    {
        _jobPosition = jobPositionEntry;
    }

    #endregion // Constructors

    #region Properties

    public Guid Id => _jobPosition.POS_PK;
    public string? Key => _jobPosition.POS_Text1;
    public object? ExternalItem { get;set; }
    public long ExternalItemId { get; set; }
    public bool Updated { get; set; }

    public bool RecalculationNeeded
    {
        get => _jobPosition.RecalculationNeeded;
        set => _jobPosition.RecalculationNeeded = value;
    }

    public string? ShapeWKT
    {
        get => _jobPosition.POS_Shape_WKT;
        set => _jobPosition.POS_Shape_WKT = value;
    }

    public EntityType EntityType => EntityType.JobPosition;
    public EntityType ParentType => EntityType.Job;
    /// <summary>
    /// A missing foreign key becomes Guid.Empty rather than null, so callers must compare against
    /// Guid.Empty to detect absence.
    /// </summary>
    public Guid ParentId => _jobPosition.POS_JobVariant_FK ?? Guid.Empty;
    public Guid InspectionId => _jobPosition.POS_Inspection_REF ?? Guid.Empty;
    /// <summary>
    /// A null POS_Length or POS_Distance yields 0.0, so a zero here can mean either unknown or
    /// truly zero.
    /// </summary>
    public double Length => (double)(_jobPosition.POS_Length ?? 0);
    public double Distance => (double)(_jobPosition.POS_Distance ?? 0);
    public string? RehabVariants => _jobPosition.RehabVariants;
    public string? Text1 => _jobPosition.POS_Text1;
    public int? Color => _jobPosition.POS_Color;
    public int SortOrder => _jobPosition.POS_SortOrder;
    public ShapeWKT? Shape { get; set; }

    private List<GisObjectValidationItem>? _validationItems;
    /// <summary>
    /// The list is built on the first read and then cached. UpdateEntity resets the cache to null,
    /// so the next read starts a fresh list for the new entity.
    /// </summary>
    public List<GisObjectValidationItem> ValidationResult
    {
        get
        {
            if (_validationItems == null)
            {
                _validationItems = [];
                UpdateValidationItems();
            }

            return _validationItems;
        }
    }

    #endregion // Properties

    #region Methods

    public object? GetValue(ShapeFieldDefinition fieldDef) => _jobPosition?[fieldDef.Key];

    /// <summary>
    /// A key is read from the pending copy only when that copy exists and reports the key as
    /// modified. In every other case the base entity's value is returned; for example, with no
    /// pending copy, every key comes from the base.
    /// </summary>
    internal object? GetValueDirty(string key) => _jobPositionDirty?.IsFieldModified(key) == true ? _jobPositionDirty[key] : _jobPosition?[key];

    internal void ClearDirty() => _jobPositionDirty = null;

    public void UpdateEntity(WCEntity entity)
    {
        // An entity of any other type is ignored, leaving the state and listeners untouched.
        if (entity is MQJobPosition jobPosition)
        {
            _jobPosition = jobPosition;
            _validationItems = null;
            ClearDirty();
            
            // Tell UI that everything is updated
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }

    internal void SetDirty(MQJobPosition jobPosition)
    {
        if (_jobPositionDirty != null)
        {
            // Merging into the existing copy keeps edits from earlier calls. The first call stores
            // the passed object itself.
            _jobPositionDirty.Merge(jobPosition);
        }
        else
        {
            _jobPositionDirty = jobPosition;
        }
    }

    internal bool IsDirty => _jobPositionDirty != null;

    #endregion // Methods

    #region IModifyState

    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion // IModifyState

    public Guid ReferencedObjectId => _jobPosition.POS_Object_REF ?? Guid.Empty;

    public bool Visible => true;

    #region Helper methods

    private void UpdateValidationItems()
    {
    }

    #endregion // Helper methods

}
