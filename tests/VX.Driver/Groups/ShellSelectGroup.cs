using System;
using System.Collections.Generic;
using System.IO;

namespace VX.Tests
{
    /// <summary>
    /// The file loader (026) as the shell starts it with a project file and an object to select, VX running
    /// (`/shell &lt;file&gt; /select=&lt;key&gt;`): VX opens the project P1copy (the Exchange group's copy of P1) and makes the
    /// section H2 its section window's current section (issue 19, job 2).
    /// </summary>
    public sealed class ShellSelectGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            // (the copy P1copy: P1's own file names P1's id, which the imported P1imp has as well and VX opens by id)
            string projectFile = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "copies", "P1copy", "project.vx");
            Note("shell select before", (Project == null ? "" : (string)Project.ThisProject.PRJ_Key) + " " + Selected());
            var sent = ProjectWorkGroup.SendShell($"/shell {projectFile} /select=H2");
            yield return Until("P1copy open from the shell with H2 selected", () => sent.IsCompleted && Project != null && (string)Project.ThisProject.PRJ_Key == "P1copy" && Selected() == "H2", 30);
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
