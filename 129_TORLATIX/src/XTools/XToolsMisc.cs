using System;

namespace TORLATIX.XTools;

/// <summary>
/// Miscellaneous utility methods for conditional value setting and other common operations.
/// </summary>
public static class XToolsMisc
{
    /// <summary>
    /// Conditionally sets a value using a provided action if the specified condition is met.
    /// </summary>
    /// <typeparam name="T">The type of the value to be set.</typeparam>
    /// <param name="value">The value to be evaluated against the condition and potentially set.</param>
    /// <param name="condition">A function that takes the value as input and returns a boolean indicating whether the value should be set.</param>
    /// <param name="set">An action that takes the value as input and performs the desired operation if the condition is met.</param>
    public static void ConditionalValueSet<T>(T value, Func<T, bool> condition, Action<T> set)
    {
        // The condition is evaluated on every call; the setter runs only when it returns true.
        if (condition(value))
            set(value);
    }
}
