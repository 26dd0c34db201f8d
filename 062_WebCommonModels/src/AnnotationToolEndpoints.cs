/*
 * Holds two relative web/image request paths that take no placeholders.
 */
namespace Web.CommonModels
{
    public static class AnnotationToolEndpoints
    {
        public const string WebImageSection = "web/image/section";
        public const string WebImageManhole = "web/image/manhole";
    }
}
