/*
 * Imports a parsed GAEB90 object into a user database: the GAEB header and award data are written
 * onto the given job, a job variant is created, and each Los, LV and Position becomes a job
 * position row with its own type and level. Every record is committed on its own, and a failed
 * commit is logged and rolled back without stopping the run. An error log covers the whole call,
 * and a process log is added when GAEB data is present. Both logs end with a success or error
 * summary and the duration. The created variant stays available through JobVariant.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.Database.GAEB
{
  /// <summary>
  /// The loggers, counters, timing fields and protocol path used below come from the base classes.
  /// </summary>
  public class GAEB_VX : BaseGAEB, IDisposable
  {
    #region statics

    /// <summary>
    /// Serves both as the source tag in log headers and as the scope for translated progress texts.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.GAEB_VX";

    #endregion

    #region constructors

    public GAEB_VX()
    {
    }

    #endregion
    #region public methods

    public void Dispose()
    {
      base.Dispose();
    }
    /// <summary>
    /// toDatabase must be non-null, since its connector is read before gaeb is checked; a null gaeb
    /// only produces an error log entry. Returns m_errorHappens, the same flag that selects the
    /// "imported with errors" summary.
    /// </summary>
    public bool GAEB_Import(GAEB90 gaeb, UserDatabase toDatabase, Job job, string filePath)
    {
      // Init
      m_errorHappens = false;
      m_numOfElements = 0;
      // Counter and start time are reset on each call, so the logged duration covers only this
      // import.
      m_startTime = DateTime.Now;

      // The error log name is built from the import file's base name plus the process tag; the
      // process log name below follows the same pattern.
      var protocolFile = ErrorLogger.CreateFileName(Path.GetFileNameWithoutExtension(filePath), "GAEB_VX_Import");
      var connectorInfo = toDatabase.Connector.InformationEx;

      var errorLogger = OpenErrorLogger(Path.Combine(m_protocolPath, protocolFile));
      errorLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB_VX[.GAEB_Import()]");
      errorLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
      // Stays null when the job is invalid, so the log header then has no job line.
      String Destination = null;
      if (job.IsValid())
      {
        Destination = "Job name           = " + job.Data.JOB_Key;
      }
      // The database name without its extension labels the destination, followed by the data
      // source and the full name; the process log repeats this header.
      errorLogger.WriteDestinationInfo(Path.GetFileNameWithoutExtension(connectorInfo.DatabaseName), null, connectorInfo.DataSource, connectorInfo.DatabaseName, null, Destination);
      errorLogger.WriteLine();
      errorLogger.WriteTextLine("Process starts at " + m_startTime);
      errorLogger.WriteNewLine();

      // Without GAEB data nothing is written to the database and no process log is opened.
      if (gaeb != null)
      {
        ProgressMessage(Translation.Txt(
            CLASS_NAME, "txtStartGAEB90VX",
            "Starting GAEB90 VX import..."));

        var processFile = ProcessLogger.CreateFileName(Path.GetFileNameWithoutExtension(filePath), "GAEB_VX_Import");

        ProcessLogger processLogger = OpenProcessLogger(Path.Combine(m_protocolPath, processFile), false);
        processLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB_VX[.GAEB_Import()]");
        processLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
        processLogger.WriteDestinationInfo(Path.GetFileNameWithoutExtension(connectorInfo.DatabaseName), null, connectorInfo.DataSource, connectorInfo.DatabaseName, null, Destination);
        processLogger.WriteLine();
        processLogger.WriteTextLine("Process starts at " + m_startTime);
        processLogger.WriteNewLine();

        // Header values overwrite the job's existing ones on every import; e.g. an IssueYear of 90
        // gives the standard text "GAEB90".
        job.Data.JOB_Date = DateTime.Today;
        job.Data.JOB_SystemName = gaeb.LVType;
        job.Data.JOB_Version = CoreLib.ToString(gaeb.Version, 20);
        job.Data.JOB_DefStandard = "GAEB" + gaeb.IssueYear;
        job.Data.JOB_DefUnit = gaeb.CurrencyCode;
        job.Data.JOB_Description = gaeb.Description;

        job.Data.JOB_DefGAEBStandard = gaeb.GAEBStandard;

        if (gaeb._Award != null)
        {
          // Condition texts are joined without a separator, e.g. "A" and "B" give "AB", and they
          // are stored only when non-empty, so an award without conditions leaves an existing memo
          // in place.
          String ConditionDetails = "";
          if (gaeb._Award.Conditions != null)
          {
            foreach (Conditions condition in gaeb._Award.Conditions)
            {
              ConditionDetails += condition.CommonDetails;
            }
          }
          if (!String.IsNullOrEmpty(ConditionDetails))
          {
            job.Data.JOB_ProcessingMemo = CoreLib.ToString(ConditionDetails, 2000);
          }
          job.Data.JOB_Discount1Text = gaeb._Award.CashDiscountDays;
          job.Data.JOB_Discount1Ref = gaeb._Award.CashDiscountPercentage;
          job.Data.JOB_GrossAmount = gaeb._Award.TotalGross;
          // The VAT-included flag is set to 1 whenever award data exists, alongside the gross, VAT
          // and net totals.
          job.Data.JOB_VATIncluded = 1;
          job.Data.JOB_VATRate = gaeb._Award.VatPercentage;
          job.Data.JOB_VATAmount = gaeb._Award.VatAmount;
          job.Data.JOB_NetAmount = gaeb._Award.TotalNet;
        }

        // Found selects an update for a record already in the database and an insert for a new
        // one; the same pattern repeats for the variant and for every position row.
        if (job.Found)
        {
          toDatabase.Update(job, UserDatabase.UpdateOption.CheckFindState);
        }
        else
        {
          toDatabase.Insert(job, UserDatabase.UpdateOption.CheckFindState);
        }

        // If the commit did not execute, the record's state is logged and the database rolled
        // back, and the import goes on with the next record.
        toDatabase.Commit(true);

        if (!toDatabase.CurrentState.Executed)
        {
          errorLogger.WriteObjectState(job, toDatabase.CurrentState);
          toDatabase.Rollback();
        }

        // Numbers level-3 positions across the whole import and is not reset per Los or LV, so two
        // LVs with three positions each give 1 to 6.
        Int32 v3_number = 1;

        // VarianteHeader
        m_jobVariant = toDatabase.NewJobVariant(job.PrimaryKey, gaeb.OfferInfo, "UKN", true);

        // An invalid variant skips every position row and logs an error instead.
        if (m_jobVariant.IsValid())
        {
          m_jobVariant.Data.JV_GAEBStandard = gaeb.GAEBStandard;
          m_jobVariant.Data.JV_Date = gaeb.OfferDate;

          if (m_jobVariant.Found)
          {
            toDatabase.Update(m_jobVariant, UserDatabase.UpdateOption.CheckFindState);
          }
          else
          {
            toDatabase.Insert(m_jobVariant, UserDatabase.UpdateOption.CheckFindState);
          }

          toDatabase.Commit(true);

          // A failed variant commit is logged and rolled back, like the other records.
          if (!toDatabase.CurrentState.Executed)
          {
            errorLogger.WriteObjectState(m_jobVariant, toDatabase.CurrentState);
            toDatabase.Rollback();
          }

          string v1_number;
          // One five-digit key counter serves every position row of this run and advances before
          // each row is requested, even if that row turns out invalid. E.g. a Los "1" with one LV
          // of two positions gives Los 00001, LV 00002, positions 00003 and 00004, and a closing
          // row 00005.
          Int32 jobPositionNumber = 1;
          JobPos jobPos;
          foreach (Los Los in gaeb.LosList)
          {
            // One dot per Los, LV and position shows progress.
            ProgressNumber(".");

            // A Los with item number "--" gets no row and consumes no key number, but its LVs are
            // still imported.
            if (Los.OZ != "--")
            {
              v1_number = (jobPositionNumber++).ToString("00000");
              // Type T01 with level 1 marks a Los row; LVs use T02 with level 2, positions T09
              // with level 3.
              jobPos = toDatabase.NewJobPos(job.PrimaryKey, v1_number, "T01", true);

              if (jobPos.IsValid())
              {
                // Each row is linked to the variant just created.
                jobPos.Data.POS_JobVariant_FK = m_jobVariant.PrimaryKey;
                jobPos.Data.POS_Level = 1;
                jobPos.Data.POS_ItemNo = Los.OZ;
                // The title fills both the first and second text field; the remarks go to the
                // third.
                jobPos.Data.POS_Text1 = Los.Title;
                jobPos.Data.POS_Text2 = Los.Title;
                jobPos.Data.POS_Text3 = Los.Remarks;

                if (jobPos.Found)
                {
                  toDatabase.Update(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }
                else
                {
                  toDatabase.Insert(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }

                toDatabase.Commit(true);

                if (!toDatabase.CurrentState.Executed)
                {
                  errorLogger.WriteObjectState(jobPos, toDatabase.CurrentState);
                  toDatabase.Rollback();
                }
              }
            }

            // Every LV gets a row, even when its Los was skipped.
            foreach (LV lv in Los.LvList)
            {
              ProgressNumber(".");

              v1_number = (jobPositionNumber++).ToString("00000");
              jobPos = toDatabase.NewJobPos(job.PrimaryKey, v1_number, "T02", true);

              if (jobPos.IsValid())
              {
                jobPos.Data.POS_JobVariant_FK = m_jobVariant.PrimaryKey;
                jobPos.Data.POS_Level = 2;
                jobPos.Data.POS_ItemNo = lv.OZ;
                jobPos.Data.POS_Text1 = lv.Title;
                jobPos.Data.POS_Text2 = lv.Title;
                jobPos.Data.POS_Text3 = lv.Remarks;

                if (jobPos.Found)
                {
                  toDatabase.Update(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }
                else
                {
                  toDatabase.Insert(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }

                toDatabase.Commit(true);

                if (!toDatabase.CurrentState.Executed)
                {
                  errorLogger.WriteObjectState(jobPos, toDatabase.CurrentState);
                  toDatabase.Rollback();
                }
              }

              foreach (Position v3 in lv.PosList)
              {
                ProgressNumber(".");

                // A position is skipped only when its item number is "--" and it has no subsets;
                // e.g. OZ "--" with one subset is still written and takes its item number from
                // that subset.
                if (v3.OZ != "--" || (v3.SubsetList != null && v3.SubsetList.Count > 0))
                {
                  v1_number = (jobPositionNumber++).ToString("00000");
                  jobPos = toDatabase.NewJobPos(job.PrimaryKey, v1_number, "T09", true);

                  if (jobPos.IsValid())
                  {
                    jobPos.Data.POS_JobVariant_FK = m_jobVariant.PrimaryKey;
                    jobPos.Data.POS_Level = 3;
                    // Post-increment, so the first position gets POS_Number 1.
                    jobPos.Data.POS_Number = v3_number++;
                    jobPos.Data.POS_ItemNo = v3.OZ;
                    jobPos.Data.POS_Text1 = v3.ShortText;
                    // Without a long text the short text is reused; a long text goes through
                    // CoreLib.ToString with 255, the same helper used with 20 for the version.
                    if (String.IsNullOrEmpty(v3.LongText))
                    {
                      jobPos.Data.POS_Text2 = v3.ShortText;
                    }
                    else
                    {
                      jobPos.Data.POS_Text2 = CoreLib.ToString(v3.LongText, 255);
                    }
                    jobPos.Data.POS_Unit = v3.Unit;
                    jobPos.Data.POS_Price1 = v3.Price;
                    // WorkReport sets the install protocol request flag of the position.
                    jobPos.Data.V_POS_IsInstallProtocolRequested = v3.WorkReport;
                    // Only the first subset is read: it always supplies the quantity, gives the
                    // item number when the position's own is empty or "--", and gives the unit
                    // when the position has none.
                    if (v3.SubsetList != null && v3.SubsetList.Count > 0)
                    {
                      if (String.IsNullOrEmpty(v3.OZ) || v3.OZ == "--")
                      {
                        jobPos.Data.POS_ItemNo = v3.SubsetList[0].OZ;
                      }
                      jobPos.Data.POS_Quantity1 = v3.SubsetList[0].Quantity;
                      if (String.IsNullOrEmpty(v3.Unit))
                      {
                        jobPos.Data.POS_Unit = v3.SubsetList[0].Unit;
                      }
                    }

                    if (jobPos.Found)
                    {
                      toDatabase.Update(jobPos, UserDatabase.UpdateOption.CheckFindState);
                    }
                    else
                    {
                      toDatabase.Insert(jobPos, UserDatabase.UpdateOption.CheckFindState);
                    }

                    toDatabase.Commit(true);

                    if (!toDatabase.CurrentState.Executed)
                    {
                      errorLogger.WriteObjectState(jobPos, toDatabase.CurrentState);
                      toDatabase.Rollback();
                    }
                  }
                }
              }

              // After each LV's positions, a row of type NUL with level 0 closes the LV; it sets
              // no item number or text and is written even for an LV without positions.
              v1_number = (jobPositionNumber++).ToString("00000");
              jobPos = toDatabase.NewJobPos(job.PrimaryKey, v1_number, "NUL", true);

              if (jobPos.IsValid())
              {
                jobPos.Data.POS_JobVariant_FK = m_jobVariant.PrimaryKey;
                jobPos.Data.POS_Level = 0;

                if (jobPos.Found)
                {
                  toDatabase.Update(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }
                else
                {
                  toDatabase.Insert(jobPos, UserDatabase.UpdateOption.CheckFindState);
                }

                toDatabase.Commit(true);

                if (!toDatabase.CurrentState.Executed)
                {
                  if (!toDatabase.CurrentState.Executed)
                  {
                    errorLogger.WriteObjectState(jobPos, toDatabase.CurrentState);
                    toDatabase.Rollback();
                  }
                }
              }
            }
          }

          // Ends the line of progress dots.
          ProgressMessage("...Done\n");

          m_endTime = DateTime.Now;

          // The process log gets the summary here; m_endTime is also used by the error log summary
          // below.
          if (m_errorHappens)
          {
            WriteProcessText("GAEB imported with errors!", true);
          }
          else
          {
            WriteProcessText("GAEB successfully imported!", true);
          }
          WriteProcessText("", true);
          WriteProcessText("", true);
          WriteProcessLine("Process ends at " + m_endTime);
          WriteProcessLine("Duration " + (m_endTime - m_startTime));
          WriteProcessText("", true);
          // Both branches inside the GAEB check close the process log that was opened for them.
          CloseProcessLogger();
        }
        else
        {
          // Invalid variant: no positions were written, and the process log is closed without a
          // summary.
          WriteErrorText("Job and or Job-Variant not initialized!", null);
          m_endTime = DateTime.Now;
          CloseProcessLogger();
        }
      }
      else
      {
        // Null GAEB data: only the end time is recorded, since no process log exists to close.
        WriteErrorText("GAEB object from import not initialized!", null);
        m_endTime = DateTime.Now;
      }
      // The error log gets the same summary on every path that reaches here and is closed before
      // returning.
      if (m_errorHappens)
      {
        WriteErrorText("GAEB imported with errors!", null);
      }
      else
      {
        WriteErrorText("GAEB successfully imported!", null);
      }
      WriteErrorText("", null);
      WriteErrorText("", null);
      WriteErrorLine("Process ends at " + m_endTime);
      WriteErrorLine("Duration " + (m_endTime - m_startTime));
      WriteErrorText("", null);
      CloseErrorLogger();
      return m_errorHappens;
    }
    #endregion
    #region properties

    /// <summary>
    /// Holds the variant created by the most recent import that had GAEB data; null before any such
    /// import.
    /// </summary>
    public JobVariant JobVariant
    {
      get { return m_jobVariant; }
    }

    #endregion
    #region non public members

    JobVariant m_jobVariant;

    #endregion
  }
}
