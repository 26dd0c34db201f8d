using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder of a web project; the base of the MVC area,
    /// partial view and view attributes beside it (JetBrains.Annotations' own is sealed).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
        public PathReferenceAttribute() { }

        public PathReferenceAttribute(string basePath)
        {
            BasePath = basePath;
        }

        public string BasePath { get; private set; }
    }
}
