/*
 * Handles grid edits that move a section or node observation, by distance, depth or time counter,
 * and handles files dropped into media columns. A distance edit goes from
 * GridList_RequestSetDistance to a SetNewObservationDistance overload, which refuses moves past a
 * neighbour in the same continuous defect. A distance edit or a time edit then ends in
 * ReorderAndRefreshObservationsAfterDistanceOrTimeChange, which renumbers OBS_SortOrder, commits,
 * clears cached values in related grids and rebinds this grid. All handlers work on the shared
 * m_WCProject.UserDatabase and grdList, and do nothing while _onEditAllowOnlyMediaPlayback is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Tech.CS.BasicExtensions;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Configuration;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.ScanEx;
using TORLATIX.ValvaRia.VisualizationDP;
using TORLATIX.ValvaRia.VisualizationDP.SchemaValvaRia;
using ValvaRiaDatabase = TORLATIX.ValvaRia.Database.Database;
using ValvaRiaApp = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.Data;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.ValvaRia.Template.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        /// <summary>
        /// Branches on the exact runtime type (GetType() == typeof), so only SECOBS and NODOBS
        /// records are reordered. Any other record is committed, the grid's cached values are reset
        /// and it is made current again, with no renumbering.
        /// </summary>
        private void ReorderAndRefreshObservationsAfterDistanceOrTimeChange(EntityObject record)
        {
            // One counter is shared by both renumbering branches. It starts at 0 so that the first
            // observation in the new order gets sort order 1.
            int sortOrder = 0;

            if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.SECOBS))
            {
                // W557 Ordering need to take place BEFORE it is saved in the DB!
                SecObservation secObs = m_WCProject.UserDatabase.Cast((SECOBS)record);
                // The owning inspection is found by the primary key of the observation's own
                // inspection. A missing inspection, or one without Data, skips only this
                // pre-commit reorder.
                SecInspection secInsp = m_WCProject.UserDatabase.FindSecInspectionByPK(secObs.Data.SECINSP.INS_PK);
                if (secInsp != null && secInsp.Data != null)
                {
                    secInsp.ReOrderObservations();
                }
            }
            else if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.NODOBS))
            {
                // W557 Ordering need to take place BEFORE it is saved in the DB!
                NodeObservation nodeObs = m_WCProject.UserDatabase.Cast((NODOBS)record);
                NodeInspection nodInsp = m_WCProject.UserDatabase.FindNodeInspectionByPK(nodeObs.Data.NODINSP.INS_PK);
                if (nodInsp != null && nodInsp.Data != null)
                {
                    nodInsp.ReOrderObservations();
                }
            }

            // Persists the edited value and any reorder done above before the renumbering queries
            // below read the entity set.
            m_WCProject.UserDatabase.Commit();
            // Clears this grid's cached values so that computed columns are rebuilt from the
            // committed data.
            grdList.ResetCachedValues();

            if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.SECOBS))
            {
                // Open grids for the parent section and its inspections also show values derived
                // from observations. GetInstance can return null when such a grid is not open,
                // hence the null checks.
                GridContainer gridSec = GetInstance(this.m_WCProject, typeof(TORLATIX.ValvaRia.Data.EF.SECTION), this.ParentForm);
                GridContainer gridSecInsp = GetInstance(this.m_WCProject, typeof(TORLATIX.ValvaRia.Data.EF.SECINSP), this.ParentForm);

                if (gridSec != null)
                {
                    gridSec.ResetCachedValues();
                }
                if (gridSecInsp != null)
                {
                    gridSecInsp.ResetCachedValues();
                }
            }
            else if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.NODOBS))
            {
                GridContainer gridNode = GetInstance(this.m_WCProject, typeof(TORLATIX.ValvaRia.Data.EF.NODE), this.ParentForm);
                GridContainer gridNodeInsp = GetInstance(this.m_WCProject, typeof(TORLATIX.ValvaRia.Data.EF.NODINSP), this.ParentForm);

                if (gridNode != null)
                {
                    gridNode.ResetCachedValues();
                }
                if (gridNodeInsp != null)
                {
                    gridNodeInsp.ResetCachedValues();
                }
            }

            #region "W557 Handling OBS_SortOrder"
            if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.SECOBS))
            {
                {
                    // Renumbers the live observations of the same inspection (OBS_Deleted null) by
                    // distance, then time counter, then the old sort order as a tie-breaker.
                    // Example: A at 3.0, B at 1.5 and C at 1.5 with an earlier time counter than B
                    // become C=1, B=2, A=3.
                    var list = m_WCProject.UserDatabase.Entity.SECOBS
                        .Where(item => item.OBS_Inspection_FK.Equals(((SECOBS)record).OBS_Inspection_FK) && item.OBS_Deleted == null)
                        .OrderBy(item => item.OBS_Distance)
                        .ThenBy(item => item.OBS_TimeCtr)
                        .ThenBy(item => item.OBS_SortOrder)
                    .ToList();

                    foreach (SECOBS obs in list)
                    {
                        sortOrder++;
                        obs.OBS_SortOrder = sortOrder;
                    }
                    m_WCProject.UserDatabase.Commit();

                    //Refresh SECOBS grid View
                    Messaging.SpreadMessage(
                        this,
                        Messages.SECTION_BEFOREELEMENTCHANGE,
                        m_WCProject.UserDatabase.Cast(record)
                        );
                    // Re-reads the same observations ordered by their new sort order and binds
                    // them, so the grid rows match the numbering just saved.
                    var sorted = m_WCProject.UserDatabase.Entity.SECOBS
                        .Where(item => item.OBS_Inspection_FK.Equals(((SECOBS)record).OBS_Inspection_FK) && item.OBS_Deleted == null)
                        .OrderBy(item => item.OBS_SortOrder)
                    .ToArray();
                    
                    SetDataSource(sorted);
                }
            }
            else if (record.GetType() == typeof(TORLATIX.ValvaRia.Data.EF.NODOBS))
            {
                {
                    // Node observations are ordered by OBS_Depth where section observations use
                    // OBS_Distance. Here the message is spread before the commit instead of after
                    // it.
                    var list = m_WCProject.UserDatabase.Entity.NODOBS
                        .Where(item => item.OBS_Inspection_FK.Equals(((NODOBS)record).OBS_Inspection_FK) && item.OBS_Deleted == null)
                        .OrderBy(item => item.OBS_Depth)
                        .ThenBy(item => item.OBS_TimeCtr)
                        .ThenBy(item => item.OBS_SortOrder)
                    .ToList();

                    foreach (NODOBS obs in list)
                    {
                        sortOrder++;
                        obs.OBS_SortOrder = sortOrder;
                    }

                    //Refresh NODOBS grid View
                    Messaging.SpreadMessage(
                        this,
                        Messages.SECTION_BEFOREELEMENTCHANGE,
                        record
                        );
                    m_WCProject.UserDatabase.Commit();

                    var sorted = m_WCProject.UserDatabase.Entity.NODOBS
                        .Where(item => item.OBS_Inspection_FK.Equals(((NODOBS)record).OBS_Inspection_FK) && item.OBS_Deleted == null)
                        .OrderBy(item => item.OBS_SortOrder)
                    .ToArray();
                    
                    SetDataSource(sorted);
                }
            }
            #endregion



            // Set last-current object again
            grdList.CurrentObject = record;
        }

        /// <summary>
        /// Grid request to edit a distance cell. It obtains a new value, applies it to the
        /// observation, then always runs the reorder and refresh when a value was obtained.
        /// </summary>
        private void GridList_RequestSetDistance(
            EntityObject record,
            UniSchemaProperty property,
            object value)
        {
            // In media-playback-only mode, distance cells cannot be edited.
            if (_onEditAllowOnlyMediaPlayback)
                return;

            // When OSD auto distance is on, the user must confirm the overwrite. No is the default
            // button, and answering No leaves the record unchanged.
            if ((Super.OSDAutoDistance)
                && (MessageDialogs.VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "GridList_RequestSetDistance", "Overwrite distance?"),
                    ValvaRiaApp.Application.Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No))
                return;

            // The current cell value is passed in as a decimal?. A null result means no distance
            // was obtained, and nothing is changed or refreshed.
            decimal? distance = Super.GetOSDDistanceOrEnterDistance((decimal?)value);

            if (distance != null)
            {
                if (record is SECOBS)
                {
                    // The bool result is not checked. The reorder and refresh below run whether or
                    // not the distance was accepted.
                    SetNewObservationDistance((SECOBS)record, (decimal)distance);
                }
                else if (record is NODOBS)
                {
                    SetNewObservationDistance((NODOBS)record, (decimal)distance);
                }

                this.ReorderAndRefreshObservationsAfterDistanceOrTimeChange(record);
            }
        }

        /// <summary>
        /// Returns false, without changing anything, when the observation is null, the distance is
        /// unchanged, or the move would pass a neighbour in its continuous defect group. Otherwise
        /// it sets the distance and returns true.
        /// </summary>
        private bool SetNewObservationDistance(SECOBS secObs, decimal distance)
        {
            if ((secObs == null) || (secObs.OBS_Distance == distance))
                return false;

            // The continuous-defect check runs only when both OBS_CD_Code1 and OBS_CD_Code2 are
            // filled in. Other observations can move freely.
            if (!string.IsNullOrWhiteSpace(secObs.OBS_CD_Code2) && !string.IsNullOrWhiteSpace(secObs.OBS_CD_Code1))
            {
                // The defect number is OBS_CD_Code1 without its first character; every live
                // observation whose Code1 has the same defect number is treated as part of the
                // same continuous defect.
                string cdNumber = secObs.OBS_CD_Code1.Substring(1);
                // The group is ordered by OBS_SortOrder, not by distance, and includes the edited
                // observation itself. Neighbours are therefore taken by position in this list.
                List<TORLATIX.ValvaRia.Data.EF.SECOBS> sameDefects = secObs.SECINSP.SECOBS.Where(t => !string.IsNullOrWhiteSpace(t.OBS_CD_Code1)
                    && t.OBS_CD_Code1.Substring(1) == cdNumber && !t.OBS_Deleted.HasValue).OrderBy(t => t.OBS_SortOrder).ToList();
                // A group of one has no neighbour to conflict with.
                if (sameDefects.Count > 1)
                {
                    // With Code2 "1", only increases are checked, against the second group entry.
                    // Decreases are not limited here.
                    if (secObs.OBS_CD_Code2 == "1")
                    {
                        if (distance > secObs.OBS_Distance)
                        {
                            // The neighbour's OBS_Distance must have a value, because .Value
                            // throws InvalidOperationException on null.
                            decimal distAllowed = sameDefects[1].OBS_Distance.Value;
                            // The comparison is strict. Moving exactly onto the neighbour's
                            // distance is allowed, only moving past it is refused.
                            if (distance > distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[1].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                    else if (secObs.OBS_CD_Code2 == "9")
                    {
                        // With Code2 "9", only decreases are checked, against the second-to-last
                        // group entry.
                        if (distance < secObs.OBS_Distance)
                        {
                            decimal distAllowed = sameDefects[sameDefects.Count - 2].OBS_Distance.Value;
                            if (distance < distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[sameDefects.Count - 2].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // For any other Code2 value, the edited observation is bounded by the
                        // entry before it when moving down and by the entry after it when moving
                        // up. Example: group at 2.0, 4.0, 6.0 with the middle one moved to 7.0
                        // gives index 1 and distAllowed 6.0, so the move is refused; moving it to
                        // 6.0 is accepted.
                        int index = sameDefects.IndexOf(secObs);
                        if ((distance < secObs.OBS_Distance) && (index > 0))
                        {
                            decimal distAllowed = sameDefects[index - 1].OBS_Distance.Value;
                            if (distance < distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[index - 1].OBS_SortOrder);
                                return false;
                            }
                        }
                        else if ((distance > secObs.OBS_Distance) && (index < sameDefects.Count - 1))
                        {
                            decimal distAllowed = sameDefects[index + 1].OBS_Distance.Value;
                            if (distance > distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[index + 1].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                }
            }

            // The distance is applied through the observation wrapper, together with the setting
            // that decides whether the section length is updated too. ScanExInteraction then gets
            // the new distance for this observation key.
            m_WCProject.UserDatabase.Cast(secObs).SetDistance(
                distance,
                UISettings.Current.GeneralSettings_AlwaysUpdateSectionLength);
            ScanExInteraction.MoveObservation(secObs.OBS_PK, distance, secObs);
            return true;
        }

        /// <summary>
        /// Same rules as the section overload, using OBS_Depth and the node inspection's
        /// observations. The value is applied with SetDepth, with no section-length setting.
        /// </summary>
        private bool SetNewObservationDistance(NODOBS nodObs, decimal distance)
        {
            if ((nodObs == null) || (nodObs.OBS_Depth == distance))
                return false;

            if (!string.IsNullOrWhiteSpace(nodObs.OBS_CD_Code2) && !string.IsNullOrWhiteSpace(nodObs.OBS_CD_Code1))
            {
                string cdNumber = nodObs.OBS_CD_Code1.Substring(1);
                List<TORLATIX.ValvaRia.Data.EF.NODOBS> sameDefects = nodObs.NODINSP.NODOBS.Where(t => !string.IsNullOrWhiteSpace(t.OBS_CD_Code1)
                    && t.OBS_CD_Code1.Substring(1) == cdNumber && !t.OBS_Deleted.HasValue).OrderBy(t => t.OBS_SortOrder).ToList();
                if (sameDefects.Count > 1)
                {
                    if (nodObs.OBS_CD_Code2 == "1")
                    {
                        if (distance > nodObs.OBS_Depth)
                        {
                            decimal distAllowed = sameDefects[1].OBS_Depth.Value;
                            if (distance > distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[1].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                    else if (nodObs.OBS_CD_Code2 == "9")
                    {
                        if (distance < nodObs.OBS_Depth)
                        {
                            decimal distAllowed = sameDefects[sameDefects.Count - 2].OBS_Depth.Value;
                            if (distance < distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[sameDefects.Count - 2].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        int index = sameDefects.IndexOf(nodObs);
                        if ((distance < nodObs.OBS_Depth) && (index > 0))
                        {
                            decimal distAllowed = sameDefects[index - 1].OBS_Depth.Value;
                            if (distance < distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[index - 1].OBS_SortOrder);
                                return false;
                            }
                        }
                        else if ((distance > nodObs.OBS_Depth) && (index < sameDefects.Count - 1))
                        {
                            decimal distAllowed = sameDefects[index + 1].OBS_Depth.Value;
                            if (distance > distAllowed)
                            {
                                ContDefectConflictMessage(cdNumber, distAllowed, sameDefects[index + 1].OBS_SortOrder);
                                return false;
                            }
                        }
                    }
                }
            }

            m_WCProject.UserDatabase.Cast(nodObs).SetDepth(distance);
            ScanExInteraction.MoveObservation(nodObs.OBS_PK, distance, nodObs);
            return true;
        }

        /// <summary>
        /// Warns the user, with no further effect, that a distance was refused. Placeholders are
        /// {0} defect number, {1} limiting distance with two to four decimals (6 prints as 6.00),
        /// {2} project unit and {3} the conflicting observation's sort order.
        /// </summary>
        private void ContDefectConflictMessage(string cdNumber, decimal distAllowed, int? conflictObsNumber)
        {
            MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "SetNewObservationDistance_ContDefectConflict", "Conflict for continuous defect '{0}'\r\n\r\nThe new distance is in conflict with observation number {3} at {1:0.00##}{2}.\r\n\r\nDistance not modified.",
                cdNumber, distAllowed, m_WCProject.ProjectUnit(), conflictObsNumber), ValvaRiaApp.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Grid request to edit a time counter. After the dialog returns a value, it shares the
        /// reorder and refresh path of distance edits.
        /// </summary>
        private void GridList_RequestSetTime(
            EntityObject record,
            UniSchemaProperty property,
            object value)
        {
            // In media-playback-only mode, time cells cannot be edited.
            if (_onEditAllowOnlyMediaPlayback)
                return;

            DateTime parsedDateTime;
            // The cell value is cast to string, so a non-string value throws InvalidCastException.
            // Text that cannot be parsed falls back to today's date at midnight as the dialog's
            // starting value.
            if (!DateTime.TryParse((string)value, out parsedDateTime))
                parsedDateTime = DateTime.Now.Date;

            // A null result means the dialog gave no time, and nothing is changed.
            string newDateTime = TimeDialog.GetTime(parsedDateTime);

            if (newDateTime == null)
                return;

            // Uses exact type checks like the reorder method. A record of another type is not
            // changed here but is still passed on to the reorder step.
            if (record.GetType() == typeof(SECOBS))
            {
                SECOBS obs = (SECOBS)record;
                m_WCProject.UserDatabase.Cast(obs).SetTimeCtr(newDateTime);
            }
            else if (record.GetType() == typeof(NODOBS))
            {
                NODOBS obs = (NODOBS)record;
                m_WCProject.UserDatabase.Cast(obs).SetTimeCtr(newDateTime);
            }

            this.ReorderAndRefreshObservationsAfterDistanceOrTimeChange(record);
        }

        /// <summary>
        /// Handles a file inserted into a media column of a record. The column decides whether the
        /// file is stored as a video or as a photo.
        /// </summary>
        private void GridList_InsertFile(
            EntityObject record,
            UniSchemaProperty property,
            string file)
        {
            // In media-playback-only mode, files are not inserted.
            if (_onEditAllowOnlyMediaPlayback)
                return;

            // The property name gives the label the file is saved under, and the media kind
            // through the out parameter.
            string videoOrPhotoLabel = GetMMTypeClipPicture(property.Name, out MMTypeClass type);

            switch (type)
            {
                case MMTypeClass.Clip:
                    m_WCProject.SaveNewVideo(record, file, videoOrPhotoLabel);
                    break;

                case MMTypeClass.Picture:
                    m_WCProject.SaveNewPhoto(record, file, videoOrPhotoLabel);
                    break;

                // Columns that are neither clip nor picture columns are ignored, and the cache
                // reset and playback step is skipped.
                default:
                    return;
            }

            // Runs only after a successful save, so the grid and playback show the new file.
            ResetCacheAndPlayBack(record, property, true);
        }

        /// <summary>
        /// Only JOBPOS records are passed to the typed overload for photos. Any other record gets a
        /// new empty list, never null.
        /// </summary>
        private List<VideoContainerPhotoViewModel> GetInspectionPhotoList(EntityObject insp, string baseFolder)
        {
            if (insp is JOBPOS)
                return GetInspectionPhotoList((JOBPOS)insp, baseFolder);

            return new List<VideoContainerPhotoViewModel>();
        }
    }
}
