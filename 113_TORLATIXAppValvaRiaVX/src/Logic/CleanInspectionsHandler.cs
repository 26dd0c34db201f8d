/*
 * Soft-deletes empty inspections for the sections or nodes selected in the active form, with
 * progress shown in a modal progress bar dialog. The constructor captures the selected ids and
 * sizes the progress total. PerformProcess handles sections first and then nodes. It pages through
 * them in batches of 70, and each batch is loaded, changed and saved in one database context.
 * Within each object, inspections without live observations get a shared deletion timestamp, and
 * the remaining ones are renumbered. Any exception is logged and reported as a cancelled run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC;

public class CleanInspectionsHandler : IProgressBarDialogUser, IDisposable
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CleanInspectionsHandler";

    /// <summary>
    /// Page size for Skip/Take. Each page is saved before the next one is loaded.
    /// </summary>
    private const int TakeSize = 70;

    private ProgressBarDialog _progressBarDialog;

    /// <summary>
    /// Taken once, when the handler is created, so every inspection deleted in one run carries the
    /// same timestamp.
    /// </summary>
    private readonly DateTime _deletedTimeStamp = DateTime.Now;

    /// <summary>
    /// At most one of these lists is filled, chosen by the active form type. If the active form is
    /// none of the handled types, both stay null and nothing is processed.
    /// </summary>
    private List<Guid> _sectionsPK;
    private List<Guid> _nodesPK;

    private bool _disposed;

    public CleanInspectionsHandler()
    {
        _progressBarDialog = new ProgressBarDialog(this);
        object currentForm = FormBase.ActiveForm;
        if (currentForm is SectionForm sectionForm)
        {
            _sectionsPK = sectionForm.CurrentMainObjectIds().ToList();
        }
        else if (currentForm is LSForm lsForm)
        {
            _sectionsPK = lsForm.CurrentMainObjectIds().ToList();
        }
        else if (currentForm is NodeForm nodeForm)
        {
            _nodesPK = nodeForm.CurrentMainObjectIds().ToList();
        }

        // Used as the denominator for the percentage. It is zero only when both lists are empty,
        // and then both passes return before any division.
        ProgressBarMaxCount = CalculateItemsCountForProgressBar();
    }

    private UserDatabase database => WCProject.CurrentProject.UserDatabase;

    public bool ShowResultPopup => false;

    private int ProgressBarMaxCount { get; set; }

    public void PerformProcess()
    {
        try
        {
            // Passing the section count into the node pass keeps the percentage rising across both
            // passes.
            int processed = ProceedWithSections(0);
            ProceedWithNodes(processed);
            ProgressNotification.ProgressSimple(Super.TheMainForm, 1, Translation.Msg(CLASS_NAME, "CleanInspectionsHandler_FinishedMessage", "Deletion of empty inspections has been finished"));
        }
        catch (Exception ex)
        {
            TORLATIX.Core.Logs.Logger.Get<CleanInspectionsHandler>(TORLATIX.Core.Logs.VXComponent.INSPECTION).Exception(ex);
            ProgressNotification.ProgressSimple(Super.TheMainForm, 1, Translation.Msg(CLASS_NAME, "CleanInspectionsHandler_CancelledMessage", "Deletion of empty inspections has been cancelled"));
        }
    }

    private int ProceedWithSections(int totalProcessedItems)
    {
        if (!(_sectionsPK?.Count > 0))
        {
            return 0;
        }

        ProcessedEntity(delegate(int procesed)
        {
            return database.ExecuteFunc((WCUSEREntities context) =>
            {
                // Ordering by sort order keeps Skip/Take paging stable. The filter on primary keys
                // does not depend on deletion state, so already modified rows stay in the set and
                // the offsets remain valid.
                List<SECTION> list = context.SECTION.Where((SECTION sec) => _sectionsPK.Contains(sec.OBJ_PK)).OrderBy((SECTION sec) => sec.OBJ_SortOrder).Skip(procesed)
                    .Take(TakeSize)
                    .ToList();
                int result = 0;
                foreach (SECTION item in list)
                {
                    ClearInspections(item);
                    result++;
                    ProgressBarDialog progressBarDialog = _progressBarDialog;
                    // totalProcessedItems is captured by the lambda, so it keeps growing across
                    // batches and is returned at the end. For example, with 140 ids, the last item
                    // of the first batch sets progress to 70 * 100 / 140 = 50.
                    int num = totalProcessedItems + 1;
                    totalProcessedItems = num;
                    progressBarDialog.SetProgressThreadSafe(num * 100 / ProgressBarMaxCount);
                }

                context.SaveChanges(acceptChangesDuringSave: false);
                // An empty batch returns 0, which ends the loop in ProcessedEntity.
                return result;
            });
        });

        return totalProcessedItems;
    }

    private void ClearInspections(SECTION section)
    {
        // Only live inspections count here: not deleted, not old, and not of type "CLN". They are
        // put in chronological order.
        List<SECINSP> insplist = (from insp in section.SECINSP
            where !insp.INS_Deleted.HasValue && !insp.V_INS_Old && insp.INS_Type != "CLN"
            orderby insp.INS_StartDate, insp.INS_StartTime, insp.INS_SortOrder
            select insp).ToList();

        // An object with a single relevant inspection is left untouched.
        if (insplist.Count < 2)
        {
            return;
        }

        int realSortOrder = 1;
        int relevantSize = insplist.Count;
        foreach (SECINSP insp2 in insplist)
        {
            // The relevantSize > 1 guard keeps at least one inspection. For example, if three
            // inspections have no live observations, the first two are deleted (3→2→1) and the
            // third stays with sort order 1.
            if (relevantSize > 1 && insp2.Observations.Count((IObservation obs) => !obs.OBS_Deleted.HasValue) == 0)
            {
                insp2.INS_Deleted = _deletedTimeStamp;
                // Deleted inspections get sort order 0, and the survivors are numbered from 1 in
                // chronological order.
                insp2.INS_SortOrder = 0;
                relevantSize--;
                continue;
            }

            insp2.INS_SortOrder = realSortOrder++;
        }
    }

    private int ProceedWithNodes(int totalProcessedItems)
    {
        if (!(_nodesPK?.Count > 0))
        {
            return 0;
        }

        ProcessedEntity(delegate(int processed)
        {
            return database.ExecuteFunc(delegate(WCUSEREntities context)
            {
                List<NODE> list = context.NODE.Where((NODE nod) => _nodesPK.Contains(nod.OBJ_PK)).OrderBy((NODE nod) => nod.OBJ_SortOrder)
                    .Skip(processed)
                    .Take(TakeSize)
                    .ToList();
                int num = 0;
                foreach (NODE item in list)
                {
                    ClearInspections(item);
                    num++;
                    ProgressBarDialog progressBarDialog = _progressBarDialog;
                    int processedCount = totalProcessedItems + 1;
                    totalProcessedItems = processedCount;
                    progressBarDialog.SetProgressThreadSafe(processedCount * 100 / ProgressBarMaxCount);
                }

                context.SaveChanges(acceptChangesDuringSave: false);
                return num;
            });
        });

        return totalProcessedItems;
    }

    /// <summary>
    /// Same rules as the section overload, applied to node inspections.
    /// </summary>
    private void ClearInspections(NODE node)
    {
        List<NODINSP> insplist = (from insp in node.NODINSP
            where !insp.INS_Deleted.HasValue && !insp.V_INS_Old && insp.INS_Type != "CLN"
            orderby insp.INS_StartDate, insp.INS_StartTime, insp.INS_SortOrder
            select insp).ToList();

        if (insplist.Count < 2)
        {
            return;
        }

        int realSortOrder = 1;
        int relevantSize = insplist.Count;
        foreach (NODINSP insp2 in insplist)
        {
            if (relevantSize > 1 && insp2.Observations.Count((IObservation obs) => !obs.OBS_Deleted.HasValue) == 0)
            {
                insp2.INS_Deleted = _deletedTimeStamp;
                insp2.INS_SortOrder = 0;
                relevantSize--;
                continue;
            }

            insp2.INS_SortOrder = realSortOrder++;
        }
    }

    /// <summary>
    /// Calls the batch function with the running offset until a batch reports zero items. With 150
    /// ids the offsets are 0, 70, 140 and 150, and the call at 150 returns 0.
    /// </summary>
    private void ProcessedEntity(Func<int, int> proceedEntity)
    {
        int processed = 0;
        bool continueProcessing;
        do
        {
            int res = proceedEntity(processed);
            continueProcessing = res > 0;
            processed += res;
        }
        while (continueProcessing);
    }

    private int CalculateItemsCountForProgressBar()
    {
        return (_sectionsPK?.Count ?? 0) + (_nodesPK?.Count ?? 0);
    }

    public string GetDialogTitle()
    {
        return Translation.Txt(CLASS_NAME, "CleanInspectionsHandler_DialogTitle", "Delete Empty Inspections");
    }

    public string GetLabelText()
    {
        return Translation.Txt(CLASS_NAME, "CleanInspectionsHandler_LoadedMessage", "Deleting empty inspections. It might take a while, please be patient...");
    }

    public void PerformPostProcess()
    {
    }

    /// <summary>
    /// Opens the dialog modally, with this object passed to the dialog as its user.
    /// </summary>
    public System.Windows.Forms.DialogResult Show()
    {
        return _progressBarDialog.ShowDialog();
    }

    /// <summary>
    /// Disposes the dialog and drops the reference.
    /// </summary>
    public void Dispose()
    {
        // The flag makes every Dispose call after the first do nothing.
        if (!_disposed)
        {
            _disposed = true;
            _progressBarDialog?.Dispose();
            _progressBarDialog = null;
        }
    }
}
