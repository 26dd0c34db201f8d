/*
 * Holds what one rule check needs: the rule, the name of the layer under test, and every loaded
 * layer in a string-keyed dictionary.
 */
using TORLATIX.GISValidator.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.GISValidator.Interface
{
    public interface IValidationContext
    {
        ValidationRule Rule { get; set; }
        string TestLayerName { get; set; }
        Dictionary<string, DataRows> AllData { get; set; }

        /// <summary>
        /// These delegate signatures match the provider's two calculation methods, so those methods
        /// can be assigned here.
        /// </summary>
        Func<DataRows, List<Object>, DataRows, List<Object>, double> CalculateNearestDistanceBetweenShapes { get; set; }
        Func<DataRows, List<Object>, DataRows, List<Object>, LineEndsMatchPointShapeResult> CalculateLineEndsMatchPointShape { get; set; }
    }
}
