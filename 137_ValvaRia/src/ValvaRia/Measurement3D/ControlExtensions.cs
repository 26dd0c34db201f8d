/*
 * Connects WinForms controls to ICommand and INotifyPropertyChanged sources. A bound control is
 * enabled only while every command can execute, and a click runs all of them; a bound label shows
 * a named property of its notifier. Updates from another thread are marshaled with BeginInvoke.
 * Updates that arrive before the control has a window handle are queued in a shared per-control
 * bag and replayed by HandleCreated, and Disposed drops any queue that was never replayed.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;
using TORLATIX.Core;

namespace ValvaRia.Measurement3D;

public static class ControlExtensions
{
    /// <summary>
    /// Keyed by control; ConcurrentBag keeps no order, so queued updates may replay in any order.
    /// </summary>
    private static readonly ConcurrentDictionary<Control, ConcurrentBag<Action>>
        actionsToBePerformedWhenHandleIsCreated = new ConcurrentDictionary<Control, ConcurrentBag<Action>>();

    public static void SelectTextInNumericUpDown(object? sender, EventArgs e)
    {
        if (sender is not NumericUpDown numericUpDown)
        {
            return;
        }

        numericUpDown.Select(0, numericUpDown.Text.Length);
    }

    private static void OnCanExecuteChanged(Control control, params ICommand[] commands)
    {
        if (control.IsHandleCreated)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(() => OnCanExecuteChanged(control, commands));
                return;
            }
        }
        else
        {
            // A disposed control that has no handle gets no queue entry, so late updates are
            // dropped.
            if (control.IsDisposed)
                return;
            //Stay safe
            actionsToBePerformedWhenHandleIsCreated.TryAdd(control, new ConcurrentBag<Action>());
            // Queued actions are removed when HandleCreated fires, so each one is replayed once.
            actionsToBePerformedWhenHandleIsCreated[control].Add(() => OnCanExecuteChanged(control, commands));
            
            return;
        }

        // With no commands TrueForAll returns true, so the control stays enabled.
        bool canAllExecute = Array.TrueForAll(commands, (ICommand command) => command.CanExecute(null));
        control.Enabled = canAllExecute;
    }

    /// <summary>
    /// Each call adds another set of handlers; the first HandleCreated removes the queue, so the
    /// repeated handlers find nothing to replay.
    /// </summary>
    public static void Bind(this Control control, params ICommand[] commands)
    {
        //HandleCreated event is lazy invoked, this code ensures dependencies are always initialized
        control.HandleCreated += Control_HandleCreated;
        control.Disposed += Control_Disposed;
        
        commands.ForEach((ICommand command) => command.CanExecuteChanged += (s, e) => OnCanExecuteChanged(control, commands));
        // Sets the initial enabled state, or queues it when the handle does not exist yet.
        OnCanExecuteChanged(control, commands);

        if (control is RadioButton rb)
        {
            // Fires on both checking and unchecking, so the commands run only for the checked button.
            rb.CheckedChanged += (s, e) => { if (rb.Checked) commands.ForEach((ICommand command) => command.Execute(null)); };   
        }
        else
        {
            control.Click += (s, e) => commands.ForEach((ICommand command) => command.Execute(null));    
        }
    }

    private static void Control_HandleCreated(object? sender, EventArgs e)
    {
        if (actionsToBePerformedWhenHandleIsCreated.TryRemove((Control)sender!, out var actions))
        {
            foreach (Action action in actions)
            {
                action();
            }
        }
    }
    
    private static void Control_Disposed(object? sender, EventArgs e)
    {
        actionsToBePerformedWhenHandleIsCreated.TryRemove((Control)sender!, out _);
    }

    public static void Bind(this Label label, INotifyPropertyChanged notifier, string textPropertyName)
    {
        //HandleCreated event is lazy invoked, this code ensures dependencies are always initialized
        label.HandleCreated += Control_HandleCreated;
        label.Disposed += Control_Disposed;
        // Text is only set on a matching PropertyChanged; binding alone leaves the label's current
        // text in place.
        notifier.PropertyChanged += new PropertyChangedEventHandler((s, e) =>
        {
            if (e.PropertyName == textPropertyName)
                UpdateLabel(label, notifier, textPropertyName);
        });
    }

    /// <summary>
    /// Reads the property by name through reflection on the notifier's runtime type, so the value
    /// is looked up fresh on each update.
    /// </summary>
    private static void UpdateLabel(Label label, INotifyPropertyChanged notifier, string textPropertyName)
    {
        if (label.IsHandleCreated)
        {
            if (label.InvokeRequired)
            {
                label.BeginInvoke(() => UpdateLabel(label, notifier, textPropertyName));
                return;
            }
        }
        else
        {
            if (label.IsDisposed)
                return;
            //Stay safe
            actionsToBePerformedWhenHandleIsCreated.TryAdd(label, new ConcurrentBag<Action>());
            actionsToBePerformedWhenHandleIsCreated[label].Add(() => UpdateLabel(label, notifier, textPropertyName));
            
            return;
        }
        // Shows an empty text when the property is missing or null.
        label.Text = (notifier.GetType().GetProperty(textPropertyName)?.GetValue(notifier))?.ToString() ?? string.Empty;   
    }
}
