/*
 * Lets the user delete media attached to one or more SECOBS or NODOBS observations, the link to
 * their connected SECTION or NODENTRY, or the whole observations. A caller constructs it with a
 * database context and then calls one of the Initialize methods. These fill the observation list
 * and, for a single observation, a checked list with one item per media flag that is set, plus
 * link items. On OK each observation is processed in turn. Checked media records are marked
 * deleted or their flag is cleared, the connected link or object is removed, and the observation
 * is marked deleted when the top checkbox is set. All changes are saved with a single call at the
 * end.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public class DeleteMediaDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scope key passed to Translation.Txt for every text this dialog looks up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DeleteMediaDialog";
        /// <summary>
        /// Observations that the OK handler processes. An Initialize method must set it before OK
        /// is pressed, and InitializeCheckboxes reads it to exclude these rows when counting other
        /// links.
        /// </summary>
        private List<EntityObject> m_observations;

        private string m_TextPhoto = "";
        private string m_TextVideo = "";
        private string m_TextScanEx = "";
        private string m_TextLaserScan = "";
        private string m_TextTallaDor = "";
        /// <summary>
        /// Caption of the reference column, computed when OK is pressed.
        /// HandleConnectedObjectDeletion compares checked plain-string items against it, so it must
        /// come from the same getColumnCaption lookup that built those items.
        /// </summary>
        private string m_refObjectColumnName = "";

        private WCUSEREntities _dbContext = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox lstDelMedia;
        private System.Windows.Forms.CheckBox chkDelObservation;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar deleteProgress;

        /// <summary>
        /// Builds the controls only. It sets no context, no translations and no checkbox handler.
        /// </summary>
        public DeleteMediaDialog()
        {
            this.InitializeComponent();
            this.chkDelObservation.Checked = false;
        }

        /// <summary>
        /// InitializeComponent leaves OK disabled, so this constructor enables it. It clears both
        /// button texts, loads the translated labels and wires the whole-observation checkbox
        /// before storing the context.
        /// </summary>
        public DeleteMediaDialog(WCUSEREntities dbContext)
        {
            this.InitializeComponent();
            this.buttonOK1.Enabled = true;
            this.buttonOK1.Text = "";
            this.buttonCancel1.Text = "";

            InitializeLanguage();
            InitializeEventHandlers();

            _dbContext = dbContext;

            this.chkDelObservation.Checked = false;
        }

        /// <summary>
        /// Looks up the translated form title and checkbox text by key, plus the labels for each
        /// media kind.
        /// </summary>
        private void InitializeLanguage()
        {
            Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Form_Text", "Delete observation, media files");
            chkDelObservation.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkDelObservation", "Delete whole observation");

            //Photo, Video, Scan Explorer, Laser Scan, TallaDor
            m_TextPhoto = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DelPhoto", "Photo");
            m_TextVideo = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DelVideo", "Video");
            m_TextScanEx = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DelScanEx", "Scan Explorer");
            m_TextLaserScan = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DelLaserScan", "Laser Scan");
            m_TextTallaDor = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DelTallaDor", "TallaDor");
        }

        private void InitializeEventHandlers()
        {
            chkDelObservation.CheckedChanged += chkDelObservation_CheckedChanged;
        }

        /// <summary>
        /// Single-observation entry point: the list holds just this observation, and the checked
        /// list is filled from its flags.
        /// </summary>
        public void InitializeObservation(EntityObject obs)
        {
            m_observations = new List<EntityObject>() { obs };
            InitializeCheckboxes(obs);
        }

        /// <summary>
        /// Adds one checked-list item per set media flag, chosen by the runtime type of obj. Each
        /// MediaTypeField carries a code such as PI1 or CLI, which GetObservationMedia later
        /// matches against OMM_Type. Its label is the grid column caption, which is empty when no
        /// column is bound.
        /// </summary>
        private void InitializeCheckboxes(object obj)
        {
            Type obsType = obj.GetType();

            if (obsType.Equals(typeof(SECOBS)))
            {
                SECOBS secObs = (SECOBS)obj;

                if (secObs.V_OBS_Picture1)
                {
                    MediaTypeField field = new MediaTypeField("PI1", getColumnCaption("V_OBS_Picture1"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Picture2)
                {
                    MediaTypeField field = new MediaTypeField("PI2", getColumnCaption("V_OBS_Picture2"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Picture3)
                {
                    MediaTypeField field = new MediaTypeField("PI3", getColumnCaption("V_OBS_Picture3"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Picture4)
                {
                    MediaTypeField field = new MediaTypeField("PI4", getColumnCaption("V_OBS_Picture4"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Picture5)
                {
                    MediaTypeField field = new MediaTypeField("PI5", getColumnCaption("V_OBS_Picture5"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Picture6)
                {
                    MediaTypeField field = new MediaTypeField("PI6", getColumnCaption("V_OBS_Picture6"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Clip)
                {
                    // Clips get a number suffix so they read like the numbered JOBPOS clips 2 and
                    // 3 further down.
                    MediaTypeField field = new MediaTypeField("CLI", getColumnCaption("V_OBS_Clip") + " 1");
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_Scan)
                {
                    MediaTypeField field = new MediaTypeField("SCA", getColumnCaption("V_OBS_Scan"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_LaserScan)
                {
                    MediaTypeField field = new MediaTypeField("LSC", getColumnCaption("V_OBS_LaserScan"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_TallaDor)
                {
                    MediaTypeField field = new MediaTypeField("ESC", getColumnCaption("V_OBS_TallaDor"));
                    lstDelMedia.Items.Add(field);
                }
                if (secObs.V_OBS_SonarScan)
                {
                    MediaTypeField field = new MediaTypeField("SON", getColumnCaption("V_OBS_SonarScan"));
                    lstDelMedia.Items.Add(field);
                }


                // Link items are plain strings rather than MediaTypeField entries. That keeps them
                // out of PerformDelete and leaves them to HandleConnectedObjectDeletion. The
                // annotated caption unlinks only; the bare caption also deletes the section.
                if (secObs.OBS_LateralSection_REF.HasValue && secObs.OBS_LateralSection_REF.Value != Guid.Empty)
                {
                    var genericName = getColumnCaption("OBS_LateralSection_REF.OBJ_Key");
                    var onlyLinkTranslation = genericName + " " + TORLATIX.Core.Translation.Txt(CLASS_NAME, "linkOnlyAnnotation", "(link only)");
                    lstDelMedia.Items.Add(onlyLinkTranslation);

                    // add name of object to delete only if no other observation links to it
                    if (CountOtherObservationsWithSameLateralREF(_dbContext, secObs, new HashSet<Guid>(m_observations.OfType<SECOBS>().Select(x => x.OBS_PK))) == 0)
                    {
                        // Example: three live observations share a section and one of them is in
                        // m_observations. The count is 2, so only the link-only item is offered.
                        onlyLinkTranslation = genericName;
                        lstDelMedia.Items.Add(onlyLinkTranslation);
                    }
                }

            }
            else if (obsType.Equals(typeof(NODOBS))) // NODOBS supports link now
            {
                // We will use bound columns instead of translations
                if (((NODOBS)obj).V_OBS_Picture1)
                {
                    MediaTypeField field = new MediaTypeField("PI1", getColumnCaption("V_OBS_Picture1"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Picture2)
                {
                    MediaTypeField field = new MediaTypeField("PI2", getColumnCaption("V_OBS_Picture2"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Picture3)
                {
                    MediaTypeField field = new MediaTypeField("PI3", getColumnCaption("V_OBS_Picture3"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Picture4)
                {
                    MediaTypeField field = new MediaTypeField("PI4", getColumnCaption("V_OBS_Picture4"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Picture5)
                {
                    MediaTypeField field = new MediaTypeField("PI5", getColumnCaption("V_OBS_Picture5"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Picture6)
                {
                    MediaTypeField field = new MediaTypeField("PI6", getColumnCaption("V_OBS_Picture6"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_Clip)
                {
                    MediaTypeField field = new MediaTypeField("CLI", getColumnCaption("V_OBS_Clip") + " 1");
                    lstDelMedia.Items.Add(field);
                }
                // A CleverScan and a normal scan share one SCA item. GetObservationMedia swaps the
                // code to CSC for CleverScan observations.
                if (((NODOBS)obj).V_OBS_Scan || ((NODOBS)obj).V_OBS_CleverScan)
                {
                    MediaTypeField field = new MediaTypeField("SCA", getColumnCaption("V_OBS_Scan"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_LaserScan)
                {
                    MediaTypeField field = new MediaTypeField("LSC", getColumnCaption("V_OBS_LaserScan"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_TallaDor)
                {
                    MediaTypeField field = new MediaTypeField("ESC", getColumnCaption("V_OBS_TallaDor"));
                    lstDelMedia.Items.Add(field);
                }
                if (((NODOBS)obj).V_OBS_SonarScan)
                {
                    MediaTypeField field = new MediaTypeField("SON", getColumnCaption("V_OBS_SonarScan"));
                    lstDelMedia.Items.Add(field);
                }


                // Same two-item scheme as for SECOBS, but keyed on the node entry reference, with
                // the bare caption offered only when no other live NODOBS uses that entry.
                if (((NODOBS)obj).OBS_Entry_REF.HasValue && ((NODOBS)obj).OBS_Entry_REF.Value != Guid.Empty)
                {
                    var genericName = getColumnCaption("OBS_Entry_REF.NOE_Key");
                    var onlyLinkTranslation = genericName + " " + TORLATIX.Core.Translation.Txt(CLASS_NAME, "nodObsEntryLinkOnlyAnnotation", "(link only)");
                    lstDelMedia.Items.Add(onlyLinkTranslation);

                    // add name of object to delete only if no other observation links to it
                    if (CountOtherObservationsWithSameEntryRef(_dbContext, (NODOBS)obj, new HashSet<Guid>(m_observations.OfType<NODOBS>().Select(x => x.OBS_PK))) == 0)
                    {
                        onlyLinkTranslation = genericName;
                        lstDelMedia.Items.Add(onlyLinkTranslation);
                    }
                }
            }
            else if (obsType.Equals(typeof(JOBPOS)))
            {
                // JOBPOS offers pictures and up to three clips, with no link items.
                if (((JOBPOS)obj).V_POS_Picture1)
                {
                    MediaTypeField field = new MediaTypeField("PI1", getColumnCaption("V_POS_Picture1"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Picture2)
                {
                    MediaTypeField field = new MediaTypeField("PI2", getColumnCaption("V_POS_Picture2"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Picture3)
                {
                    MediaTypeField field = new MediaTypeField("PI3", getColumnCaption("V_POS_Picture3"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Picture4)
                {
                    MediaTypeField field = new MediaTypeField("PI4", getColumnCaption("V_POS_Picture4"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Picture5)
                {
                    MediaTypeField field = new MediaTypeField("PI5", getColumnCaption("V_POS_Picture5"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Picture6)
                {
                    MediaTypeField field = new MediaTypeField("PI6", getColumnCaption("V_POS_Picture6"));
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Clip)
                {
                    MediaTypeField field = new MediaTypeField("CLI", getColumnCaption("V_POS_Clip") + " 1");
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Clip2)
                {
                    MediaTypeField field = new MediaTypeField("CL2", getColumnCaption("V_POS_Clip2") + " 2");
                    lstDelMedia.Items.Add(field);
                }
                if (((JOBPOS)obj).V_POS_Clip3)
                {
                    MediaTypeField field = new MediaTypeField("CL3", getColumnCaption("V_POS_Clip3") + " 3");
                    lstDelMedia.Items.Add(field);
                }
            }
        }
        /// <summary>
        /// Loads live (OBS_Deleted null) rows whose key is in observationIds: SECOBS when isPipe,
        /// otherwise NODOBS. ToList runs the query before the cast to EntityObject, because LINQ to
        /// Entities cannot translate casts to non-primitive types. With more than one row only the
        /// texts become plural and the checked list stays empty. With exactly one the normal
        /// single-observation setup runs. With none the list is empty and OK only saves.
        /// </summary>
        public void InitializeObservations(List<Guid> observationIds, bool isPipe)
        {
            m_observations = (isPipe
                ? _dbContext.SECOBS.Where(obs => obs.OBS_Deleted == null && observationIds.Contains(obs.OBS_PK)).ToList().Select(obs => (EntityObject)obs)
                : _dbContext.NODOBS.Where(obs => obs.OBS_Deleted == null && observationIds.Contains(obs.OBS_PK)).ToList().Select(obs => (EntityObject)obs)
                ).ToList();
            
            if (m_observations.Count > 1)
            {
                this.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Form_Text_Multiple_Delete", "Delete selected observations, media files");
                this.chkDelObservation.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkDelObservationMultipleDelete", "Delete whole observations");
            }
            else if (m_observations.Count > 0) InitializeObservation(m_observations[0]);
        }

        /// <summary>
        /// Takes the given observations as they are and switches to plural texts. The checked list
        /// is not filled here, so only the whole-observation checkbox affects the outcome.
        /// </summary>
        public void InitializeObservations(List<EntityObject> observations)
        {
            this.m_observations = observations;

            this.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Form_Text_Multiple_Delete", "Delete selected observations, media files");
            this.chkDelObservation.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkDelObservationMultipleDelete", "Delete whole observations");
        }

        /// <summary>
        /// Mirrors the top checkbox onto every list item, including the bare link caption. Ticking
        /// it therefore also selects deletion of the connected section or node entry.
        /// </summary>
        private void chkDelObservation_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDelMedia.Items.Count; i++)
            {
                lstDelMedia.SetItemChecked(i, this.chkDelObservation.Checked);
            }
        }

        /// <summary>
        /// Processes every observation, saves once and closes. Because the button's DialogResult is
        /// OK, ShowDialog returns OK.
        /// </summary>
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            // The reference column is chosen from the active form's model, not from each
            // observation's type, matching how getColumnCaption picks its grid view.
            var isNod = FormBase.ActiveForm.Model is TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.NodeModel;
            var foreignKeyColumnName = isNod ? "OBS_Entry_REF.NOE_Key" : "OBS_LateralSection_REF.OBJ_Key";
            m_refObjectColumnName = getColumnCaption(foreignKeyColumnName);

            Cursor.Current = Cursors.WaitCursor;
            // Disables the form so no second click or checkbox change can alter the selection
            // while the loop runs.
            Enabled = false;

            deleteProgress.Value = 0;
            deleteProgress.Maximum = m_observations.Count;
            // The bar is shown only for more than three observations. For example, with 5
            // observations Maximum is 5 and the bar steps from 0 to 5.
            if (m_observations.Count > 3)
            {
                deleteProgress.Visible = true;
            }

            foreach (var obs in m_observations)
            {
                PerformDelete(obs);

                deleteProgress.IncrementValue(1);
            }

            // Runs once after the loop, so every mark and reference change made for all
            // observations goes out in this single call.
            _dbContext.SaveAndSendMessages();

            Cursor.Current = Cursors.Default;
            Enabled = true;

            this.Close();
        }

        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the checked selection again for each observation, so the same choices apply to all
        /// of them. Order matters: media first, then the connected object, then the observation
        /// itself.
        /// </summary>
        private void PerformDelete(EntityObject observation)
        {
            // Only MediaTypeField items count here; plain-string link items are skipped. Empty
            // codes are dropped because GetObservationMedia throws on an empty type.
            var delMedia = lstDelMedia.CheckedItems.OfType<MediaTypeField>()?.Select(x => x.MMType)?.Where(x => x != string.Empty) ?? Enumerable.Empty<string>();
            foreach (var mediaType in delMedia)
            {
                var media = GetObservationMedia(observation, mediaType);
                // Conditional delete of related media records (cannot try deletion for unsynchronized obs media because there is no related media records).
                if (media != null)
                    _dbContext.MarkDeleted(media);
                else
                    ClearObservationMediaFlag(observation, mediaType);
            }

            // Runs even when the observation itself is kept, so unticking the top checkbox still
            // removes a checked link.
            if (observation is IObservation obs)
                HandleConnectedObjectDeletion(obs);
            
            if (chkDelObservation.Checked)
            {
                // After the mark, the media for the checked codes are looked up again and given
                // the observation's deletion time.
                _dbContext.MarkDeleted(observation);

                // for derived classes (cross db) we sync deleted media time - UpdateDeletedTime is also overriden to better support this
                // if we would like to keep deleted observations - this code will need to be moved out of if clause and filter on OBS_Deleted being null after selection
                var unsyncDerivedUpdatedTime = delMedia.Select(x => GetObservationMedia(observation, x)).Where(x => x != null);
                SynchronizeDeletedTime(observation, unsyncDerivedUpdatedTime);
            }
        }

        /// <summary>
        /// Turns the checked link items into two switches. An item equal to the caption sets both
        /// unlink and delete. An item that only starts with the caption, such as the link-only
        /// entry, sets unlink alone.
        /// </summary>
        private void HandleConnectedObjectDeletion(IObservation obs)
        {
            var delMedia = lstDelMedia.CheckedItems.OfType<string>();
            bool nodeOrPipeDelete = false,
                 nodeOrPipeLinkDelete = false;
            foreach (var mediaType in delMedia)
            {
                if (mediaType == m_refObjectColumnName)
                {
                    nodeOrPipeLinkDelete = true;
                    nodeOrPipeDelete = true;
                }
                else if (mediaType.StartsWith(m_refObjectColumnName)) // other field and something like a comment was appended
                    nodeOrPipeLinkDelete = true;
            }

            if (nodeOrPipeDelete || nodeOrPipeLinkDelete)
            {
                if (obs is SECOBS secobs)
                {
                    // The section is fetched before the reference is nulled below; afterwards the
                    // key needed to find it would be gone.
                    SECTION section = _dbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == secobs.OBS_LateralSection_REF);
                    if (nodeOrPipeLinkDelete)
                    {
                        if (section != null)
                        {
                            // The section's own reference is cleared only when no live SECOBS
                            // outside the selection still points at it. The count runs per
                            // observation with every selected key ignored.
                            if (CountOtherObservationsWithSameLateralREF(_dbContext, secobs, new HashSet<Guid>(m_observations.OfType<SECOBS>().Select(x => x.OBS_PK))) == 0)
                                section.OBJ_Section_REF = null;
                        }

                        secobs.OBS_LateralSection_REF = null;
                        secobs.OBS_ConnectedNode_REF = null;
                        // to avoid DB constraint violation (OBS_Entry_REF requires OBS_ConnectedNode_REF)
                        secobs.OBS_Entry_REF = null;
                    }

                    if (nodeOrPipeDelete && section != null)
                    {
                        section.MarkDeleted(_dbContext);
                    }
                }

                if (obs is NODOBS nodobs)
                {
                    // As with the section, the entry is loaded before OBS_Entry_REF is cleared.
                    NODENTRY nodeEntry = this._dbContext.NODENTRY.FirstOrDefault(x => x.NOE_PK == nodobs.OBS_Entry_REF);
                    if (nodeOrPipeLinkDelete)
                    {
                        nodobs.OBS_Entry_REF = null;
                    }

                    if (nodeOrPipeDelete && nodeEntry != null)
                    {
                        nodeEntry.MarkDeleted(_dbContext);
                    }
                }
            }
        }

        /// <summary>
        /// Counts live SECOBS rows on the same lateral section, leaving out the keys in
        /// ignoredObservationPks. Zero means the section is linked only from the ignored set.
        /// </summary>
        internal static int CountOtherObservationsWithSameLateralREF(WCUSEREntities dbContext, SECOBS secobs, HashSet<Guid> ignoredObservationPks)
        {
            return dbContext.SECOBS.Count(obs => obs.OBS_Deleted == null && obs.OBS_LateralSection_REF == secobs.OBS_LateralSection_REF && !ignoredObservationPks.Contains(obs.OBS_PK));
        }

        /// <summary>
        /// NODOBS counterpart of the lateral count, matching on OBS_Entry_REF instead.
        /// </summary>
        internal static int CountOtherObservationsWithSameEntryRef(WCUSEREntities dbContext, NODOBS nodObs, HashSet<Guid> ignoredObservationPks)
        {
            return dbContext.NODOBS.Count(obs => obs.OBS_Deleted == null && obs.OBS_Entry_REF == nodObs.OBS_Entry_REF && !ignoredObservationPks.Contains(obs.OBS_PK));
        }

        /// <summary>
        /// Copies the observation's OBS_Deleted value onto each given media record through
        /// UpdateDeletedTime. Nothing happens when the value is null or the observation is neither
        /// SECOBS nor NODOBS.
        /// </summary>
        private void SynchronizeDeletedTime(EntityObject observation, IEnumerable<EntityObject> delMedia)
        {
            DateTime? obsDeletedTime = null;
            if (observation is SECOBS seco)
            {
                obsDeletedTime = seco.OBS_Deleted;
            }
            else if (observation is NODOBS node)
            {
                obsDeletedTime = node.OBS_Deleted;
            }

            if (!obsDeletedTime.HasValue) return;

            foreach (var media in delMedia)
            {
                media.UpdateDeletedTime(obsDeletedTime);
            }
        }

        /// <summary>
        /// Fallback used when no media record exists. It clears the matching flag on the
        /// observation itself; other types are left unchanged.
        /// </summary>
        private void ClearObservationMediaFlag(EntityObject observation, string mmType)
        {
            if (observation is SECOBS secobs)
            {
                secobs.ClearMediaFlag(mmType);
            }
            else if (observation is NODOBS nodobs)
            {
                nodobs.ClearMediaFlag(mmType);
            }
        }

        /// <summary>
        /// Returns the first live media record of the given code for the observation, or null. For
        /// NODOBS, SCA becomes CSC when the CleverScan flag is set, matching the single SCA item
        /// built for either scan.
        /// </summary>
        private EntityObject GetObservationMedia(EntityObject observation, string mmType)
        {
            if (mmType == string.Empty) throw new ArgumentException("Argument is empty.");

            EntityObject media = null;

            if (observation is SECOBS secobs)
            {
                media = _dbContext.SECOBSMM.FirstOrDefault(item => item.OMM_Observation_FK == secobs.OBS_PK && item.OMM_Deleted == null && item.OMM_Type == mmType);
            }

            if (observation is NODOBS nodobs)
            {
                if (mmType == "SCA" && nodobs.V_OBS_CleverScan)
                    mmType = "CSC";
                media = _dbContext.NODOBSMM.FirstOrDefault(item => item.OMM_Observation_FK == nodobs.OBS_PK && item.OMM_Deleted == null && item.OMM_Type == mmType);
            }

            return media;
        }

        /// <summary>
        /// Uses grid view grid_no when the active model is a NodeModel, otherwise grid_so. It
        /// returns the caption of the column bound to columnName, or an empty string when the model
        /// or column is absent.
        /// </summary>
        private string getColumnCaption(string columnName)
        {
            var viewName = (FormBase.ActiveForm.Model is TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.NodeModel) ? "grid_no" : "grid_so";
            string caption = FormBase.ActiveForm.Model?
                .Template
                .Views
                .FirstOrDefault(view => view.Name == viewName)
                .Columns
                .FirstOrDefault(col => col.GetBoundColumn() == columnName)?
                .GetCaption()
                ?? string.Empty;

            return caption;
        }

        /// <summary>
        /// Standard form disposal: releases the components container when disposing, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list, checkbox, buttons and hidden progress bar. OK starts disabled, and
        /// Enter and Escape map to OK and Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteMediaDialog));
            this.lstDelMedia = new System.Windows.Forms.CheckedListBox();
            this.chkDelObservation = new System.Windows.Forms.CheckBox();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.deleteProgress = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.SuspendLayout();
            // 
            // lstDelMedia
            // 
            this.lstDelMedia.FormattingEnabled = true;
            this.lstDelMedia.Location = new System.Drawing.Point(12, 32);
            this.lstDelMedia.Name = "lstDelMedia";
            this.lstDelMedia.Size = new System.Drawing.Size(300, 139);
            this.lstDelMedia.TabIndex = 0;
            this.lstDelMedia.CheckOnClick = true;
            // 
            // chkDelObservation
            // 
            this.chkDelObservation.AutoSize = true;
            this.chkDelObservation.Location = new System.Drawing.Point(12, 12);
            this.chkDelObservation.Name = "chkDelObservation";
            this.chkDelObservation.Size = new System.Drawing.Size(80, 17);
            this.chkDelObservation.TabIndex = 1;
            this.chkDelObservation.Text = "checkBox1";
            this.chkDelObservation.UseVisualStyleBackColor = true;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(234, 184);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
            this.buttonCancel1.TabIndex = 5;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new System.EventHandler(this.buttonCancel1_Click);
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(155, 184);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(75, 36);
            this.buttonOK1.TabIndex = 4;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
            // 
            // deleteProgress
            // 
            this.deleteProgress.Location = new System.Drawing.Point(12, 184);
            this.deleteProgress.Name = "deleteProgress";
            this.deleteProgress.Size = new System.Drawing.Size(138, 23);
            this.deleteProgress.TabIndex = 6;
            this.deleteProgress.Text = "[Formatted]";
            this.deleteProgress.Visible = false;
            // 
            // DeleteMediaDialog
            // 
            this.AcceptButton = this.buttonOK1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new System.Drawing.Size(326, 231);
            this.Controls.Add(this.deleteProgress);
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonOK1);
            this.Controls.Add(this.chkDelObservation);
            this.Controls.Add(this.lstDelMedia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteMediaDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DeleteMediaDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
