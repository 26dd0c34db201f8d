using System;
using System.Collections.Generic;
using System.IO;

namespace VX.Tests
{
    /// <summary>
    /// The file loader (026) as the shell starts it with a project file and an object to select, VX running
    /// (`/shell &lt;file&gt; /select=&lt;key&gt;`): VX opens the project SHP1 (the Shape group's) and makes the section SH2
    /// its section window's current section.
    /// </summary>
    public sealed class ShellSelectGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            // (the Shape group's SHP1: P1's own file names P1's id, which the imported P1imp has as well, and VX opens a
            // project file's project by its id)
            string projectFile = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "projects", "SHP1", "project.vx");
            Note("shell select before", (Project == null ? "" : (string)Project.ThisProject.PRJ_Key) + " " + Selected());
            var sent = ProjectWorkGroup.SendShell($"/shell {projectFile} /select=SH2");
            yield return Until("SHP1 open from the shell with SH2 selected", () => sent.IsCompleted && Project != null && (string)Project.ThisProject.PRJ_Key == "SHP1" && Selected() == "SH2", 30);
            Shot("shell-select");
            Note("shell select", $"{sent.Status} {(string)Project.ThisProject.PRJ_Key} {Selected()}");
        }

        /// <summary>The key of the section window's current section ("" while none).</summary>
        private static string Selected()
        {
            var sections = Window("SectionForm");
            object section = sections == null ? null : Get(Get(sections, "Model"), "CurrentSection");
            return section == null ? "" : (string)((dynamic)section).OBJ_Key;
        }
    }
}
