using System.Collections.Generic;
using System.Linq;

namespace VX.Tests
{
    /// <summary>Projects and object data (issue jobs "Projects and object data"): the project made for the run, opened as a .db3 file.</summary>
    public sealed class ProjectsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            Note("open project", (string)Project.ThisProject.PRJ_Key);
            Note("windows", string.Join("|", Main.MdiChildren.Select(f => f.GetType().Name)));
        }
    }
}
