/*
 * Carries one rule and its data into a rule handler. Validator builds one per rule, TestLayer is
 * looked up in AllData by name on every access, and the two geometry delegates stay null when
 * Validate got no data provider.
 */
using System;
using System.Collections.Generic;
using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Interface;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator
{
    public class ValidationContext : IValidationContext
    {
        public ValidationRule Rule { get; set; }
        public string TestLayerName { get; set; }

        public DataRows TestLayer => this.AllData.GetLayer(this.TestLayerName);
        public long ShapeUid { get; set; }
        public Dictionary<string, DataRows> AllData { get; set; }

        public bool CheckDbfIndependently { get; set; }
        public Func<DataRows, List<Object>, DataRows, List<Object>, double> CalculateNearestDistanceBetweenShapes { get; set; }
        public Func<DataRows, List<Object>, DataRows, List<Object>, LineEndsMatchPointShapeResult> CalculateLineEndsMatchPointShape { get; set; }
    }
}
