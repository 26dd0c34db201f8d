/*
 * Holds a list of GeometryObject items; the list stays null until something assigns it.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    public class ComplexGeometrieData
    {
        public List<GeometryObject> GeometryObjects { get; set; }
    }
}
