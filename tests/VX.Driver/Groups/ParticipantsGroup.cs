using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Project participants in the global meta data editor (MAIN_GLOBALMETA's handler,
    /// RunFunction_GlobalMetaEditor): one list per participant type of the installed template's PARTTYPE (Participants.xml);
    /// in the contractors' list a new participant is entered (name, city, country) and saved, read back from the global
    /// meta database; in the editor opened again it is edited (the city) and saved, assigned to P1's default job (JOBPX,
    /// and copied into P1's meta database), edited again and saved, and unassigned. The participant is taken out of the
    /// global database after.
    /// </summary>
    public sealed class ParticipantsGroup : DriverGroup
    {
        private const string Saved = "select P_Type || ':' || P_Name1 || ':' || ifnull(P_City, '') || ':' || ifnull(P_Country, '') from PARTICIPANT where P_Deleted is null";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string project = Environment.GetEnvironmentVariable("VX_PROJECT");
            string global = Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).ResourcesPath, "sqlCE", "WCMETA.db3");

            // new: the contractors' list's new record, its fields typed in the edit grid, saved
            foreach (object step in Open()) yield return step;
            Form editor = Dialog;
            dynamic contractors = Contractors(editor);
            Note("participant lists", string.Join("|", ((IEnumerable<object>)Get(editor, "m_GridContainers")).Select(g => ((Control)g).Parent?.Text)));
            Press(contractors, "cmdListNew");
            yield return Within("the new participant's fields", () => contractors.IsInEditMode, 10);
            Post(() => Fill(contractors, ("P_Name1", "Drain Services Ltd"), ("P_City", "Leeds"), ("P_Country", "UK")));
            yield return null;
            Press(contractors, "cmdEditSave");
            yield return Within("the participant saved", () => ObjectDialogsGroup.RowsOf(global, Saved) != "", 20);
            Note("participant saved", ObjectDialogsGroup.RowsOf(global, Saved) + " edit=" + contractors.IsInEditMode);
            Drawn(editor, "participant-new");
            foreach (object step in Close(editor)) yield return step;

            // the editor again: the contractors' list shows it; edited (the city) and saved; its Assigned cell clicked assigns
            // it to P1's default job (JOBPX, the participant copied into P1's meta database); clicked again: unassigned
            foreach (object step in Open()) yield return step;
            editor = Dialog;
            contractors = Contractors(editor);
            string local = Path.Combine(Path.GetDirectoryName(project), "P1_Meta.db3");
            Note("participant listed", Listed(contractors));
            foreach (object step in EditCity(contractors, "York")) yield return step;
            yield return Within("the participant changed", () => ObjectDialogsGroup.RowsOf(global, Saved).Contains("York"), 20);
            Note("participant edited", ObjectDialogsGroup.RowsOf(global, Saved));
            yield return Within("the list again", () => !contractors.IsInEditMode && contractors.GridList.Rows.Count > 0, 10);
            Post(() => ClickAssigned(editor, contractors));
            yield return Within("the participant assigned", () => ObjectDialogsGroup.Rows("select JPX_Type from JOBPX") != "", 20);
            yield return Within("the list marked", () => Listed(contractors).Contains("assigned=True"), 10);
            Note("participant assigned", ObjectDialogsGroup.Rows("select x.JPX_Type || ':' || j.JOB_Key from JOBPX x join JOB j on j.JOB_PK = x.JPX_Job_FK")
                + " local " + ObjectDialogsGroup.RowsOf(local, Saved) + " " + Listed(contractors));
            Shot("participants");
            Drawn(editor, "participants-list");
            // edited while assigned (city Hull), saved: the global meta database has it, and the save copies an assigned
            // participant into P1's meta database (FunctionCallObjectSave)
            foreach (object step in EditCity(contractors, "Hull")) yield return step;
            yield return Within("the assigned participant changed", () => !contractors.IsInEditMode && ObjectDialogsGroup.RowsOf(global, Saved).Contains("Hull"), 20);
            Note("participant edited assigned", ObjectDialogsGroup.RowsOf(global, Saved) + " local " + ObjectDialogsGroup.RowsOf(local, Saved) + " " + Listed(contractors));
            Drawn(editor, "participants-edited");
            Post(() => ClickAssigned(editor, contractors));
            yield return Within("the assignment taken back", () => ObjectDialogsGroup.Rows("select JPX_Type from JOBPX") == "", 20);
            Note("participant unassigned", "jobs " + ObjectDialogsGroup.Rows("select JPX_Type from JOBPX") + " local " + ObjectDialogsGroup.RowsOf(local, Saved));
            foreach (object step in Close(editor)) yield return step;
            ObjectDialogsGroup.RowsOf(global, "delete from PARTICIPANT where P_Name1 = @p0", "Drain Services Ltd");
        }

        /// <summary>The list's rows: name, city, whether shown and assigned to the job.</summary>
        private static string Listed(dynamic grid) =>
            string.Join("|", ((IEnumerable<object>)Enumerable.Cast<object>(grid.GridList.Rows)).Select(r => (dynamic)r)
                .Select(r => (string)((string)((dynamic)r.Tag)?.P_Name1 + " hidden=" + r.Hidden + " assigned=" + r.Cells["ASSIGNED"].Value)));

        /// <summary>The list's first row edited: its city typed into the edit grid, saved.</summary>
        private IEnumerable<object> EditCity(dynamic grid, string city)
        {
            Post(() => grid.GridList.ActiveRow = grid.GridList.Rows[0]);
            yield return null;
            Press(grid, "cmdListEdit");
            yield return Within("the participant's fields", () => grid.IsInEditMode, 10);
            Post(() => Fill(grid, ("P_City", city)));
            yield return null;
            Press(grid, "cmdEditSave");
        }

        /// <summary>The Assigned cell of the list's first row clicked (the window's cell click handler).</summary>
        private static void ClickAssigned(Form editor, dynamic grid)
        {
            dynamic row = grid.GridList.Rows[0];
            grid.GridList.ActiveRow = row;
            Call(editor, "Grid_ClickCell", (object)grid, Activator.CreateInstance(Type.GetType("Infragistics.Win.UltraWinGrid.ClickCellEventArgs, Infragistics.Win.UltraWinGrid", true), row.Cells["ASSIGNED"]));
        }

        /// <summary>The meta data editor opened, its lists loaded (it loads them a step a tick: the template's views, then the rows).</summary>
        private IEnumerable<object> Open()
        {
            Post(() => Call(Main, "RunFunction_GlobalMetaEditor"));
            yield return ForDialog("GlobalMetaForm", 30);
            Form editor = Dialog;
            yield return Within("the lists loaded", () => (int)Get(editor, "m_TimerInitialLoadingData_Step") == 2, 30);
        }

        private IEnumerable<object> Close(Form editor)
        {
            Post(() => ((Button)Get(editor, "cmdClose")).PerformClick());
            yield return Until("the meta editor closed", () => !editor.Visible, 20);
        }

        private static object Contractors(Form editor) => ((IEnumerable<object>)Get(editor, "m_GridContainers")).First(g => (string)((Control)g).Tag == "CON");

        /// <summary>Waits until the condition holds or the time is up (the steps go on: the editor, modal, is closed at the end).</summary>
        private static Wait Within(string what, Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until(what, () =>
            {
                try { return DateTime.Now > until || condition(); }
                catch (Exception ex) { Note("thrown " + what, ex.Message); return true; }
            }, seconds + 10);
        }

        /// <summary>A button of the list clicked: its click handler, when it is on and shown (else noted; the buttons take no focus, so PerformClick does nothing).</summary>
        private void Press(object grid, string button)
        {
            var command = (Button)Get(grid, button);
            if (command.Enabled && command.Visible)
                Post(() => Call(grid, button + "_Click", command, EventArgs.Empty));
            else
                Note("participant " + button, "enabled=" + command.Enabled + " visible=" + command.Visible);
        }

        /// <summary>Values typed into the edit grid's cells of the fields.</summary>
        private static void Fill(dynamic grid, params (string Field, string Value)[] values)
        {
            dynamic edit = grid.GridEdit;
            Note("participant fields", string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(edit.DisplayLayout.Bands[0].Columns)).Select(c => (string)((dynamic)c).Key)));
            foreach (var (field, value) in values)
                edit.Rows[0].Cells[field].Value = value;
        }
    }
}
