using System;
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
            // the open goes on to the project's windows (the section window) after the project is current
            var until = DateTime.Now.AddSeconds(25);
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm") || DateTime.Now > until, 30);
            Note("windows", string.Join("|", Main.MdiChildren.Select(f => f.GetType().Name)));
        }
    }
}
