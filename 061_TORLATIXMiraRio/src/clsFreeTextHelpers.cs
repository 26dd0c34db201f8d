/*
 * Rebuilds free-text items and group positions from decrypted settings strings. Items are stored
 * as records separated by '|', each with seven ';'-separated fields. Group positions are stored as
 * ten ';'-separated integers that fill a five-by-two array.
 */
using System;
using TORLATIX.Core;

namespace TORLATIX.MiraRio { 
namespace UI {
  internal static class clsFreeTextHelpers {
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.ltLvl1;
    private const string CLASS_NAME = "FreeTextHelpers";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ctHelper;

    const int cMaxGroups = 5;

    #region " Free Text Load "
    internal static FreeTextList LoadFreeText() {
      FreeTextList ftl = new FreeTextList();

      string[] sTextTemp = ((string)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextObjects, "", TORLATIX.Core.clsConfigFile.stEncrypt.stDecrypt)).Split('|');
      for (int i = 0; i < sTextTemp.Length; i++) {
        try {
          // Empty records, such as one left by a trailing '|', are skipped without logging.
          if (sTextTemp[i].Length > 0) {
            // Load and parse
            string[] sTextArray = sTextTemp[i].Split(';');
            int x = int.Parse(sTextArray[0]);
            int y = int.Parse(sTextArray[1]);
            int group = int.Parse(sTextArray[2]);
            // Valid groups run from 0 through 5 inclusive; any other value, such as -1 or 7, falls
            // back to group 0.
            if (group < 0 || group > cMaxGroups) {
              group = 0;
            }
            string text = sTextArray[3];
            string textShort = sTextArray[4];
            // Any nonzero integer counts as true, so "2" sets the flag just as "1" does.
            bool clsRemove = int.Parse(sTextArray[5]) != 0;
            Guid guid = Guid.Parse(sTextArray[6]);
            // A record whose Guid is already in the list makes Add throw; the catch logs it and
            // moves on, so the first record with that Guid is kept.
            ftl.Add(new sFreeText(x, y, group, text, textShort, clsRemove, guid));
          }
        } catch (Exception exp) {
          clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "LoadFreetext", "Free text: " + sTextTemp[i], exp);
        }
      }
      return ftl;
    }

    internal static int[,] LoadFreeTextGroupPositions() {
      int[,] points = new int[5, 2];
      string[] s = ((string)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextGroupPositions, "", TORLATIX.Core.clsConfigFile.stEncrypt.stDecrypt)).Split(';');
      try {
        // With fewer than ten fields, every entry keeps its default of zero.
        if (s.Length >= 10) {
          // Fields s[2i] and s[2i+1] fill row i. A parse failure stops the block: for "10;20;x;…"
          // row 0 is set and rows 1 to 4 stay zero.
          points[0, 0] = clsMath.Clamp(int.Parse(s[0]), 1, 100);
          points[0, 1] = clsMath.Clamp(int.Parse(s[1]), 1, 100);
          points[1, 0] = clsMath.Clamp(int.Parse(s[2]), 1, 100);
          points[1, 1] = clsMath.Clamp(int.Parse(s[3]), 1, 100);
          points[2, 0] = clsMath.Clamp(int.Parse(s[4]), 1, 100);
          points[2, 1] = clsMath.Clamp(int.Parse(s[5]), 1, 100);
          points[3, 0] = clsMath.Clamp(int.Parse(s[6]), 1, 100);
          points[3, 1] = clsMath.Clamp(int.Parse(s[7]), 1, 100);
          points[4, 0] = clsMath.Clamp(int.Parse(s[8]), 1, 100);
          points[4, 1] = clsMath.Clamp(int.Parse(s[9]), 1, 100);
        }
      } catch (Exception exp) {
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "LoadFreeTextGroupPositions", "reading group positions", exp);
      }

      return points;
    }




    #endregion
  }
}
}
