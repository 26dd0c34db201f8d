/*
 * Keeps an outer date range (MinDateRange/MaxDateRange, always whole days) and a selected range
 * (MinDate/MaxDate) that filters inspections. Changes to the outer bounds raise PropertyChanged at
 * once and clamp the selection into the new bounds. Changes to the selection are debounced: each
 * one pushes a deadline DelayRangeChangeEvent milliseconds ahead and records its property name.
 * One background task waits for that deadline and then raises a single event for the latest name,
 * starting again if another change arrived meanwhile. UpdateMinMaxRange widens the outer bounds
 * from inspection dates, and IsInRange tests an inspection against the selection.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public class DateRangeModel : INotifyPropertyChanged
{
    /// <summary>
    /// Outer bounds hold midnight values because both setters drop the time of day.
    /// </summary>
    DateTime _minDateRange;
    DateTime _maxDateRange;
    /// <summary>
    /// A null selected date leaves that side of the range open.
    /// </summary>
    DateTime? _minDate;
    DateTime? _maxDate;
    /// <summary>
    /// Lowest date UpdateMinMaxRange will set as MinDateRange; an inspection dated earlier than
    /// this is clamped to it.
    /// </summary>
    DateTime _datePickerMinDate;

    /// <summary>
    /// Quiet period in milliseconds that must pass after the last selection change before the event
    /// is raised.
    /// </summary>
    public int DelayRangeChangeEvent { get; set; } = 500;
    DateTime _fireEventAfterDate = DateTime.MinValue;
    string? _lastUnhandledPropertyChanged;
    /// <summary>
    /// Set while a debounce task is pending or running, so only one task exists at a time. All
    /// three debounce fields are read and written under _eventLock.
    /// </summary>
    bool _propertyChangedEventActive;
    private readonly object _eventLock = new object();

    public DateRangeModel()
    {
        Clear();
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    public event EventHandler ModelCleared;
    public DateTime MinDateRange
    {
        get
        {
            return _minDateRange;
        }
        set
        {
            // A value at 15:30 is stored as midnight of the same day, so all bound comparisons
            // work on whole days.
            DateTime newValue = new DateTime(value.Year, value.Month, value.Day);
            // Narrowing or widening the lower bound; only an increase pulls the selected dates up
            // to the new bound.
            if (_minDateRange < newValue)  //min date has been increased
            {
                // Checks the incoming value against the current upper bound.
                if (_maxDateRange < newValue)
                {
                    // Thrown before any field changes, so a rejected value leaves the model
                    // untouched.
                    throw new Exception("MinDateRange can't be greater than MaxDateRange");
                }
                _minDateRange = newValue;
                FirePropertyChanged("MinDateRange");
                // Adjust selected Min/ Max against new MinDateRange

                if (_minDate != null && _minDate < _minDateRange)
                {
                    _minDate = _minDateRange;
                    FirePropertyChanged("MinDate");
                }
                if (_maxDate != null && _maxDate < _minDateRange)
                {
                    _maxDate = _minDateRange;
                    FirePropertyChanged("MaxDate");
                }
            }
            else  //min date has been decreased.
            {
                _minDateRange = newValue;
                FirePropertyChanged("MinDateRange");
            }
        }

    }


    public DateTime MaxDateRange
    {
        get
        {
            return _maxDateRange;
        }
        set
        {
            // Same whole-day truncation as MinDateRange; an equal value takes the else branch and
            // still raises the event.
            DateTime newValue = new DateTime(value.Year, value.Month, value.Day);
            if (_maxDateRange > newValue)  //upper limit has been decreased
            {
                if (newValue < _minDateRange)
                {
                    // Thrown before any field changes, leaving both bounds intact.
                    throw new Exception("MaxDateRange can't be smaller than MinDateRange");
                }
                _maxDateRange = newValue;
                FirePropertyChanged("MaxDateRange");
                // Adjust selected Min/ Max against new MaxDateRange

                if (_minDate != null && _minDate > _maxDateRange)
                {
                    _minDate = _maxDateRange;
                    FirePropertyChanged("MinDate");
                }
                if (_maxDate != null && _maxDate > _maxDateRange)
                {
                    _maxDate = _maxDateRange;
                    FirePropertyChanged("MaxDate");
                }
            }
            else  //upper limit has been increased
            {
                _maxDateRange = newValue;
                FirePropertyChanged("MaxDateRange");
            }

        }
    }

    public DateTime? MinDate
    {
        get
        {
            return _minDate;
        }
        set
        {
            // Setting the same value again, or null over null, raises no event.
            if (_minDate == value) return;
            if (value == null)
            {
                _minDate = value; //min date has been cleared
                FireDelayedProperyChanged("MinDate");
            }
            else
            {
                _minDate = value; //min date has been set
                FireDelayedProperyChanged("MinDate");
                // A new minimum past the current maximum pulls the maximum up to it. Because the
                // debounce keeps only the last name, the single pending event then names MaxDate.
                // The selected dates are not clamped to MinDateRange/MaxDateRange here.
                if (_maxDate != null && _minDate > _maxDate)
                {
                    _maxDate = _minDate;
                    FireDelayedProperyChanged("MaxDate");
                }
            }
        }
    }
    public DateTime? MaxDate
    {
        get
        {
            return _maxDate;
        }
        set
        {
            if (_maxDate == value) return;
            if (value == null)
            {
                _maxDate = value; //max date has been cleared
                FireDelayedProperyChanged("MaxDate");
            }
            else
            {
                _maxDate = value; //max date has been set
                FireDelayedProperyChanged("MaxDate");
                // Mirror of MinDate: a maximum below the current minimum pulls the minimum down.
                if (_minDate != null && _minDate > _maxDate)
                {
                    _minDate = _maxDate;
                    FireDelayedProperyChanged("MinDate");
                }
            }
        }
    }

    private void FirePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void FireDelayedProperyChanged(string propertyName)
    {
        lock (_eventLock)
        {
            // Every call moves the deadline forward again, so the event only fires once changes
            // pause for the full delay.
            _fireEventAfterDate = DateTime.Now.AddMilliseconds(DelayRangeChangeEvent);
            // Overwrites any earlier pending name, so only the most recent property is reported
            // for a burst of changes.
            _lastUnhandledPropertyChanged = propertyName;
            if (!_propertyChangedEventActive)
            {
                _propertyChangedEventActive = true;
                InvokeProperyChanged();
            }
        }
    }

    void InvokeProperyChanged()
    {
        _propertyChangedEventActive = true;
        Task.Factory.StartNew(async () =>
        {
            // The deadline is re-read on every pass because new changes may push it forward. For
            // example, with changes at 0 ms and 300 ms, the first wait ends at 500 ms and a second
            // wait of 300 ms follows.
            while (_fireEventAfterDate > DateTime.Now)
            {
                TimeSpan delay = _fireEventAfterDate - DateTime.Now;
                if (!(delay.TotalMilliseconds > 0))
                    break;
                await Task.Delay(delay);
            }
            string? propertyName;
            lock (_eventLock)
            {
                propertyName = _lastUnhandledPropertyChanged;
                _lastUnhandledPropertyChanged = null;
            }
            // Raised on a thread-pool thread, outside the lock, so handlers run without holding
            // _eventLock.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }).Unwrap().ContinueWith(x =>
            {
                bool invoke = false;
                lock (_eventLock)
                {
                    // A name recorded after it was taken above means a change came in while the
                    // event was being raised, so another debounce round is started.
                    if (_lastUnhandledPropertyChanged == null)
                    {
                        // The flag is cleared inside the lock, so a concurrent
                        // FireDelayedProperyChanged either sees the task active and is picked up
                        // here, or sees it inactive and starts a new task.
                        _propertyChangedEventActive = false;
                    }
                    else
                    {
                        invoke = true;
                    }
                }
                if (invoke)
                {
                    InvokeProperyChanged();
                }
            });
    }

    internal void Clear()
    {
        // Fields are set directly, so no PropertyChanged is raised. Only ModelCleared reports the
        // reset, and both bounds collapse to today.
        _minDate = null;
        _maxDate = null;
        _minDateRange = DateTime.Today;
        _maxDateRange = DateTime.Today;
        _datePickerMinDate = new DateTime(1754, 1, 1);

        ModelCleared?.Invoke(this, new EventArgs());

    }

    /// <summary>
    /// Only widens the outer bounds. Setting MinDateRange lower or MaxDateRange higher takes the
    /// setters' non-throwing branches. For example, with bounds today..today, an inspection
    /// yesterday at 14:00 sets MinDateRange to yesterday at midnight.
    /// </summary>
    internal void UpdateMinMaxRange(IInspection inspection)
    {
        if (inspection.InspectionDate == null)
            return;

        DateTime inspectionDate = inspection.InspectionDate.Value;

        if (MinDateRange > inspectionDate)
        {
            if (_datePickerMinDate > inspectionDate)
            {
                MinDateRange = _datePickerMinDate;
            }
            else
            {
                MinDateRange = (DateTime)inspectionDate;
            }
        }
        // An inspection later today also enters here; the setter truncates it to today, which is
        // equal, so the value is unchanged but the event still fires.
        if (MaxDateRange < inspectionDate)
        {
            MaxDateRange = (DateTime)inspectionDate;
        }
    }

    internal bool IsInRange(IInspection inspection)
    {
        if (inspection.InspectionDate != null)
        {
            // An inspection at exactly MinDate is included.
            if (_minDate != null && _minDate > inspection.InspectionDate) return false;
            // MaxDate covers its whole day. With MaxDate at midnight of day D, an inspection at D
            // 23:59 passes and one at D+1 00:00 is rejected.
            if (_maxDate != null && _maxDate.Value.AddDays(1) <= inspection.InspectionDate) return false;
            return true;
        }
        else
        {
            // An undated inspection passes only while neither selected date is set.
            return _minDate == null && _maxDate == null;
        }

    }

}
