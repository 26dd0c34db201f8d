/*
 * Writes a text export for an invoice: a header line with the project key, comment lines naming
 * the job and variant, lines built from each row of a supplied DataTable, and a closing "99" line.
 * HandlePos turns rows into comment, sum or price lines and carries option and row-type counters
 * from one row to the next.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using System;
using System.Data;
using System.IO;

namespace TORLATIX.ValvaRia.Database.GAEB
{
  public class VX_REB : BaseREB
  {
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.VX_REB";

    public VX_REB()
    {
    }
    #region public methods
    /// <summary>
    /// Returns true on error: a null database or an invalid project, job or variant stops before
    /// the file is touched and sets the error flag.
    /// </summary>
    public bool REB_ExportForInvoice(UserDatabase fromDatabase, Guid currentJob, Guid currentVariant, DataTable fromTable, string toFilePath)
    {
      m_errorHappens = false;
      m_numOfElements = 0;
      if (fromDatabase == null)
      {
        m_errorHappens = true;
        return true;
      }

      ProgressMessage(Translation.Txt(
            CLASS_NAME, "txtStartVXREB",
            "Starting VX REB export..."));

      Project project = fromDatabase.CurrentProject();
      Job job = fromDatabase.FindJobByPK(currentJob);
      JobVariant variant = fromDatabase.FindJobVariantByPK(currentVariant);
      if (
          !project.IsValid() ||
          !job.IsValid() ||
          !variant.IsValid()
         )
      {
        m_errorHappens = true;
        return true;
      }

      CoreLib.DeleteFile(toFilePath);

      using (StreamWriter writer = File.CreateText(toFilePath))
      {
        string resultLine;

        resultLine = CoreLib.ToString("00 " + project.Data.PRJ_Key, 80);
        writer.WriteLine(resultLine);

        // Job and variant go out as comment lines with position 00000000 in option 1, sub-option
        // A.
        resultLine = Format11LineComment("00000000", job.Data.JOB_Key, 1, 'A', 0);
        writer.WriteLine(resultLine);

        resultLine = Format11LineComment("00000000", variant.Data.JV_Key, 1, 'A', 1);
        writer.WriteLine(resultLine);

        // fromTable must provide the columns LV-Pos, LV-Kurztext, RE-Menge, EP, RE-GP and Nr.
        HandlePos(fromTable.Rows, writer);

        resultLine = "99";
        writer.WriteLine(resultLine);
        writer.Close();

        ProgressMessage("...Done\n");
      }

      return m_errorHappens;
    }
    void HandlePos(DataRowCollection rows, StreamWriter writer)
    {
      string v1_number = string.Empty;
      string blocktext = string.Empty;
      string blocktextPrev = string.Empty;
      Int32 conversion;
      object v_menge;
      object v_eprice;
      object v_gesamtpreis;

      // These start values continue the header: option 1 as used for the job and variant lines,
      // and row type 2 after their types 0 and 1.
      Int32 optionID = 1;
      char subOptionID = 'A';
      Int32 currentRowType = 2;

      string resultLine;

      foreach (DataRow row in rows)
      {
        // Dots are removed and the last eight characters of the zero-padded text are kept, e.g.
        // "01.02.0030" gives "01020030"; a DBNull position gives "00000000".
        v1_number = ("00000000" + row["LV-Pos"]?.ToString()).Replace(".", "");
        v1_number = v1_number.Substring(v1_number.Length - 8);

        // An empty title becomes the marker "<missing title>", which the sum case checks; line
        // breaks become spaces so that the text stays on one line.
        blocktext = row["LV-Kurztext"]?.ToString() ?? "";
        if (string.IsNullOrEmpty(blocktext))
        {
          blocktext = "<missing title>";
        }
        else
        {
          blocktext = blocktext.Replace("\n", " ");
        }

        v_menge = row["RE-Menge"];
        v_eprice = row["EP"];
        v_gesamtpreis = row["RE-GP"];
        // DBNull in Nr keeps the current option, and any other value must parse as an integer. A
        // changed option restarts the sub-option at A and the row type at 1.
        conversion = (row["Nr"] == DBNull.Value) ? optionID : int.Parse(row["Nr"].ToString());

        if(optionID != conversion)
        {
          optionID = conversion;
          subOptionID = 'A';
          currentRowType = 1;
        }

        // Three cases: a position with no quantity, price or total writes only a comment line with
        // its text; a row without a position but with a real title and only a total writes a sum
        // line marked Z that points at the previous row's position number; a position with a
        // non-zero total writes a comment line followed by a price line with a blank marker. Each
        // line written takes the next row type.
        if (
            row["LV-Pos"] != DBNull.Value &&
            v_menge == DBNull.Value && v_eprice == DBNull.Value && v_gesamtpreis == DBNull.Value
          )
        {
          // Ausgabe Langtext ist Kommentar
          resultLine = Format11LineComment(
                  v1_number,
                  blocktext,
                  optionID,
                  subOptionID,
                  currentRowType++
                  );
          writer.WriteLine(resultLine);
        }
        else if (
            row["LV-Pos"] == DBNull.Value && blocktext != "<missing title>" &&
            v_menge == DBNull.Value && v_eprice == DBNull.Value && v_gesamtpreis != DBNull.Value
          )
        {
          // Ausgabe Gesamtpreis des Blocks in der naechsten Spalte, in der der naechste Summenblock steht
          resultLine = Format11Line(
                  blocktextPrev,
                  "Z",
                  string.Format("{0:0.00}", v_gesamtpreis) + "=",
                  optionID,
                  subOptionID,
                  currentRowType++
                  );
          // The total is written with two decimals and "=", e.g. 1234.5 as "1234.50=", using the
          // current culture's decimal separator.
          writer.WriteLine(resultLine);
        }
        else if (
            row["LV-Pos"] != DBNull.Value && CoreLib.ToDecimal(v_gesamtpreis, 4, 0M) != 0M
          )
        {
          // einfügen der Langtextzeile
          resultLine = Format11LineComment(
                  v1_number,
                  blocktext,
                  optionID,
                  subOptionID,
                  currentRowType++
                  );
          writer.WriteLine(resultLine);

          resultLine = Format11Line(
                  v1_number,
                  " ",
                  string.Format("{0:0.00}", v_gesamtpreis) + "=",
                  optionID,
                  subOptionID,
                  currentRowType++
                  );
          // Row type advances again, so the comment and price lines of one position carry
          // consecutive values.
          writer.WriteLine(resultLine);
        }

        if (subOptionID > 'Z')
        {
          subOptionID = 'A';
        }

        // Every row is counted, including rows that match no case and write nothing.
        m_numOfElements++;

        // Remembers this row's position number for a following sum line; a sum row itself leaves
        // "00000000" here.
        blocktextPrev = v1_number;
        ProgressMessage(".");
      }
    }

    #endregion

  }
}
