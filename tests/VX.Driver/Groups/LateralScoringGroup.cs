/*
 * Writes a lateral L4 under H1, with inspection I-L4 and three observations, then points job 01's
 * lateral catalog at the same catalog the inspection names. It then drives the rating dialog page
 * by page with only lateral rescoring checked. After the dialog closes, the grades and statistics
 * are read from the database, and the rows are deleted from child to parent before the job's
 * catalog is put back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The laterals' scoring (STATISTICS_RATING, begun behind RunFunction_Scoring's licence check with
    /// RatingDialog): a lateral L4 of H1 written into P1.db3 as VX keeps laterals (a section of type LAT on its main
    /// section) with its inspection I-L4 on the installed lateral catalog (WRC_MSCC-5_UK_ENG_LAT) and three observations
    /// (BCD, BAB, BDB); job 01 names that catalog as its lateral catalog. The wizard's "Rescore laterals" alone; its grades
    /// and statistics are read back. The lateral, its rows and the job's lateral catalog are taken back after.
    /// </summary>
    public sealed class LateralScoringGroup : DriverGroup
    {
        /// <summary>
        /// The same key goes into the inspection's INS_Catalog_REF and the job's
        /// JOB_DefLateralCat_REF, so the wizard sees the lateral's inspection on the job's lateral
        /// catalog.
        /// </summary>
        private static readonly Guid LateralCatalog = new Guid("5e3a0c1d-7b11-4f0e-9a51-1a7e7a1000c1");
        /// <summary>
        /// Appended after "from SECOBS o", so it relies on that alias to join observations to I-L4.
        /// </summary>
        private const string Inspection = " join SECINSP i on i.INS_PK = o.OBS_Inspection_FK where i.INS_Key = 'I-L4'";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            // The fresh keys are kept so the cleanup deletes only these rows.
            string lateral = Guid.NewGuid().ToString(), inspection = Guid.NewGuid().ToString();
            // Takes H1's project and links L4 through OBJ_Section_REF; if no H1 row exists,
            // nothing is inserted.
            ObjectDialogsGroup.Rows("insert into SECTION (OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Project_FK, OBJ_Section_REF, OBJ_SortOrder, OBJ_Length) "
                + "select @p0, 'L4', 'LAT', OBJ_Project_FK, OBJ_PK, 1, 5 from SECTION where OBJ_Key = 'H1'", lateral);
            // Copies I-H1's job and template, so the new inspection sits in the same job that is
            // changed below.
            ObjectDialogsGroup.Rows("insert into SECINSP (INS_PK, INS_Key, INS_Section_FK, INS_Job_FK, INS_Template_REF, INS_Catalog_REF, INS_SortOrder) "
                + "select @p0, 'I-L4', @p1, INS_Job_FK, INS_Template_REF, @p2, 1 from SECINSP where INS_Key = 'I-H1'", inspection, lateral, LateralCatalog.ToString());
            // The read-back orders by distance, so the notes come out BCD, BAB, BDB (0, 2, 3.5 m).
            foreach (var (distance, code, order) in new[] { (0m, "BCD", 1), (2m, "BAB", 2), (3.5m, "BDB", 3) })
                ObjectDialogsGroup.Rows("insert into SECOBS (OBS_PK, OBS_Inspection_FK, OBS_OpCode, OBS_Distance, OBS_SortOrder) values (@p0, @p1, @p2, @p3, @p4)",
                    Guid.NewGuid().ToString(), inspection, code, distance, order);
            dynamic entity = Project.UserDatabase.Entity;
            dynamic job = Enumerable.First(Enumerable.Cast<dynamic>(entity.JOB), (Func<dynamic, bool>)(j => j.JOB_Key == "01"));
            // Kept so the job's catalog can be restored at the end, including when it was null.
            Guid? lateralCatalogBefore = job.JOB_DefLateralCat_REF;
            job.JOB_DefLateralCat_REF = LateralCatalog;
            entity.SaveChanges();

            // Shown through Post on the UI thread; the using disposes it once ShowDialog returns.
            Form dialog = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.App.ValvaRia.VX.DIALOGS.RatingDialog, TORLATIX.App.ValvaRia.VX", true));
            Post(() =>
            {
                using (dialog)
                    ((dynamic)dialog).ShowDialog();
            });
            yield return ForDialog("RatingDialog");
            Note("lateral scoring standard", ((Control)Get(dialog, "textLateralStandard")).Text + "|" + ((Control)Get(dialog, "listLateralScoring")).Text);
            ((Button)Get(dialog, "btnNext")).PerformClick();
            // Lets the page change run before the rescore checkboxes on the next page are set.
            yield return null;
            ((CheckBox)Get(dialog, "checkRescoreSections")).Checked = false;
            ((CheckBox)Get(dialog, "checkRescoreManholes")).Checked = false;
            ((CheckBox)Get(dialog, "checkRescoreLaterals")).Checked = true;
            ((Button)Get(dialog, "btnNext")).PerformClick();
            yield return null;
            Shot("lateral-scoring-summary");
            ((Button)Get(dialog, "btnNext")).PerformClick();
            // The finish button being enabled marks the end of the scoring run, which may take up
            // to 60 s.
            yield return Until("the lateral scoring done", () => ((Button)Get(dialog, "btnFinish")).Enabled, 60);
            Shot("lateral-scoring-done");
            Note("lateral scoring result", Convert.ToString(Get(dialog, "m_finishText")));
            ((Button)Get(dialog, "btnFinish")).PerformClick();
            yield return Until("the rating dialog closed", () => !dialog.Visible, 20);
            // Each observation reads as code:GradeS/GradeO, with empty grades where scoring wrote
            // none.
            Note("lateral scored", ObjectDialogsGroup.Rows("select o.OBS_OpCode || ':' || ifnull(o.OBS_GradeS, '') || '/' || ifnull(o.OBS_GradeO, '') from SECOBS o" + Inspection + " order by o.OBS_Distance")
                + " " + ObjectDialogsGroup.Rows("select s.STA_Type || ':' || s.STA_HighestGrade || '/' || s.STA_DefectCount from SECSTAT s join SECINSP i on i.INS_PK = s.STA_Inspection_FK where i.INS_Key = 'I-L4' order by s.STA_Type"));

            // Deletes run from child to parent: statistics, observations, inspection, then
            // section.
            ObjectDialogsGroup.Rows("delete from SECSTAT where STA_Inspection_FK = @p0", inspection);
            ObjectDialogsGroup.Rows("delete from SECOBS where OBS_Inspection_FK = @p0", inspection);
            ObjectDialogsGroup.Rows("delete from SECINSP where INS_PK = @p0", inspection);
            ObjectDialogsGroup.Rows("delete from SECTION where OBJ_PK = @p0", lateral);
            job.JOB_DefLateralCat_REF = lateralCatalogBefore;
            entity.SaveChanges();
            // Gives the UI one more turn after the entity save.
            yield return null;
        }
    }
}
