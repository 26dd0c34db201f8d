/*
 * Collects the data for a section inspection report and hands it on as named variables through
 * m_LL.Variables. It also turns database records and observation rows into ReportSection,
 * ReportInspection and ReportObservation objects, each observation carrying its pictures.
 * PrepareContacts, AddVariables (which calls AddScoringVariables) and AddClassColourVariables read
 * shared state: m_generalPrintSettings, m_printOptions, m_inspID, m_tblStat and m_tblClass. These
 * tables must be filled before the methods that read them run. SetPrintingVariables and
 * SetColumnWidth only compute layout fields (pipe lengths, observations per page, graphic origin,
 * column widths) from the print options. ResetObsTable trims m_tblObservations back to
 * EndObsIndex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using combit.ListLabel18;

namespace TORLATIX.ValvaRia.Reporting
{
    partial class SectionInspectionReport
    {
        /// <summary>
        /// Runs once for each of three contact roles, chosen by the switch. For each role it looks
        /// up the contact record stored for inspection m_inspID and that role, and loads the
        /// participant it points to. It then flattens the header table from GetContactHeader into
        /// variables named by the role's prefix, a fixed separator and the column name. Columns are
        /// still registered, with empty values, when no contact exists, so the variable names are
        /// the same either way. It always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool PrepareContacts()
        {
            string sContactType = "";
            string sPrefix = "";
            // The bound of 3 must match the switch cases: sContactType and sPrefix are declared
            // outside the loop, so an index with no case would reuse the previous role's values.
            for (int i = 0; i < 3; i++)
            {

                switch (i)
                {
                    case 0:
                        // report costumer
                        sContactType = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15710);
                        sPrefix = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5948);
                        break;
                    case 1:
                        // client
                        sContactType = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15700);
                        sPrefix = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16406);
                        break;
                    case 2:
                        //World
                        sContactType = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15690);
                        sPrefix = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16434);
                        break;
                }
                // report contacts overwrites database contacts
                DataTable tblContacts = new DataTable();
                // Starts as an empty array, so GetContactHeader receives an empty array rather
                // than null when no contact record is found for this role.
                TORLATIX.ValvaRia.Data.EF.PARTICIPANT[] contackts = new TORLATIX.ValvaRia.Data.EF.PARTICIPANT[0];

                // The filter text is built by concatenation from m_inspID and sContactType, and
                // only the first returned row is used below.
                TORLATIX.ValvaRia.Data.EF.SECPX[] pxrows = m_generalPrintSettings.CommonUserDatabase.SECPXS(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(17560) + m_inspID.ToString() + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(17614) + sContactType + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3434), "", 0, 1);
                TORLATIX.ValvaRia.Data.EF.SECPX secpx;
                if (pxrows.Length > 0)
                {
                    secpx = pxrows[0];
                    contackts = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(15994) + secpx.OPX_Participant_REF + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(3434), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(5888), 0, 1);
                }
                // Replaces the empty table created above; the result may be null, and then no
                // variables are added for this role.
                tblContacts = m_generalPrintSettings.GetContactHeader(sContactType, sPrefix, contackts);
                if (tblContacts != null)
                {
                    if (tblContacts.Rows.Count > 0)
                    {
                        // Only row 0 is read. Example: with prefix P and a column Name, the
                        // variable is P + separator + Name, and its value is row 0's cell as text;
                        // a DBNull cell gives an empty string.
                        for (int j = 0; j < tblContacts.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(sPrefix + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16464) + tblContacts.Columns[j].ColumnName, tblContacts.Rows[0][j].ToString());
                        }
                    }
                    else
                    {
                        // When the header has columns but no rows, each name is still registered
                        // with an empty value.
                        for (int j = 0; j < tblContacts.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(sPrefix + e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16464) + tblContacts.Columns[j].ColumnName, "");
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// First registers six name/value pairs made of fixed strings, then the scoring variables,
        /// then flags copied from m_printOptions. After those come a format flag, the demo-mode
        /// flag, and two paths built under CommonDataRoot and ProjectRootFolder.
        /// AddScoringVariables reads m_tblStat, so that table must be ready before this runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddVariables()
        {
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19262), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19298));

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19316), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19354));

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19374), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19426));

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19460), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19514));

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19550), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19628));

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19700), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19748));
            
            AddScoringVariables();
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19778), m_printOptions.printPictureName);
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19854), m_printOptions.printObsremarks);
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19922), m_printOptions.printGrade);

            // The value stored is the inverse of printA4: true for the non-A4 format, false for
            // A4.
            if (!m_printOptions.printA4)
            {
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16788), true);
            }
            else
            {
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16788), false);
            }

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(19986), m_printOptions.printSmallPictures);
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16754), m_generalPrintSettings.IsDemoMode);

            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16854), Path.Combine(m_generalPrintSettings.CommonDataRoot, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(8734), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16938)));
            // Both paths end in the same final segment but start from different roots, so the two
            // variables differ only in their base folder and middle segment.
            m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16950), Path.Combine(m_generalPrintSettings.ProjectRootFolder, e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(9152), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(16938)));

        }

        /// <summary>
        /// Walks m_tblObservations from the last row down and deletes every row whose index is
        /// above EndObsIndex. It stops at the first index that is not. Example: 10 rows and
        /// EndObsIndex 6 remove rows 9, 8 and 7, leaving 7. When EndObsIndex is at least Count - 1,
        /// nothing is removed. When it is negative, every row goes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetObsTable()
        {
            // Going backwards keeps the indexes of the rows still to be checked valid while rows
            // are removed behind them.
            for (int i = m_tblObservations.Rows.Count-1; i >= 0; i--)
            {
                if (i > EndObsIndex)
                {
                        m_tblObservations.Rows[i].Delete();
                        // Delete only marks an existing row as deleted. AcceptChanges then removes
                        // it from Rows, so Count and the indexes shrink for real before the next
                        // step.
                        m_tblObservations.AcceptChanges();
                }
                else
                {
                    return;
                }
            }
        }


        /// <summary>
        /// Turns the first row of m_tblStat into variables named by a fixed prefix plus the column
        /// name. With no rows, each column name gets an empty value; with a null table, nothing is
        /// added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddScoringVariables()
        {
            if (m_tblStat != null)
            {
                if (m_tblStat.Rows.Count > 0)
                {
                    for (int i = 0; i < m_tblStat.Columns.Count; i++)
                    {
                        m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20064) + m_tblStat.Columns[i].ColumnName, m_tblStat.Rows[0][i].ToString());
                    }
                }
                else
                {
                    for (int i = 0; i < m_tblStat.Columns.Count; i++)
                    {
                        m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20064) + m_tblStat.Columns[i].ColumnName, "");
                    }
                }
            }

        }


        /// <summary>
        /// Always registers the same five fixed variables with value 0. Then, for each row of
        /// m_tblClass, it adds a variable whose name is a fixed prefix plus one column's value,
        /// holding another column's value. m_tblClass must not be null, because Rows is read
        /// without a check. With no rows, only the five zero variables are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddClassColourVariables()
        {
            if (m_tblClass.Rows.Count > 0)
            {
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20084), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20116), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20148), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20180), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20212), 0);
                for (int i = 0; i < m_tblClass.Rows.Count; i++)
                {
                    m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20244) + m_tblClass.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(8620)], m_tblClass.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(8688)]);
                }
            }
            else
            {
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20084), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20116), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20148), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20180), 0);     
                m_LL.Variables.Add(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20212), 0);
            }
        }

        /// <summary>
        /// Returns a ReportSection for m_secID. It stays at its default values when FindSectionByPK
        /// gives an object that IsValid rejects. Each nullable field falls back separately: a
        /// missing length, sort order or flow direction becomes 0, and a missing node reference
        /// becomes the all-zero Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ReportSection GetSection()
        {
            ReportSection reportSection = new ReportSection();
            TORLATIX.ValvaRia.Business.Section section = m_generalPrintSettings.CommonUserDatabase.FindSectionByPK(m_secID);
            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(section))
            {
                reportSection.SectionID = section.Data.OBJ_PK;
                reportSection.Length = (!section.Data.OBJ_Length.HasValue) ? 0 : section.Data.OBJ_Length.Value;
                reportSection.Counter = (!section.Data.OBJ_SortOrder.HasValue) ? 0 : section.Data.OBJ_SortOrder.Value;
                // new Guid() is Guid.Empty, so a section without a start or end node gets the
                // empty Guid rather than a null value.
                reportSection.StartNodeREF = (section.Data.OBJ_FromNode_REF.HasValue) ? section.Data.OBJ_FromNode_REF.Value : new Guid();
                reportSection.EndNodeREF = (section.Data.OBJ_ToNode_REF.HasValue) ? section.Data.OBJ_ToNode_REF.Value : new Guid();
                reportSection.FlowDir = (!section.Data.OBJ_FlowDir.HasValue) ? 0 : section.Data.OBJ_FlowDir.Value;
            }
            return reportSection;
        }

        /// <summary>
        /// Builds a ReportInspection for m_inspID in the same way as GetSection. It is left at its
        /// defaults when the inspection is not valid, and a null direction or inspected length
        /// becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ReportInspection GetInspection()
        {
            ReportInspection reportInspection = new ReportInspection();
            TORLATIX.ValvaRia.Business.SecInspection inspection = m_generalPrintSettings.CommonUserDatabase.FindSecInspectionByPK(m_inspID);
            if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(inspection))
            {
                reportInspection.InspectionID = inspection.Data.INS_PK;
                reportInspection.InspectionDir = (!inspection.Data.INS_InspectionDir.HasValue) ? 0 : inspection.Data.INS_InspectionDir.Value;
                reportInspection.InspectedLength = (!inspection.Data.INS_InspectedLength.HasValue) ? 0: inspection.Data.INS_InspectedLength.Value;
                // A null template reference falls back to the default value, like the other fields.
                reportInspection.TemplatePK = inspection.Data.INS_Template_REF.GetValueOrDefault();
                
            }
            return reportInspection;
        }

        /// <summary>
        /// Produces one ReportObservation per row of tblObs, in row order. Each one carries zero,
        /// one or two ReportPicture entries, one for each of two picture types whose key cell is
        /// not blank. The ID cell must hold Guid text and the counter cell an integer string;
        /// otherwise the Guid constructor or Convert.ToInt32 throws and no list is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<ReportObservation> GetObservations(DataTable tblObs)
        {
            List<ReportObservation> observations = new List<ReportObservation>();
            for (int i = 0; i < tblObs.Rows.Count; i++)
            {
                ReportObservation observation = new ReportObservation();
                observation.ID = new Guid(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(18432)].ToString());
                observation.Counter = Convert.ToInt32(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(18622)].ToString());
                // An empty distance cell, which also covers DBNull, maps to 0. Any other text must
                // convert to a decimal.
                if (string.IsNullOrEmpty(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20274)].ToString()))
                {
                    observation.Distance = 0;
                }
                else
                {
                    observation.Distance = Convert.ToDecimal(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20274)]);
                }
                observation.CDcode1 = string.IsNullOrEmpty(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20302)].ToString()) ? "" : tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20302)].ToString();
                observation.Opcode = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20330)].ToString();
                observation.ObsText = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20354)].ToString();
                // An empty flag cell, including DBNull, gives 0; any other value must parse as an
                // integer.
                if (string.IsNullOrEmpty(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20388)].ToString()))
                {
                    observation.CodeTypeFlag = 0;
                }
                else
                {
                    observation.CodeTypeFlag = Convert.ToInt32(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20388)].ToString());
                }

                observation.MPEGCounter = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20426)].ToString();
                observation.VideoCounter = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20452)].ToString();
                // Concatenates the same cell read into CDcode1 with a second column's text, with
                // no separator between them.
                observation.ContinuousDefect = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20302)].ToString() + tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20480)].ToString();
                // Level, Rate and MaintGrade all receive one fixed string, and WaterLevel is
                // always 0; none of them is read from the row.
                observation.Level = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20508);
                // currently unknonwn type
                observation.Rate = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20508);
                // currently unknonwn type
                observation.MaintGrade = e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20508);
                // unknonwn type
                observation.WaterLevel = 0;
                observation.ClockPosition1 = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20514)].ToString();
                observation.ClockPosition2 = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20544)].ToString();
                Guid obsId = new Guid(tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(18432)].ToString());

                List<ReportPicture> pictureList = new List<ReportPicture>();
                // The two type strings are formatted into the names of a key column and a
                // file-name column. Those columns must exist in tblObs, or the DataRow indexer
                // throws.
                foreach (string type in new string[] { e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20574), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20586) })
                {
                    
                    string searchStr = string.Format(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20598), type);
                    string filenameStr = string.Format(e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20624), type);
                    // A blank or whitespace-only key means this observation has no picture of this
                    // type, so no entry is created.
                    if (string.IsNullOrWhiteSpace(tblObs.Rows[i][searchStr].ToString()))
                    {
                        continue;
                    }
                    ReportPicture pic = new ReportPicture();
                    pic.Key = tblObs.Rows[i][searchStr].ToString();
                    // Every picture gets the same folder under ProjectRootFolder; only FileName
                    // differs per picture.
                    pic.FilePath = Path.Combine( m_generalPrintSettings.ProjectRootFolder , e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20652), e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20670));
                    pic.FileName = tblObs.Rows[i][filenameStr].ToString();
                    // Uses the distance already parsed above, so a blank distance cell shows as 0
                    // on the picture too.
                    pic.ObsDistance = observation.Distance;
                    pic.ObsText = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20354)].ToString();
                    
                    // Chooses between the same two columns copied into VideoCounter and
                    // MPEGCounter: when printTimecodeMPEG is set, the picture shows the
                    // MPEGCounter value, otherwise the VideoCounter value.
                    if (!m_printOptions.printTimecodeMPEG)
                    {
                        pic.ObsTimecode = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20452)].ToString();
                    }
                    else
                    {
                        pic.ObsTimecode = tblObs.Rows[i][e9CfQtWSpHKQRefoYV.e8Q9fCe5Zu4VSjVMpx.e3XFFWhjQ(20426)].ToString();
                    }
                    pictureList.Add(pic);
                }
                observation.PictureList = pictureList;
                observations.Add(observation);
            }
            return observations;

        }

        /// <summary>
        /// Sets the page-layout fields from printA4. These are the pipe length on the first and
        /// later pages, the observations per page, and the pipe graphic origin. m_threeLinesObs is
        /// set to true first, so the counts come from the three-line values: 14 and 19 on A4, 12
        /// and 17 otherwise. The line spacing is 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPrintingVariables()
        {
            m_threeLinesObs = true;

            if (m_printOptions.printA4)
            {
                // On A4 the first page gets pipe length 125 and later pages 170; the first page
                // also takes fewer observations than the pages after it.
                m_pipeLengthPage1 = 125;
                m_pipeLengthPageN = 170;
                if (m_threeLinesObs)
                {
                    m_noOfObsOnPage1 = 14;
                    m_noOfObsOnPageN = 19;
                }
                else
                {
                    m_noOfObsOnPage1 = 20;
                    m_noOfObsOnPageN = 26;
                }
                // The origin is the same in both formats. Example: StartX 10 gives centre 25 and
                // start 23.75, because the start is 1.25 left of the centre. The first page starts
                // 108 below StartY and later pages start 58 below it.
                m_pipeGraphicCentreX = (decimal)(m_generalPrintSettings.StartX + 15);
                m_pipeGraphicStartX = (decimal)(m_generalPrintSettings.StartX + 15 - 1.25);
                m_pipeGraphicStartY1 = (decimal)(m_generalPrintSettings.StartY + 108);
                m_pipeGraphicStartYN = (decimal)(m_generalPrintSettings.StartY + 58);
            }
            else
            {
                // A5
                m_pipeLengthPage1 = 108;
                m_pipeLengthPageN = 152;
                if (m_threeLinesObs)
                {
                    m_noOfObsOnPage1 = 12;
                    m_noOfObsOnPageN = 17;
                }
                else
                {
                    m_noOfObsOnPage1 = 18;
                    m_noOfObsOnPageN = 24;
                }
                m_pipeGraphicCentreX = (decimal)(m_generalPrintSettings.StartX + 15);
                m_pipeGraphicStartX = (decimal)(m_generalPrintSettings.StartX + 15 - 1.25);
                m_pipeGraphicStartY1 = (decimal)(m_generalPrintSettings.StartY + 108);
                m_pipeGraphicStartYN = (decimal)(m_generalPrintSettings.StartY + 58);
            }
            if (m_threeLinesObs)
            {
                m_obsLineSpaceMM = 10;
            }
            else
            {
                m_obsLineSpaceMM = 7;
            }
        }

        /// <summary>
        /// Sets fixed column widths first. The opcode width depends on printGroutFormat and the
        /// text width on printSmallPictures. Then the four flags are matched against every
        /// combination. In each one, the hidden columns are set to 0 and the text and photo columns
        /// are widened. In small-picture mode the flags are ignored, and the photo and timecode
        /// columns are simply dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetColumnWidth(bool printCode, bool printGrade, bool printTimecode, bool printPicture)
        {
            m_colWidthLeftOffset = 7;
            m_colWidthScale = 16;
            m_colWidthPos = 17;
            m_colWidthCD = 8;
            
            if ( m_printOptions.printGroutFormat)
            {
                m_colWidthOpcode = 6;
            }
            else
            {
                m_colWidthOpcode = 15;
            }

            // Small pictures start the text column at 62 instead of 73; the branches below only
            // adjust the 73 case.
            if (m_printOptions.printSmallPictures)
            {
                m_colWidthObsText = 62;
            }
            else
            {
                m_colWidthObsText = 73;
            }

            m_colWidthTimecode = 14;
            
            m_colWidthPhoto = 14;
            
            m_colWidthGrade = 14;

            // Here the grade and opcode widths keep their defaults, and the photo and timecode
            // columns are 0 whatever the flags say.
            if (m_printOptions.printSmallPictures)
            {
                // no mpg columns here
                m_colWidthPhoto = 0;
                m_colWidthTimecode = 0;
            }
            else
            {
                // The branches cover 15 of the 16 flag combinations; only all four true reaches
                // the final else and keeps every default. Example: code, grade and timecode shown
                // with no picture gives text 73 + 14 = 87 and photo 0.
                if (printCode && printGrade && printTimecode && !printPicture)
                {
                    m_colWidthObsText += 14;
                    m_colWidthPhoto = 0;
                }
                else if (printCode && printGrade && !printTimecode && printPicture)
                {
                    m_colWidthTimecode = 0;
                    m_colWidthObsText += 7;
                    m_colWidthPhoto += 7;
                }
                else if (printCode && !printGrade && printTimecode && printPicture)
                {
                    m_colWidthGrade = 0;
                    m_colWidthObsText += 7;
                    m_colWidthPhoto += 7;
                }
                else if (!printCode && printGrade && printTimecode && printPicture)
                {
                    m_colWidthOpcode = 0;
                    m_colWidthObsText += 5;
                    m_colWidthPhoto += 5;
                }
                else if (!printCode && !printGrade && printTimecode && printPicture)
                {
                    // Example: only timecode and picture shown gives opcode 0, grade 0, text 83
                    // and photo 28.
                    m_colWidthOpcode = 0;
                    m_colWidthGrade = 0;
                    m_colWidthObsText += 10;
                    m_colWidthPhoto += 14;
                }
                else if (!printCode && printGrade && !printTimecode && printPicture)
                {
                    m_colWidthOpcode = 0;
                    m_colWidthTimecode = 0;
                    m_colWidthObsText += 10;
                    m_colWidthPhoto += 14;
                }
                else if (!printCode && printGrade && printTimecode && !printPicture)
                {
                    m_colWidthOpcode = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 24;
                }
                else if (printCode && !printGrade && !printTimecode && printPicture)
                {
                    m_colWidthGrade = 0;
                    m_colWidthTimecode = 0;
                    m_colWidthObsText += 14;
                    m_colWidthPhoto += 14;
                }
                else if (printCode && !printGrade && printTimecode && !printPicture)
                {
                    m_colWidthGrade = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 24;
                }
                else if (printCode && printGrade && !printTimecode && !printPicture)
                {
                    m_colWidthTimecode = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 24;
                }
                else if (!printCode && !printGrade && !printTimecode && printPicture)
                {
                    // With only the picture shown, three columns go to 0, text becomes 93 and
                    // photo 28.
                    m_colWidthOpcode = 0;
                    m_colWidthGrade = 0;
                    m_colWidthTimecode = 0;
                    m_colWidthObsText += 20;
                    m_colWidthPhoto += 14;
                }
                // hide photo
                else if (printCode && !printGrade && !printTimecode && !printPicture)
                {
                    // With only the code column kept, text grows to 73 + 42 = 115.
                    m_colWidthTimecode = 0;
                    m_colWidthGrade = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 42;
                }
                else if (!printCode && printGrade && !printTimecode && !printPicture)
                {
                    m_colWidthOpcode = 0;
                    m_colWidthTimecode = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 34;
                }
                else if (!printCode && !printGrade && printTimecode && !printPicture)
                {
                    m_colWidthOpcode = 0;
                    m_colWidthGrade = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 34;
                }
                else if (!printCode && !printGrade && !printTimecode && !printPicture)
                {
                    // With nothing optional shown, all four optional widths are 0 and text becomes
                    // 73 + 48 = 121.
                    m_colWidthOpcode = 0;
                    m_colWidthGrade = 0;
                    m_colWidthTimecode = 0;
                    m_colWidthPhoto = 0;
                    m_colWidthObsText += 48;
                }
                else
                {
                    // all displayed
                }
            }
        }



    }
}
