/*
 * Defines the source of validation input: root and rules paths, shapefile and dBASE layer paths, a
 * loader for every layer, and two row-to-row geometry calculations.
 */
using TORLATIX.GISValidator.Model;
using System.Collections.Generic;

namespace TORLATIX.GISValidator.Interface
{
    public interface IValidationDataProvider
    {
        string RootPath { get; }
        string RulesPath { get; }
        string[] ShpLayerPaths { get; }
        string[] DbfLayerPaths { get; }
        /// <summary>
        /// The result has the same type as the context's AllData, so it can be assigned there
        /// directly.
        /// </summary>
        Dictionary<string, DataRows> LoadAllLayers();

        double CalculateNearestDistanceBetweenShapes(DataRows currentLayer, List<object> currentRow, DataRows raletedLayer, List<object> raletedRow);
        LineEndsMatchPointShapeResult CalculateLineEndsMatchPointShape(DataRows currentLayer, List<object> currentRow, DataRows raletedLayer, List<object> raletedRow);
    }
}
