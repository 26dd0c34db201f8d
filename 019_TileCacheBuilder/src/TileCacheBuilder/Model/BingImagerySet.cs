/*
 * Provides a closed set of imagery sets as public static readonly fields, discovered by reflection
 * and looked up by display name.
 */
using System.Linq;

namespace TileCacheBuilder.Model
{
    public class BingImagerySet : ImagerySet
    {
        /// <summary>
        /// A private constructor keeps the static fields as the only instances.
        /// </summary>
        private BingImagerySet()
        {
        }

        /// <summary>
        /// Reflects over every public static field and casts its value, so any such field must hold
        /// a BingImagerySet; sorting by SortOrder yields Aerial with Labels, Canvas Light, Canvas
        /// Dark, Canvas Gray.
        /// </summary>
        public static BingImagerySet[] GetAll()
        {
            return typeof(BingImagerySet)
                .GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Select(field => (BingImagerySet)field.GetValue(null))
                .OrderBy(set => set.SortOrder)
                .ToArray();
        }

        /// <summary>
        /// Exact, case-sensitive match on Name; returns null when nothing matches.
        /// </summary>
        public static BingImagerySet GetByName(string name)
        {
            return GetAll().FirstOrDefault(x => x.Name == name);
        }

        public static readonly BingImagerySet AerialWithLabels = new BingImagerySet
        {
            Name = "Aerial with Labels",
            WebName = "BingMap",
            SortOrder = 1,
            Theme = TileTheme.Satellite,
        };

        public static readonly BingImagerySet CanvasDark = new BingImagerySet
        {
            Name = "Canvas Dark",
            WebName = "BingCanvasDark",
            SortOrder = 3,
            Theme = TileTheme.Dark
        };

        public static readonly BingImagerySet CanvasLight = new BingImagerySet
        {
            Name = "Canvas Light",
            WebName = "BingCanvasLight",
            SortOrder = 2,
            Theme = TileTheme.Light
        };

        public static readonly BingImagerySet CanvasGray = new BingImagerySet
        {
            Name = "Canvas Gray",
            WebName = "BingCanvasGray",
            SortOrder = 4,
            Theme = TileTheme.Gray
        };
    }
}
