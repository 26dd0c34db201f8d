/*
 * Runs consistency checks over the catalog DataSet held in CatalogBase, and carries out the
 * deletion and save steps of the catalog editor. CheckParameters, CheckLists and CheckColumns each
 * walk their tables through DataTable.Select, keeping only rows whose deletion column is null.
 * They write each finding to the protocol through WriteProtocoll, report progress through
 * ShowProgress, and return how many findings they counted. CheckParameters uses FindParameter to
 * pull "@" placeholders out of observation texts and compares them, in both directions, with the
 * PARAMX link rows. DeleteLog and DeleteTrash empty the log and trash grids one row at a time;
 * DeleteFinal and DeleteUndo hand cleanup to CatalogDatabase.CleanDatabase. UpdateEditor stamps
 * the catalog, may raise its version, and makes every sub-editor update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Walks class, base code, level-1 extension and level-2 extension rows in sort order, and
        /// adds 1 to the result for each broken placeholder link, each parameter found on a node
        /// that has child extensions, and each class without base codes.
        /// </summary>
        private int CheckParameters()
        {
            int ret = 0;
            try
            {
                string str1, str2, str3, str4, param;
                int lastPos;
                List<string> params1;

                // Check parameter links
                WriteProtocoll("CHECK PARAMETERS...");
                WriteProtocoll("");

                // Loop over all observation classes
                foreach (DataRow rClass in (CatalogBase as DataSet).Tables["CLASS"].Select("(CLASS_Deleted Is Null)", "CLASS_SortOrder"))
                {
                    // Callback progress
                    str1 = "CLASS: " + rClass["CLASS_Item"]?.ToString();
                    ShowProgress(str1, 0);

                    // Set to 1 for each class and raised once a base code is visited. The
                    // end-of-class test only compares it with 2, so in effect it records whether
                    // the class had any live base code.
                    int counterC = 1;
                    // Bit 1 marks the current base code, bit 2 the current level-1 extension and
                    // bit 4 the current level-2 extension. A bit is set when that node's text
                    // holds a placeholder or the node has a live PARAMX link. A child tests its
                    // parent's bit to report "parameter on previous level".
                    int flags = 0;

                    // Loop over all base codes
                    foreach (DataRow rBaseCode in (CatalogBase as DataSet).Tables["BASECODE"].Select("(BC_Class_FK = '" + rClass["CLASS_PK"]?.ToString() + "') AND (BC_Deleted Is Null)", "BC_SortOrder"))
                    {
                        // Callback progress
                        str2 = "---BC: (" + rBaseCode["BC_Code"]?.ToString() + ") - " + rBaseCode["BC_Item"]?.ToString();
                        ShowProgress(str2, 0);

                        counterC = 2;
                        // Cleared for each base code so that parameters of the previous base code
                        // do not mark this one's extensions. Bit 1 is not cleared inside the
                        // extension loops, so it stays valid for all of this base code's children.
                        flags &= ~1;

                        // Find all parameters in obstext
                        params1 = new List<string>();
                        // FindParameter moves lastPos forward on each call, so it must go back to
                        // 0 before each new text is scanned.
                        lastPos = 0;
                        param = FindParameter(rBaseCode["BC_ObsText"]?.ToString(), ref lastPos);
                        // FindParameter returns null when no further "@" remains or the text is
                        // empty. A found placeholder always contains at least the "@", so only
                        // null ends this loop.
                        while (!String.IsNullOrEmpty(param))
                        {
                            // Placeholders are kept with their leading "@". The reverse check
                            // below needs this list. A duplicate placeholder is stored twice,
                            // which is harmless because the list is only used through Contains.
                            params1.Add(param);
                            flags |= 1;
                            // A link counts only if both the PARAMX row and its PARAM part are
                            // undeleted. A placeholder whose only link points to a deleted
                            // parameter is therefore reported as missing.
                            DataRow[] rParamXs = ((this.CatalogBase as DataSet).Tables["PARAMX"].Select("(PARAM_Placeholder = '" + param + "') AND (PX_BaseCode_FK = '" + rBaseCode["BC_PK"]?.ToString() + "') AND (PARAM_Deleted Is Null) AND (PX_Deleted Is Null)"));
                            if (rParamXs == null || rParamXs.Length == 0)
                            {
                                // Error missing param link
                                ret++;
                                // Each finding is written between the path lines of its node,
                                // which are repeated in reverse after the message, and then a
                                // blank line follows. The deeper levels below use the same
                                // bracketing.
                                WriteProtocoll(str1);
                                WriteProtocoll("---$$$ MISSING PARAM x PARAMX RELATION $$$$");
                                WriteProtocoll(str2);
                                WriteProtocoll("---" + param + " -> " + rBaseCode["BC_ObsText"]?.ToString());
                                WriteProtocoll(str1);
                                WriteProtocoll("");
                            }
                            param = FindParameter(rBaseCode["BC_ObsText"]?.ToString(), ref lastPos);
                        }

                        // Reverse direction: every live link of this base code must have its
                        // placeholder in the text. Bit 1 is set here as well, so a base code with
                        // links but no placeholder in its text still counts as having parameters.
                        foreach (DataRow rParamX in (CatalogBase as DataSet).Tables["PARAMX"].Select("(PX_BaseCode_FK = '" + rBaseCode["BC_PK"]?.ToString() + "') AND (PX_Deleted Is Null) AND (PARAM_Deleted Is Null)"))
                        {
                            flags |= 1;
                            param = rParamX["PARAM_Placeholder"]?.ToString() ?? "";
                            // Placeholders starting with "#" need not appear in the text. For
                            // example, a link to "@D1" on a base code whose text lacks "@D1" adds
                            // 1, while a link to "#X" never does.
                            if (!param.StartsWith("#") && !params1.Contains(param))
                            {
                                // Error missing param in obstext
                                ret++;
                                WriteProtocoll(str1);
                                WriteProtocoll("---$$$ MISSING PARAMETER ON OBSTEXT $$$$");
                                WriteProtocoll(str2);
                                WriteProtocoll("---" + param + " -> " + rBaseCode["BC_ObsText"]?.ToString());
                                WriteProtocoll(str1);
                                WriteProtocoll("");
                            }
                        }


                        // Loop over char ext LEVEL 1
                        foreach (DataRow rCharExt1 in (CatalogBase as DataSet).Tables["CHAREXT"].Select("(CE_BaseCode_FK = '" + rBaseCode["BC_PK"]?.ToString() + "') AND (CE_CharExt_REF Is Null) AND (CE_Deleted Is Null)", "CE_SortOrder"))
                        {
                            // Callback progress
                            str3 = "------EXT1: (" + rCharExt1["CE_Code"]?.ToString() + ") - " + rCharExt1["CE_Item"]?.ToString();
                            // Progress is reported for each level-1 extension before its checks,
                            // so a long run shows where it is.
                            ShowProgress(str3, 0);

                            counterC = 3;
                            // Cleared for each level-1 extension so that one sibling's parameters
                            // do not mark the next sibling's level-2 children.
                            flags &= ~2;

                            // Bit 1 still holds from the enclosing base code, so each level-1
                            // extension under a base code with parameters adds 1. For example, a
                            // base code whose text has "@D1" and that has two extensions adds 2
                            // here.
                            if ((flags & 1) != 0)
                            {
                                // Error parameter on top level
                                ret++;
                                WriteProtocoll(str1);
                                WriteProtocoll(str2);
                                WriteProtocoll("------$$$ PARAMETER ON PREVIOUS LEVEL FOUND $$$$");
                                WriteProtocoll(str3);
                                WriteProtocoll(str2);
                                WriteProtocoll(str1);
                                WriteProtocoll("");
                            }

                            // Find all parameters in obstext
                            params1.Clear();
                            lastPos = 0;
                            param = FindParameter(rCharExt1["CE_ObsText"]?.ToString(), ref lastPos);
                            while (!String.IsNullOrEmpty(param))
                            {
                                params1.Add(param);
                                flags |= 2;
                                // Extension links are matched through PX_CharExt_FK instead of the
                                // base code foreign key; the deletion rules are the same.
                                DataRow[] rParamXs = ((this.CatalogBase as DataSet).Tables["PARAMX"].Select("(PARAM_Placeholder = '" + param + "') AND (PX_CharExt_FK = '" + rCharExt1["CE_PK"]?.ToString() + "') AND (PX_Deleted Is Null) AND (PARAM_Deleted Is Null)"));
                                if (rParamXs == null || rParamXs.Length == 0)
                                {
                                    // Error missing param link
                                    ret++;
                                    WriteProtocoll(str1);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("------$$$ MISSING PARAM x PARAMX RELATION $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll("------" + param + " -> " + rCharExt1["CE_ObsText"]?.ToString());
                                    WriteProtocoll(str2);
                                    WriteProtocoll(str1);
                                    WriteProtocoll("");
                                }
                                param = FindParameter(rCharExt1["CE_ObsText"]?.ToString(), ref lastPos);
                            }

                            // Reverse check for the level-1 extension. It also sets bit 2 for
                            // links alone, so the extension's level-2 children are flagged even
                            // when the extension's text has no placeholder.
                            foreach (DataRow rParamX in (CatalogBase as DataSet).Tables["PARAMX"].Select("(PX_CharExt_FK = '" + rCharExt1["CE_PK"]?.ToString() + "') AND (PX_Deleted Is Null) AND (PARAM_Deleted Is Null)"))
                            {
                                flags |= 2;
                                param = rParamX["PARAM_Placeholder"]?.ToString() ?? "";
                                if (!param.StartsWith("#") && !params1.Contains(param))
                                {
                                    // Error missing param in obstext
                                    ret++;
                                    WriteProtocoll(str1);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("------$$$ MISSING PARAMETER ON OBSTEXT $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll("------" + param + " -> " + rCharExt1["CE_ObsText"]?.ToString());
                                    WriteProtocoll(str2);
                                    WriteProtocoll(str1);
                                    WriteProtocoll("");
                                }
                            }

                            // Loop over char ext LEVEL 2
                            foreach (DataRow rCharExt2 in (CatalogBase as DataSet).Tables["CHAREXT"].Select("(CE_CharExt_REF = '" + rCharExt1["CE_PK"]?.ToString() + "') AND (CE_Deleted Is Null)", "CE_SortOrder"))
                            {
                                // Callback progress
                                str4 = "---------EXT2: (" + rCharExt2["CE_Code"]?.ToString() + ") - " + rCharExt2["CE_Item"]?.ToString();
                                // Level-2 extensions are the rows whose CE_CharExt_REF holds the
                                // key of the current level-1 extension.
                                ShowProgress(str4, 0);

                                counterC = 4;
                                flags &= ~4;

                                // Bit 2 comes from the enclosing level-1 extension, so each
                                // level-2 child of an extension with parameters adds 1.
                                if ((flags & 2) != 0)
                                {
                                    // Error parameter on top level
                                    ret++;
                                    WriteProtocoll(str1);
                                    WriteProtocoll(str2);
                                    WriteProtocoll(str3);
                                    WriteProtocoll("---------$$$ PARAMETER ON PREVIOUS LEVEL FOUND $$$$");
                                    WriteProtocoll(str4);
                                    WriteProtocoll(str3);
                                    WriteProtocoll(str2);
                                    WriteProtocoll(str1);
                                    WriteProtocoll("");
                                }

                                // Find all parameters in obstext
                                params1.Clear();
                                lastPos = 0;
                                param = FindParameter(rCharExt2["CE_ObsText"]?.ToString(), ref lastPos);
                                while (!String.IsNullOrEmpty(param))
                                {
                                    params1.Add(param);
                                    flags |= 4;
                                    DataRow[] rParamXs = ((this.CatalogBase as DataSet).Tables["PARAMX"].Select("(PARAM_Placeholder = '" + param + "') AND (PX_CharExt_FK = '" + rCharExt2["CE_PK"]?.ToString() + "') AND (PX_Deleted Is Null) AND (PARAM_Deleted Is Null)"));
                                    if (rParamXs == null || rParamXs.Length == 0)
                                    {
                                        // Error missing param link
                                        ret++;
                                        WriteProtocoll(str1);
                                        WriteProtocoll(str2);
                                        WriteProtocoll(str3);
                                        WriteProtocoll("---------$$$ MISSING PARAM x PARAMX RELATION $$$$");
                                        WriteProtocoll(str4);
                                        WriteProtocoll("---------" + param + " -> " + rCharExt2["CE_ObsText"]?.ToString());
                                        WriteProtocoll(str3);
                                        WriteProtocoll(str2);
                                        WriteProtocoll(str1);
                                        WriteProtocoll("");
                                    }
                                    param = FindParameter(rCharExt2["CE_ObsText"]?.ToString(), ref lastPos);
                                }

                                foreach (DataRow rParamX in (CatalogBase as DataSet).Tables["PARAMX"].Select("(PX_CharExt_FK = '" + rCharExt2["CE_PK"]?.ToString() + "') AND (PX_Deleted Is Null) AND (PARAM_Deleted Is Null)"))
                                {
                                    flags |= 4;
                                    param = rParamX["PARAM_Placeholder"]?.ToString() ?? "";
                                    // Same "#" exemption as on the upper levels.
                                    if (!param.StartsWith("#") && !params1.Contains(param))
                                    {
                                        // Error missing param in obstext
                                        ret++;
                                        WriteProtocoll(str1);
                                        WriteProtocoll(str2);
                                        WriteProtocoll(str3);
                                        WriteProtocoll("---------$$$ MISSING PARAMETER ON OBSTEXT $$$$");
                                        WriteProtocoll(str4);
                                        WriteProtocoll("---------" + param + " -> " + rCharExt2["CE_ObsText"]?.ToString());
                                        WriteProtocoll(str3);
                                        WriteProtocoll(str2);
                                        WriteProtocoll(str1);
                                        WriteProtocoll("");
                                    }
                                }
                            }
                        }
                    }

                    // Error missing child elements
                    if (counterC < 2)
                    {
                        // counterC stays 1 only when the class had no live base code. Extensions
                        // are not counted here.
                        ret++;
                        WriteProtocoll(str1);
                        WriteProtocoll("$$$ NO CHILD ELEMENTS UNDER THIS CLASS $$$$");
                        WriteProtocoll(str1);
                        WriteProtocoll("");
                    }
                }

                // Separator
                WriteProtocoll("");
            }
            catch (Exception exception)
            {
                // An exception ends the whole walk. The returned count still holds the findings
                // made before the failure.
                ShowError(exception, CLASS_NAME, "CheckParameters()");
            }

            return ret;
        }

        private string FindParameter(string obsText, ref int index)
        {
            try
            {
                // Find next placeholder
                if (!string.IsNullOrEmpty(obsText) && index < obsText.Length)
                {
                    int pos, pos1;
                    // pos1 keeps the position of the "@" as the start of the result; pos moves
                    // forward over the name.
                    pos = pos1 = obsText.IndexOf("@", index);
                    // The pre-increment steps past the "@" before the first character is tested.
                    // The loop ends when the text ends, or at once when IndexOf found no "@".
                    while (pos >= 0 && ++pos < obsText.Length)
                    {
                        // All chars after "@" must be alphanumeric
                        if (!obsText.Substring(pos, 1).All(char.IsLetterOrDigit))
                        {
                            // Moves index to the terminating character, which may be the "@" of
                            // a following placeholder, so the next call starts there.
                            index = pos;
                            return obsText.Substring(pos1, pos - pos1);
                        }
                    }
                    // Reached when the name runs to the end of the text, or when no "@" was found
                    // at all (pos1 is -1).
                    if (pos1 >= 0)
                    {
                        // With index at the text length, the next call fails the length test and
                        // returns null.
                        index = obsText.Length;
                        return obsText.Substring(pos1);
                    }
                }
            }
            catch (Exception exception)
            {
                // On an exception the error is shown and null is returned, which ends the caller's
                // scanning loop.
                ShowError(exception, CLASS_NAME, "FindParameter()");
            }

            return null;
        }

        /// <summary>
        /// For each catalog profile in PRO_Format order, checks every live list class and its live
        /// list items, and adds 1 per finding. The list-class query does not use the profile row,
        /// so the same list classes are checked, and counted, once per profile.
        /// </summary>
        private int CheckLists()
        {
            int ret = 0;
            try
            {
                // Check lists
                WriteProtocoll("CHECK LISTS...");
                WriteProtocoll("");

                string str1, str2, str3;
                int counter;
                // Bit field read from LC_TypeFlags. The bits tested here are 2 (translated), 32
                // (internal) and 32768 (rating).
                long typeFlags;

                // Loop over all catalog profiles
                foreach (DataRow rProfile in (CatalogBase as DataSet).Tables["CATPRO"].Select(null, "PRO_Format"))
                {
                    // Write profile
                    str1 = "PROFILE: " + rProfile["PRO_Format"]?.ToString();
                    WriteProtocoll(str1);
                    WriteProtocoll("");

                    // Loop over all lists classes
                    foreach (DataRow rListClass in (CatalogBase as DataSet).Tables["LC"].Select("(LC_Deleted Is Null)", "LC_SortOrder"))
                    {
                        // Callback progress
                        str2 = "LC: " + rListClass["LC_Caption"]?.ToString();
                        ShowProgress(str2, 0);

                        // Stays 1 unless the list class has at least one live item. It is used for
                        // the "no child elements" finding below.
                        counter = 1;
                        // For example, a value of 34 (2 plus 32) runs the item-value check and the
                        // internal-value check but not the operator check.
                        typeFlags = CoreLib.ToLong(rListClass["LC_TypeFlags"], 0);

                        // Loop over all list values
                        foreach (DataRow rListItem in (CatalogBase as DataSet).Tables["LIST"].Select("(LIST_Class_FK = '" + rListClass["LC_PK"]?.ToString() + "') AND (LIST_Deleted Is Null)", "LIST_SortOrder"))
                        {
                            // Callback progress
                            str3 = "---LIST: " + rListItem["LIST_Caption"]?.ToString();
                            ShowProgress(str3, 0);

                            counter = 2;

                            // Check if list is translated
                            if ((typeFlags & 2L) != 0)
                            {
                                // A null or DBNull column gives an empty string here, so a missing
                                // value and an empty value are treated alike.
                                if (String.IsNullOrEmpty(rListItem["LIST_Item"]?.ToString()))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ TRANSLATED LIST ITEM HAS NO ITEM VALUE $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                            }

                            // Check if list is internal
                            if ((typeFlags & 32L) != 0)
                            {
                                if (String.IsNullOrEmpty(rListItem["LIST_Internal"]?.ToString()))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ INTERNAL LIST ITEM HAS NO INTERNAL VALUE $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                            }

                            // Check if list is rating list
                            if ((typeFlags & 32768L) != 0)
                            {
                                if (String.IsNullOrEmpty(rListItem["LIST_Operator"]?.ToString()))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ RATING LIST ITEM HAS NO OPERATOR VALUE $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                            }

                            // Check parameter id
                            if (!String.IsNullOrEmpty(rListItem["LIST_Param_ID"]?.ToString()))
                            {
                                // The item's LIST_Param_ID is matched against PARAM_ID, not the
                                // PARAM key, and only undeleted parameters count.
                                DataRow[] rParams = (CatalogBase as DataSet).Tables["PARAM"].Select("(PARAM_ID = '" + rListItem["LIST_Param_ID"]?.ToString() + "') AND (PARAM_Deleted Is Null)");
                                if (rParams == null || rParams.Length == 0)
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ PARAMETER ID ON LIST ITEM NOT FOUND $$$$");
                                    WriteProtocoll(str3);
                                    WriteProtocoll("---Parameter: " + rListItem["LIST_Param_ID"]?.ToString());
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                            }
                        }

                        // Error missing child elements
                        if (counter < 2)
                        {
                            // Reported when the list class has no live list items.
                            ret++;
                            WriteProtocoll(str2);
                            WriteProtocoll("$$$ NO CHILD ELEMENTS UNDER THIS CLASS $$$$");
                            WriteProtocoll(str2);
                            WriteProtocoll("");
                        }
                    }

                    // Separator
                    WriteProtocoll(str1);
                    WriteProtocoll("");
                    WriteProtocoll("");
                }
            }
            catch (Exception exception)
            {
                ShowError(exception, CLASS_NAME, "CheckLists()");
            }

            return ret;
        }

        /// <summary>
        /// For each catalog profile, checks every live column definition. It checks which of
        /// length, range, steps and precision may or must be set for the column's data type, and
        /// that a list-class reference points to a live list class. Like CheckLists, the column
        /// query does not depend on the profile.
        /// </summary>
        private int CheckColumns()
        {
            int ret = 0;
            try
            {
                // Check columns
                WriteProtocoll("CHECK COLUMNS...");
                WriteProtocoll("");

                string str1, str2, dataType, length, rangeFrom, rangeTo, steps, precision;

                // Loop over all catalog profiles
                foreach (DataRow rProfile in (CatalogBase as DataSet).Tables["CATPRO"].Select(null, "PRO_Format"))
                {
                    // Write profile
                    str1 = "PROFILE: " + rProfile["PRO_Format"]?.ToString();
                    WriteProtocoll(str1);
                    WriteProtocoll("");

                    // Loop over all columns
                    foreach (DataRow rColumn in (CatalogBase as DataSet).Tables["COL"].Select("(COL_Deleted Is Null)", "COL_SortOrder"))
                    {
                        // Callback progress
                        str2 = "COL: " + rColumn["COL_Caption"]?.ToString();
                        ShowProgress(str2, 0);

                        // DBNull.ToString() returns an empty string, so an unset column and an
                        // empty string count the same in the tests below.
                        dataType = rColumn["COL_DataType"]?.ToString() ?? "";
                        length = rColumn["COL_Length"]?.ToString() ?? "";
                        rangeFrom = rColumn["COL_RangeFrom"]?.ToString() ?? "";
                        rangeTo = rColumn["COL_RangeTo"]?.ToString() ?? "";
                        steps = rColumn["COL_Steps"]?.ToString() ?? "";
                        precision = rColumn["COL_Precision"]?.ToString() ?? "";
                        // The match on the type code is case-sensitive. BOL forbids precision, INT
                        // forbids length and precision, DEC forbids length, DAT, TIM and SYS
                        // forbid all five settings, and TXT forbids range, steps and precision.
                        switch (dataType)
                        {
                            case "BOL":
                                if (!String.IsNullOrEmpty(precision))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            case "INT":
                                if (!String.IsNullOrEmpty(length) || !String.IsNullOrEmpty(precision))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            case "DEC":
                                if (!String.IsNullOrEmpty(length))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            case "DAT":
                            case "TIM":
                                if (!String.IsNullOrEmpty(length) || !String.IsNullOrEmpty(rangeFrom) || !String.IsNullOrEmpty(rangeTo) || !String.IsNullOrEmpty(steps) || !String.IsNullOrEmpty(precision))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            case "TXT":
                                if (!String.IsNullOrEmpty(rangeFrom) || !String.IsNullOrEmpty(rangeTo) || !String.IsNullOrEmpty(steps) || !String.IsNullOrEmpty(precision))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                // Independent of the check above, so one TXT column can add 2. For
                                // example, an empty length with precision "2" counts twice.
                                if (String.IsNullOrEmpty(length))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL OR MISSING LENGTH FOR TEXT COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            case "SYS":
                                if (!String.IsNullOrEmpty(length) || !String.IsNullOrEmpty(rangeFrom) || !String.IsNullOrEmpty(rangeTo) || !String.IsNullOrEmpty(steps) || !String.IsNullOrEmpty(precision))
                                {
                                    ret++;
                                    WriteProtocoll(str2);
                                    WriteProtocoll("---$$$ ILLEGAL PARAMETRISATION FOR COLUMN TYPE $$$$");
                                    WriteProtocoll("---DataType: " + dataType + ", Length: ?" + length + ", Range from: ?" + rangeFrom + ", Range to: ?" + rangeTo + ", Steps: ?" + steps + ", Precision: ?" + precision);
                                    WriteProtocoll(str2);
                                    WriteProtocoll("");
                                }
                                break;

                            default:
                                // Also reached for an empty data type, and for a known code
                                // written in another letter case.
                                ret++;
                                WriteProtocoll(str2);
                                WriteProtocoll("---$$$ ILLEGAL OR MISSING DATA TYPE $$$$");
                                WriteProtocoll("---DataType: ?" + dataType);
                                WriteProtocoll(str2);
                                WriteProtocoll("");
                                break;
                        }

                        // Check reference
                        if (!String.IsNullOrEmpty(rColumn["COL_ListClass_REF"]?.ToString() ?? ""))
                        {
                            // The reference is matched against the list class key, and a deleted
                            // list class counts as not found.
                            DataRow[] rListClasses = (CatalogBase as DataSet).Tables["LC"].Select("(LC_PK = '" + rColumn["COL_ListClass_REF"]?.ToString() + "') AND (LC_Deleted Is Null)");
                            if (rListClasses == null || rListClasses.Length == 0)
                            {
                                ret++;
                                WriteProtocoll(str2);
                                WriteProtocoll("---$$$ REFERENCE TO LIST CLASS NOT FOUND $$$$");
                                WriteProtocoll("---Reference-ID: " + rColumn["COL_ListClass_REF"]?.ToString());
                                WriteProtocoll(str2);
                                WriteProtocoll("");
                            }
                        }
                    }

                    // Separator
                    WriteProtocoll(str1);
                    WriteProtocoll("");
                    WriteProtocoll("");
                }
            }
            catch (Exception exception)
            {
                ShowError(exception, CLASS_NAME, "CheckColumns()");
            }

            return ret;
        }

        /// <summary>
        /// Marks every log entry shown in the log grid as deleted in the CATLOG table instead of
        /// removing the row. It returns true when done, and false when either argument is null or
        /// an exception occurs. The catalogDatabase argument is only tested for null.
        /// </summary>
        public bool DeleteLog(CatalogDatabase catalogDatabase)
        {
            // Delete log data
            if (CatalogBase != null && catalogDatabase != null)
            {
                try
                {
                    // Taken once, so every entry deleted in this call gets the same deletion time.
                    DateTime dtNow = DateTime.Now;
                    // The loop always reads grid row 0, and nothing here removes that grid row.
                    // The loop therefore relies on the row leaving the grid once its CATLOG row is
                    // flagged.
                    while (ultraGridLog.Rows.Count > 0)
                    {
                        // Find log entry
                        object pk = ultraGridLog.Rows[0].Cells["L_PK"].Value;
                        DataRow row = ((DataSet)CatalogBase).Tables["CATLOG"].Rows.Find(pk);
                        if (row != null)
                        {
                            // DON'T delete the datarow,
                            // but set a final deleted flag
                            row.BeginEdit();
                            // The row stays in the table, with the time written to L_Deleted; the
                            // null test on deletion columns elsewhere is what hides it.
                            row["L_Deleted"] = dtNow;
                            row["L_TimeStamp"] = editorProfile.TimeStamp();
                            row.EndEdit();
                            // AcceptChanges marks the edited row as unchanged in the DataSet.
                            row.AcceptChanges();
                        }
                    }
                    ((DataSet)CatalogBase).Tables["CATLOG"].AcceptChanges();

                    // Entries already flagged when an exception is swallowed below stay flagged,
                    // even though false is returned.
                    return true;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Deletes each entry shown in the trash grid from the database and then removes its
        /// CATTRASH row from the DataSet, one row at a time. It returns true when done, and false
        /// when an argument is null or any step throws.
        /// </summary>
        public bool DeleteTrash(CatalogDatabase catalogDatabase)
        {
            // Delete trash data
            if (CatalogBase != null && catalogDatabase != null)
            {
                try
                {
                    while (ultraGridTrash.Rows.Count > 0)
                    {
                        // Update database
                        object pk = ultraGridTrash.Rows[0].Cells["T_PK"].Value;
                        // A null key gives new Guid(""), which throws a FormatException. That ends
                        // the loop through the catch, so the method returns false.
                        CatTrash catTrash = catalogDatabase.FindCatalogTrashByPK(new Guid(pk != null ? pk.ToString() : ""));
                        if (BaseObjects.IsFound(catTrash))
                            catalogDatabase.Delete(catTrash);
                        // The commit runs for each entry, so entries processed before a later
                        // failure stay deleted in the database.
                        catalogDatabase.Commit(true);

                        // Update profile
                        DataRow row = ((DataSet)CatalogBase).Tables["CATTRASH"].Rows.Find(pk);
                        // DataRowCollection.Remove takes the row out of the table completely,
                        // unlike the deletion flag used for log entries. Like the log loop, this
                        // loop relies on the grid row going away with it.
                        if (row != null)
                            ((DataSet)CatalogBase).Tables["CATTRASH"].Rows.Remove(row);
                        ((DataSet)CatalogBase).Tables["CATTRASH"].AcceptChanges();
                    }

                    return true;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Runs CatalogDatabase.CleanDatabase with mode 0 on the given connection, and counts a
        /// null return as success. An invalid connection returns false without calling it.
        /// </summary>
        public bool DeleteFinal(ConnectionInfo defaultCatalogInfo)
        {
            bool result = false;
            if (ConnectionInfo.IsValid(defaultCatalogInfo))
            {
                // ShowProgress is attached only for the duration of the cleanup, so progress
                // callbacks raised during it reach this editor. It is detached again afterwards.
                CallBackDispatcher.CallBackDispatcher_ShowProgress += ShowProgress;
                if (CatalogDatabase.CleanDatabase(0, defaultCatalogInfo) == null)
                    result = true;
                CallBackDispatcher.CallBackDispatcher_ShowProgress -= ShowProgress;
            }

            return result;
        }

        /// <summary>
        /// Same as DeleteFinal but with mode 1 and without a progress subscription. An invalid
        /// connection or a non-null result returns false.
        /// </summary>
        public bool DeleteUndo(ConnectionInfo defaultCatalogInfo)
        {
            if (ConnectionInfo.IsValid(defaultCatalogInfo) && CatalogDatabase.CleanDatabase(1, defaultCatalogInfo) == null)
                return true;

            return false;
        }

        /// <summary>
        /// Before saving, stamps today's date into the catalog's update field and, unless quickSave
        /// is set, asks whether to raise the version. It then makes every sub-editor write back its
        /// content.
        /// </summary>
        private void UpdateEditor(bool quickSave)
        {
            // Set update time
            if (m_catalogCols[CAT_UPDATED].Input != null)
                m_catalogCols[CAT_UPDATED].Input.Value = DateTime.Today;

            // Inc version if requested
            if (!quickSave && m_catalogCols[CAT_VERSION].Input != null)
            {
                // The question is only asked when a version input exists. Answering No leaves the
                // version text unchanged, and the sub-editor updates below run either way.
                if (VXMessageBox.Show("Increase the version number?", "Catalog Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    m_catalogCols[CAT_VERSION].Input.Text = CoreLib.IncVersion(m_catalogCols[CAT_VERSION].Input.Text, 0, 0, 1, 0);
            }

            // Update content
            editorCatalog.IsDirty = true;
            editorCatalog.Update();
            editorParamType.Update();
            editorParameter.Update();
            editorCodeType.Update();
            editorProfile.Update();
            editorListClass.Update();
            editorListItem.Update();
            editorDAT.Update();
            editorColumn.Update();
            editorColumnList.Update();
            editorObsClass.Update();
            editorObsBC.Update();
            editorObsExt1.Update();
            editorObsExt2.Update();
            editorObsParam.Update();
            editorScoringClass.Update();
            editorRating.Update();
            editorRatObj.Update();
            editorRatOvr.Update();
            editorRatParam.Update();
        }
    }
}
