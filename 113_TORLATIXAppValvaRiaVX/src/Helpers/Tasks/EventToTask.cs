/*
 * Lets callers await an event with a timeout. Each WaitForEventAsync call adds its own completion
 * source to a shared, locked list. NotifyEventOccured completes every pending waiter as
 * RanToCompletion, Cancel completes them as Cancelled, and an expired timeout completes a single
 * waiter as Timeout. TrySetResult keeps whichever outcome arrives first, and a waiter removes
 * itself from the list after it resumes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.Helpers.Tasks;

internal class EventToTask
{
    private class CompletionList : List<TaskCompletionSource<EventToTaskStatus>>
    {
    }

    /// <summary>
    /// The list is used as its own lock object.
    /// </summary>
    private CompletionList _completions = new();

    public void Cancel()
    {
        try
        {
            // Every waiter pending at this moment is completed as cancelled; exceptions are ignored.
            lock (_completions)
            {
                foreach (var completion in _completions.ToArray())
                    completion.TrySetResult(EventToTaskStatus.Cancelled);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns true while at least one waiter is still registered.
    /// </summary>
    public bool IsRunning()
    {
        return _completions.Count > 0;
    }

    public void NotifyEventOccured()
    {
        lock (_completions)
        {
            // The list is copied first because waiters remove themselves from it when they resume.
            foreach (var completion in _completions.ToArray())
                completion.TrySetResult(EventToTaskStatus.RanToCompletion);
        }
    }

    public async Task<EventToTaskStatus> WaitForEventAsync(TimeSpan timeout)
    {
        var completion = new TaskCompletionSource<EventToTaskStatus>();
        EventToTaskStatus result;
        using (var timeoutCts = new CancellationTokenSource(timeout))
        using (var cts = CancellationTokenSource.CreateLinkedTokenSource(timeoutCts.Token))
        using (cts.Token.Register(() =>
               {
                   // The timeout cancels the linked source, and the timeout token confirms it;
                   // Cancel completes waiters directly. TrySetResult keeps whichever outcome comes first.
                   completion.TrySetResult(timeoutCts.Token.IsCancellationRequested
                       ? EventToTaskStatus.Timeout
                       : EventToTaskStatus.Cancelled);
               }))
        {
            lock (_completions)
                _completions.Add(completion);
            // The waiter stays in the list until its continuation runs past this await.
            result = await completion.Task;
            lock (_completions)
                _completions.Remove(completion);
        }

        return result;
    }
}
