using TORLATIX.ValvaRia.ExportMap;

namespace cliext
{
    /// <summary>
    /// Value traits for a list of labels.
    /// </summary>
    internal class LabelTraits
    {
        /// <summary>
        /// Values are stored as given; unmake_value does nothing, so removing a node releases
        /// nothing extra.
        /// </summary>
        public static Label make_value(ref Label _Val)
        {	// return forward argument
            return _Val;
        }

        public static void unmake_value(ref Label _Val)
        {	// do nothing
        }
    }

    /// <summary>
    /// Value traits for a list of lines.
    /// </summary>
    internal class LineTraits
    {
        /// <summary>
        /// Line values go in unchanged; there is no cleanup on removal.
        /// </summary>
        public static Line make_value(ref Line _Val)
        {	// return forward argument
            return _Val;
        }

        public static void unmake_value(ref Line _Val)
        {	// do nothing
        }
    }

    /// <summary>
    /// Value traits for a list of points.
    /// </summary>
    internal class PointTraits
    {
        /// <summary>
        /// Point values go in unchanged; there is no cleanup on removal.
        /// </summary>
        public static Point make_value(ref Point _Val)
        {	// return forward argument
            return _Val;
        }

        public static void unmake_value(ref Point _Val)
        {	// do nothing
        }
    }

    /// <summary>
    /// Value traits for a list of vertices.
    /// </summary>
    internal class VertexTraits
    {
        /// <summary>
        /// Vertex values go in unchanged; there is no cleanup on removal.
        /// </summary>
        public static Vertex make_value(ref Vertex _Val)
        {	// return forward argument
            return _Val;
        }

        public static void unmake_value(ref Vertex _Val)
        {	// do nothing
        }
    }

    /// <summary>
    /// Value traits for a list of fields.
    /// </summary>
    internal class FieldTraits
    {
        /// <summary>
        /// Field values go in unchanged; there is no cleanup on removal.
        /// </summary>
        public static Field make_value(ref Field _Val)
        {	// return forward argument
            return _Val;
        }

        public static void unmake_value(ref Field _Val)
        {	// do nothing
        }
    }
}
