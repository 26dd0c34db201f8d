using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Reads limits the current project's templates set on object fields. The object windows check
    /// the keys, groups and asset numbers of generated laterals and nodes against them.
    /// </summary>
    internal static class TemplateHelper
    {
        /// <summary>
        /// The maximum text length of the column bound to objectField in the view of that type
        /// (section views in the section template, node views in the node template), or null where
        /// the view, the column or its length restriction is absent.
        /// </summary>
        public static int? GetMaximumObjectFieldLength(TemplateViewType viewType, string objectField)
        {
            var project = WCProject.CurrentProject;
            if (project == null)
                return null;
            var max = new[] { project.CurrentTemplateSection, project.CurrentTemplateNode }
                .Where(t => t != null)
                .SelectMany(t => t.Views)
                .Where(v => v.Name == viewType.ToString())
                .SelectMany(v => v.Columns)
                .FirstOrDefault(c => c.BoundProperty?.PropertyName == objectField)?
                .TextLengthRestriction?.Max;
            return max > 0 ? max : null;
        }
    }
}
