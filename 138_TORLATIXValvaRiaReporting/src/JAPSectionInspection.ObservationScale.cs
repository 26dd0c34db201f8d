/*
 * Supplies the inspection report's layout constants and builds its data: it adds typed columns to
 * tables, finds the smallest spacing between observations, turns observation rows into report
 * objects with their media, and picks the drawing scale. CalculateMinDistance reads the three
 * observation tables m_tblObservationsJ, M and L in that order, and each later table can only
 * lower the result. CalculateOptimumScale divides by m_pipeLengthPage, so SetPrintingVariables
 * must run before it. GetObservations queries the user database once per row to fetch that
 * observation's pictures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        #region private Methods

        /// <summary>
        /// Adds one new column with the given name and type; DataColumnCollection.Add throws if the
        /// table already has a column of that name.
        /// </summary>
        private void AddColumnToTable(DataTable tbl, string colName, Type dataType)
        {
            DataColumn _objNewColumn = new DataColumn();
            _objNewColumn.ColumnName = colName;
            _objNewColumn.DataType = dataType;
            tbl.Columns.Add(_objNewColumn);
        }

        /// <summary>
        /// Sets fixed page and drawing values in shared fields that later layout steps read,
        /// including the page pipe length of 202 that CalculateOptimumScale divides by.
        /// </summary>
        private void SetPrintingVariables()
        {
            m_noOfObsOnPage1 = 20;
            m_pipeLengthPage = (decimal)202.00;
            m_obsColumnWidth = 10;

            m_pipeHeight = 10;

            m_nodeWidth = 14.00;
            m_nodeHeight = 14.00;
            m_pipeAreaStartY = 29.00;
            m_pipeAreaHeight = 42.00;
        }

        /// <summary>
        /// Returns the smallest positive gap between neighbouring OJ_Distance values, starting from
        /// 1000. With no rows in any table, 1000 is returned unchanged.
        /// </summary>
        private decimal CalculateMinDistance()
        {
            decimal _minDist = new decimal(1000);
            decimal _dist = new decimal(0);

            // A single J row sets the result to its own distance outright, not through Math.Min,
            // so it can be larger than 1000.
            if (m_tblObservationsJ.Rows.Count == 1)       //only one row within table
            {
                _minDist = Convert.ToDecimal(m_tblObservationsJ.Rows[0]["OJ_Distance"]);
            }
            else
            {
                // Gaps are taken between adjacent rows in table order, so the rows need to be
                // sorted by distance. For example, distances 0, 2.5, 2.5 and 7 give gaps of 2.5, 0
                // and 4.5, and the result is 2.5.
                for (int i = 1; i < m_tblObservationsJ.Rows.Count; i++)
                {
                    _dist = new decimal(0);

                    _dist = Convert.ToDecimal(m_tblObservationsJ.Rows[i]["OJ_Distance"]) - Convert.ToDecimal(m_tblObservationsJ.Rows[i - 1]["OJ_Distance"]);
                    if (_dist > 0 && _dist < _minDist)
                    {
                        _minDist = _dist;
                    }
                }
            }

            // The M table is checked after J and may only lower its result. Only positive gaps
            // count, so repeated distances are ignored.
            if (m_tblObservationsM.Rows.Count == 1)       //only one row within table
            {
                _minDist = Math.Min(_minDist, Convert.ToDecimal(m_tblObservationsM.Rows[0]["OJ_Distance"]));
            }
            else
            {
                for (int i = 1; i < m_tblObservationsM.Rows.Count; i++)
                {
                    _dist = new decimal(0);

                    _dist = Convert.ToDecimal(m_tblObservationsM.Rows[i]["OJ_Distance"].ToString()) - Convert.ToDecimal(m_tblObservationsM.Rows[i - 1]["OJ_Distance"].ToString());
                    if (_dist > 0 && _dist < _minDist)
                    {
                        _minDist = _dist;
                    }
                }
            }

            // The L table is checked last and may only lower what J and M produced.
            if (m_tblObservationsL.Rows.Count == 1)       //only one row within table
            {
                _minDist = Math.Min(_minDist, Convert.ToDecimal(m_tblObservationsL.Rows[0]["OJ_Distance"].ToString()));
            }
            else
            {
                for (int i = 1; i < m_tblObservationsL.Rows.Count; i++)
                {
                    _dist = new decimal(0);

                    _dist = Convert.ToDecimal(m_tblObservationsL.Rows[i]["OJ_Distance"].ToString()) - Convert.ToDecimal(m_tblObservationsL.Rows[i - 1]["OJ_Distance"].ToString());
                    if (_dist > 0 && _dist < _minDist)
                    {
                        _minDist = _dist;
                    }
                }
            }


            return _minDist;
        }

        /// <summary>
        /// Converts every row of the table into a ReportObservation, in row order, and attaches
        /// each observation's media records as pictures.
        /// </summary>
        private List<ReportObservation> GetObservations(DataTable tblObs)
        {
            List<ReportObservation> _observations = new List<ReportObservation>();
            for (int i = 0; i < tblObs.Rows.Count; i++)
            {
                ReportObservation _newObservation = new ReportObservation();

                // The Guid constructor throws on an empty or malformed OJ_PK, and Convert.ToInt32
                // on the next line throws on a non-numeric counter, so one bad row stops the whole
                // conversion.
                _newObservation.ID = new Guid(tblObs.Rows[i]["OJ_PK"].ToString());
                _newObservation.Counter = Convert.ToInt32(tblObs.Rows[i]["OJ_Counter"].ToString());
                // A missing distance becomes 0, so that observation is placed at the start of the
                // pipe.
                if (string.IsNullOrEmpty(tblObs.Rows[i]["OJ_Distance"].ToString()))
                {
                    _newObservation.Distance = new decimal(0);
                }
                else
                {
                    _newObservation.Distance = Convert.ToDecimal(tblObs.Rows[i]["OJ_Distance"]);
                }
                //fill continuous defect field
                _newObservation.CDcode1 = (string.IsNullOrEmpty(tblObs.Rows[i]["OJ_Main_Code"].ToString())) ? "" : tblObs.Rows[i]["OJ_Main_Code"].ToString();

                _newObservation.CDcode2 = (string.IsNullOrEmpty(tblObs.Rows[i]["OJ_Sub_Code"].ToString())) ? "" : tblObs.Rows[i]["OJ_Sub_Code"].ToString();
                
                //for header
                _newObservation.Opcode = tblObs.Rows[i]["OJ_Code"].ToString();

                _newObservation.ObsText = tblObs.Rows[i]["OJ_Observation"].ToString();

                // An empty code type flag defaults to 0. The water level below uses the same
                // default.
                if (string.IsNullOrEmpty(tblObs.Rows[i]["OJ_Code_Type_Flag"].ToString()))
                {
                    _newObservation.CodeTypeFlag = 0;
                }
                else
                {
                    _newObservation.CodeTypeFlag = Convert.ToInt32(tblObs.Rows[i]["OJ_Code_Type_Flag"].ToString());
                }
                _newObservation.MPEGCounter = tblObs.Rows[i]["OJ_MPEG_Counter"].ToString();
                _newObservation.VideoCounter = tblObs.Rows[i]["OJ_Video_Counter"].ToString();
                // Joins the raw main code and sub code with no separator; an empty part simply
                // adds nothing.
                _newObservation.ContinuousDefect = tblObs.Rows[i]["OJ_Main_Code"].ToString() + tblObs.Rows[i]["OJ_Sub_Code"].ToString();

                //fuer Quickview
                _newObservation.Level = tblObs.Rows[i]["OJ_Grade_Level_1"].ToString();
                _newObservation.Rate = tblObs.Rows[i]["OJ_Grade_Level_2"].ToString();
                _newObservation.MaintGrade = tblObs.Rows[i]["OJ_Maint_Grade"].ToString();

                if (tblObs.Rows[i]["OJ_Water_Level"].ToString().Length == 0)
                {
                    _newObservation.WaterLevel = new decimal(0);
                }
                else
                {
                    _newObservation.WaterLevel = Convert.ToDecimal(tblObs.Rows[i]["OJ_Water_Level"].ToString());
                }

                // An empty lateral reference becomes Guid.Empty instead of throwing.
                if (tblObs.Rows[i]["OJ_FK_Lateral"].ToString() == string.Empty)
                    _newObservation.LateralSectionRef = new Guid();
                else
                    _newObservation.LateralSectionRef = new Guid(tblObs.Rows[i]["OJ_FK_Lateral"].ToString());

                _newObservation.ClockPosition1 = tblObs.Rows[i]["OJ_Clock_Position1"].ToString();
                _newObservation.ClockPosition2 = tblObs.Rows[i]["OJ_Clock_Position2"].ToString();


                #region observation pictures

                Guid pk_ojmj = new Guid(tblObs.Rows[i]["OJ_PK"].ToString());

                // Fetches the media records whose OMM__FK_OMJ matches this observation's key. The
                // Guid is written into the filter in its standard hyphenated form.
                TORLATIX.ValvaRia.Data.EF.SECOBSMM[] obj_OMMs = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS(" where OMM__FK_OMJ = '" + pk_ojmj + "'", "", 0, 0);

                List<ReportPicture> _pictures = new List<ReportPicture>();
                foreach (TORLATIX.ValvaRia.Data.EF.SECOBSMM _obsListPhoto in obj_OMMs)
                {
                    ReportPicture _obsReportPicture = new ReportPicture();


                    SecObsMM currentMMSelectedM = GeneralPrintSettings.CommonUserDatabase.Cast(_obsListPhoto);

                    //create ReportRecordPicture
                    _obsReportPicture.ID = currentMMSelectedM.Data.OMM_PK;
                    _obsReportPicture.FilePath = currentMMSelectedM.Data.OMM_FilePath;
                    _obsReportPicture.FileName = currentMMSelectedM.Data.OMM_FileName;
                    _obsReportPicture.FileType = currentMMSelectedM.Data.OMM_FileType;

                    // Each picture gets its own copy of the observation's distance, text and MPEG
                    // counter, so it can be printed apart from its observation.
                    _obsReportPicture.ObsDistance = _newObservation.Distance;
                    _obsReportPicture.ObsText = tblObs.Rows[i]["OJ_Observation"].ToString();
                    _obsReportPicture.ObsTimecode = tblObs.Rows[i]["OJ_MPEG_Counter"].ToString();

                    _pictures.Add(_obsReportPicture);
                }

                // An observation with no media gets an empty list, not null.
                _newObservation.PictureList = _pictures;

                #endregion

                _observations.Add(_newObservation);
            }

            return _observations;
        }

        #endregion
        #region overridden methods
        /// <summary>
        /// calculates the global scale for Split DrawControlPipes 
        /// </summary>
        protected override int CalculateOptimumScale()
        {
            // The first page's length is kept on its own and later pages are tracked as a running
            // maximum. Because the larger of the two is taken afterwards, the result depends only
            // on the longest page range.
            decimal _maxPipeLength = new decimal(0);
            decimal _lastPipeLength = new decimal(0);

            // With no pages both lengths stay 0, and the method returns the minimum scale of 50.
            for (int i = 0; i < m_reportPages.Count; i++)
            {
                if (i == 0)
                {
                    _maxPipeLength = m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart;
                }
                else
                {
                    if (_lastPipeLength < m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart)
                    {
                        _lastPipeLength = m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart;
                    }
                }
            }

            decimal _maxOptScale = new decimal(0);
            // Turns a length into a scale by comparing it with the printable pipe length, rounding
            // up. For example, a range of 30 gives 30 * 1000 / 202 = 148.5, which rounds up to
            // 149. If m_pipeLengthPage were 0, this decimal division would throw
            // DivideByZeroException.
            decimal _maxValue = System.Math.Ceiling(_maxPipeLength * 1000 / m_pipeLengthPage);
            decimal _lastValue = System.Math.Ceiling(_lastPipeLength * 1000 / m_pipeLengthPage);

            if (_maxValue >= _lastValue)
            {
                _maxOptScale = _maxValue;
            }
            else
            {
                _maxOptScale = _lastValue;
            }

            // Sets a lower limit on the scale. A longest range of 5 gives 24.75, which rounds up
            // to 25 and is then raised to 50.
            if (_maxOptScale < 50)
            {
                _maxOptScale = 50;
            }

            return (int)_maxOptScale;
        }

        #endregion
    }
}
