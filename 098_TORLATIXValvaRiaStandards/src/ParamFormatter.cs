#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using TORLATIX.ValvaRia.Base;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards.UI;
#endregion

namespace TORLATIX.ValvaRia.Standards
{
  /// <summary>
  /// Formats the text of a <see cref="CatalogEntry"/> using the parameters defined at a <see cref="Catalog"/>.
  /// </summary>
  public class ParamFormatter
  {
    #region Variables
    CatalogStyleFlag m_style;
    string m_origText;
    string m_fmtText;
    #endregion

    #region Constructors
    public ParamFormatter(string text)
    {
      m_style = CatalogStyleFlag.Undefined;
      m_origText = "";
      m_fmtText = "";

      m_origText = text;
      m_fmtText = text;
    }

    public ParamFormatter(string text, Catalog catalog)
    {
      m_style = CatalogStyleFlag.Undefined;
      m_origText = "";
      m_fmtText = "";

      m_origText = text;
      m_fmtText = text;
      // The style is set only here. The other constructor leaves it Undefined, so no leading
      // divider is added. A null catalog throws.
      m_style = (CatalogStyleFlag)catalog.Style;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Resets the Formatter.
    /// </summary>
    public void Reset()
    {
    }

    // Beautifies a text string
    // by removing all blankets and comma doubles
    // between placeholders, e.g. "%A" + "" + "%B" + "" + "%C"
    private string Beautify(object text)
    {
      // A null text becomes "".
      string bfyText = string.Concat(text);

      // This is a single pass, so three blanks shrink to two, not one.
      bfyText = bfyText.Replace("  ", " ");
      bfyText = bfyText.Replace(" , , ", " , ");
      bfyText = bfyText.Replace(" ,  , ", " , ");
      bfyText = bfyText.Replace(" , , "," , ");
      bfyText = bfyText.Replace(" , ,  "," , ");
      bfyText = bfyText.Replace(" ,  ,  "," , ");
      bfyText = bfyText.Replace(",, ",", ");
      bfyText = bfyText.Replace(", , "," , ");

      // Trimming also strips the blank before a leading divider, so " | 5mm" at the very start
      // becomes "| 5mm".
      return bfyText.Trim(new char[] { ' ', ',' });
    }

    /// <summary>
    /// Formats the text of a <see cref="CatalogEntry"/> using a <see cref="Param"/>.
    /// </summary>
    /// <param name="param"><see cref="Param"/> object defined at a <see cref="Catalog"/></param>
    /// <param name="value">The value to apply</param>
    /// <param name="addOnValue">The value for a list AddOn</param>
    /// <returns>The formatted text, or the previous formatted text, if <c>param</c> is null or text of a catalog entry is null.</returns>
    public string FormatText(Param param, object value, string addOnValue)
    {
      if ((param != null) && (m_fmtText != null))
      {
        string formatted = "";

        // Add leading " | " if necessary
        if ((m_style & CatalogStyleFlag.StartWithDivider) > 0)
        {
          // The divider is added only for a numeric value or a parameter with a unit, so plain
          // text follows without a bar.
          if ((ValvaRiaStandards.CoreLib.IsNumeric(value)) || (!string.IsNullOrEmpty(param.Unit)))
            formatted = " | ";
        }

        try
        {
          formatted += string.IsNullOrEmpty(param.Prefix) ? "" : " " + param.Prefix;
          // Here DisplayFmt is a whole composite format string and must contain {0}, e.g.
          // "{0:0.0}". The clock methods wrap it as "{0:...}", so there it is only the specifier,
          // e.g. "0.0".
          formatted += !string.IsNullOrEmpty(addOnValue) ? "" : (string.IsNullOrEmpty(param.DisplayFmt) ? (" " + value) : (" " + string.Format(param.DisplayFmt, value)));
          // The list AddOn text and the unit are appended with no blank in between, e.g. value 5
          // and unit "mm" give " 5mm".
          formatted += string.IsNullOrEmpty(addOnValue) ? "" : " " + addOnValue; // add the quantification with parameter format but when having a listAddOn use this value instead 
          formatted += string.IsNullOrEmpty(param.Unit) ? "" : param.Unit;
          formatted += string.IsNullOrEmpty(param.Suffix) ? "" : " " + param.Suffix;
        }
        catch (CatalogError err)
        {
          // Only CatalogError is caught; whatever was appended before the error is still
          // substituted below.
          ValvaRiaStandards.GenerateError("NotExistError", "Format_InvalidParam1", 1, err, new object[0]);
        }

        // Every occurrence of the placeholder is replaced, then the whole text is cleaned again. A
        // null or empty placeholder makes Replace throw.
        m_fmtText = Beautify(m_fmtText.Replace(param.Placeholder, formatted));
      }

      return m_fmtText;
    }

    /// <summary>
    /// Formats the text of a <see cref="CatalogEntry"/> using a <see cref="Param"/>.
    /// </summary>
    /// <param name="param"><see cref="Param"/> object defined at a <see cref="Catalog"/></param>
    /// <param name="value">The value to apply</param>
    ///  <param name="addOnValue">The value for a list AddOn</param>
    /// <returns>The formatted text, or the previous formatted text, if <c>param</c> is null or text of a catalog entry is null. This text overwrites existing string</returns>
    public string FormatText(Param param, object value, string addOnValue, string nonFmtText)
    {
      // This replaces the current formatted text, not the original, so earlier substitutions are
      // lost.
      m_fmtText = nonFmtText;

      return FormatText(param, value, addOnValue);
    }

    /// <summary>
    /// Formats the Text of a Catalog Entry for a check parameter
    /// </summary>
    /// <param name="param">The param object in question</param>
    /// <param name="value">The param value</param>
    /// <returns></returns>
    public string FormatCheck(Param param, object value)
    {
      if ((param != null) && (m_fmtText != null))
      {
        string formatted = "";

        // A check box shows only its prefix when set; when unset, its placeholder is removed.
        if ((param.TypeFlags & ParamTypeFlag.CheckBox) > 0)
        {
          if (ValvaRiaStandards.CoreLib.ToBool(value))
            formatted += param.Prefix;
          else
            formatted = "";
        }
        else
          formatted += param.Prefix + " | " + value;

        m_fmtText = Beautify(m_fmtText.Replace(param.Placeholder, formatted));
      }

      return m_fmtText;
    }

    /// <summary>
    /// Formats the Text of a Catalog Entry for a clock parameter
    /// </summary>
    /// <param name="param1">The clock param object in question</param>
    /// <param name="fromValue">The first clock value</param>
    /// <param name="param2">The second clock param object, or null for a single clock</param>
    /// <param name="toValue">The second clock value</param>
    /// <returns></returns>
    public string FormatClock(Param param1, object fromValue, Param param2, object toValue)
    {
      if ((param1 != null) && (m_fmtText != null))
      {
        // The stored text stays unchanged, while the caller gets an empty string.
        if ((param1.TypeFlags & ParamTypeFlag.Clock) == 0)
          return "";

        string formatted = "";
        // Prefix holds two parts split by ';': part 0 is used for a from-to clock, part 1 for a
        // single clock. A prefix without ';' makes pfx[1] throw, and a null prefix throws here.
        string[] pfx = param1.Prefix.Split(';');

        if (fromValue == null)
        {
          formatted = "";
        }
        else
        {
          // Normalized a single clock
          if (param2 == null)
          {
            string p = pfx[1];
            // A negative value leaves this part out, but the placeholder is still replaced.
            if (ValvaRiaStandards.CoreLib.ToInt(fromValue, 0) >= 0)
            {
              formatted += string.IsNullOrEmpty(p) ? "" : " " + p;
              formatted += string.IsNullOrEmpty(param1.DisplayFmt) ? (" " + fromValue) : (" " + string.Format("{0:" + param1.DisplayFmt + "}", fromValue));
              formatted += string.IsNullOrEmpty(param1.Unit) ? "" : param1.Unit;
              formatted += string.IsNullOrEmpty(param1.Suffix) ? "" : " " + param1.Suffix;
            }
          }
          // Normalized a radial clock
          else
          {
            string p = pfx[0];
            if (ValvaRiaStandards.CoreLib.ToInt(fromValue, 0) >= 0)
            {
              formatted += string.IsNullOrEmpty(p) ? "" : " " + p;
              formatted += string.IsNullOrEmpty(param1.DisplayFmt) ? (" " + fromValue) : (" " + string.Format("{0:" + param1.DisplayFmt + "}", fromValue));
              formatted += string.IsNullOrEmpty(param1.Unit) ? "" : param1.Unit;
              formatted += string.IsNullOrEmpty(param1.Suffix) ? "" : " " + param1.Suffix;
            }
            if (ValvaRiaStandards.CoreLib.ToInt(toValue, 0) >= 0)
            {
              formatted += string.IsNullOrEmpty(param2.Prefix) ? "" : " " + param2.Prefix;
              formatted += string.IsNullOrEmpty(param2.DisplayFmt) ? (" " + toValue) : (" " + string.Format("{0:" + param2.DisplayFmt + "}", toValue));
              formatted += string.IsNullOrEmpty(param2.Unit) ? "" : param2.Unit;
              formatted += string.IsNullOrEmpty(param2.Suffix) ? "" : " " + param2.Suffix;
            }
          }
        }

        m_fmtText = Beautify(m_fmtText.Replace(param1.Placeholder, formatted));
      }

      return m_fmtText;
    }

    /// <summary>
    /// Formats the original text with the given quantification values.
    /// </summary>
    /// <param name="quantList">Quantification values stored at the observation form</param>
    /// <returns></returns>
    public string Format(List<ObsQuantValue> quantList)
    {
      // Reset the preview text to the original one
      m_fmtText = m_origText == null ? "" : m_origText;

      // Format the preview text and replace the placeholders with their values
      foreach (ObsQuantValue qv in quantList)
      {
        // Values not in use keep their placeholders in the text.
        if (qv.InUse)
        {
          switch (qv.QuantType)
          {
            case ObsEntryTypeFlag.AtJoint:
              FormatCheck(qv.Parameter1, qv.OriginalValue);
              break;

            case ObsEntryTypeFlag.Memo:
            case ObsEntryTypeFlag.ContinuousDefect:
            case ObsEntryTypeFlag.Remarks:
            case ObsEntryTypeFlag.Quant1:
            case ObsEntryTypeFlag.Quant2:
            case ObsEntryTypeFlag.Quant3:
            case ObsEntryTypeFlag.Other1:
            case ObsEntryTypeFlag.Other2:
            case ObsEntryTypeFlag.Other3:
            case ObsEntryTypeFlag.Char1:
            case ObsEntryTypeFlag.Char2:
              FormatText(qv.Parameter1, qv.TextValue, qv.ListAddOn != null ? qv.ListAddOn.Text : null);
              break;

            case ObsEntryTypeFlag.Clock:
            case ObsEntryTypeFlag.Clock1:
            case ObsEntryTypeFlag.Clock2:
              // OriginalValue must be a boxed Point, with X as the from value and Y as the to
              // value; any other type throws.
              if (qv.OriginalValue != null)
                FormatClock(qv.Parameter1, ((Point)qv.OriginalValue).X, qv.Parameter2, ((Point)qv.OriginalValue).Y);
              else
                FormatClock(qv.Parameter1, null, qv.Parameter2, null);
              break;
          }
        }
      }

      return m_fmtText;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Original CatalogEntryText, set empty to reset.
    /// </summary>
    public string OriginalText
    {
      get 
      {
        return m_origText;
      }
      set
      {
        // Reset text
        m_origText = m_fmtText = value;
      }
    }

    /// <summary>
    /// Formatted CatalogEntryText
    /// </summary>
    [ReadOnly(true)]
    public string FormattedText
    {
      get
      {
        return m_fmtText;
      }
    }
    #endregion
  }
}
