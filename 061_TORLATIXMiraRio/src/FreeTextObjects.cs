/*
 * Loads free-text entries from settings into a static list and answers lookups on them by id or by
 * shortcut key. The static constructor runs Load before first use, and Load can run again to
 * rebuild the list in place. Entries are blocks separated by ConfigBlockDelimiter, each holding
 * fields separated by ConfigFieldDelimiter. An entry's block index, not its content, decides its
 * function key and modifiers. A second setting, split on ';', fills five coordinate pairs that
 * GetGroupPositions returns.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace TORLATIX.MiraRio
{
   internal static class FreeTextObjects
   {
      /// <summary>
      /// Separates the seven fields of one stored entry, in order: x, y, group, text, short text,
      /// remove flag (integer) and id (Guid text).
      /// </summary>
      internal static char ConfigFieldDelimiter = '◘';
      internal static char ConfigBlockDelimiter = '■';

      const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INF1;
      const string CLASS_NAME = "FreeTextObjects";
      const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.VIDEO;

      /// <summary>
      /// Load clears and refills this same instance, so a reference obtained from GetObjects sees
      /// the contents of the latest load.
      /// </summary>
      static List<FreeTextObject> m_FreeTextObjects = new List<FreeTextObject>();
      /// <summary>
      /// Five rows of [x, y]. They are overwritten only when the setting supplies at least ten
      /// values; otherwise they keep their previous contents, which start at zero.
      /// </summary>
      static int[,] m_GroupPositions = new int[5, 2];
      const int cMaxGroups = 5;

      /// <summary>
      /// When true, GetObjectShortText prefixes the short text with the modifier and key names.
      /// </summary>
      static bool m_FreeTextShowGroupOnButtons;

      static FreeTextObjects()
      {
         Load();
      }

      internal static void Load()
      {
         try
         {
            // This read comes before Clear, so if it throws, the outer catch logs it and the
            // previously loaded list stays intact.
            m_FreeTextShowGroupOnButtons = (bool)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextShowKeyOnButtons);

            m_FreeTextObjects.Clear();
            // Empty blocks, such as one after a trailing delimiter, are skipped below but still
            // use up an index i. This shifts the shortcut keys of every later entry.
            string[] freeTextObjects = ((string)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextObjects)).Split(ConfigBlockDelimiter);
            for (int i = 0; i < freeTextObjects.Length; i++)
            {
               // A malformed entry (too few fields, a bad number or a bad Guid) is logged and
               // skipped, and the remaining entries still load.
               try
               {
                  if (freeTextObjects[i].Length > 0)
                  {
                     string[] fields = freeTextObjects[i].Split(ConfigFieldDelimiter);
                     int x = int.Parse(fields[0]);
                     int y = int.Parse(fields[1]);
                     int group = int.Parse(fields[2]);
                     string text = fields[3];
                     string shortText = fields[4];
                     // Any nonzero integer counts as true.
                     bool removeAfterCLS = int.Parse(fields[5]) != 0;
                     Guid id = Guid.Parse(fields[6]);
                     // F1 to F12 have consecutive Keys values, so i % 12 picks one of them.
                     // Example: i = 14 gives F1 + 2 = F3, and 14 / 12 = 1 gives Shift, so the
                     // result is Shift+F3.
                     Keys shortcutKey = (Keys)((int)Keys.F1 + i % 12);
                     Keys modifiers;
                     // Block 3 maps to Shift+Control. Blocks 4 and 5 map to Alt and Shift+Alt.
                     switch (i / 12)
                     {
                        case 0: modifiers = Keys.None; break;
                        case 1: modifiers = Keys.Shift; break;
                        case 2: modifiers = Keys.Control; break;
                        case 3: modifiers = Keys.Shift | Keys.Control; break;
                        case 4: modifiers = Keys.Alt; break;
                        case 5: modifiers = Keys.Shift | Keys.Alt; break;
                        // Entries from index 72 onward are kept but cannot be reached by a key.
                        default: shortcutKey = Keys.None; modifiers = Keys.None; break;
                     }
                     // Duplicate ids are all added; every lookup below returns the first match in
                     // load order.
                     m_FreeTextObjects.Add(new FreeTextObject(id, x, y, group, removeAfterCLS, text, shortText, shortcutKey, modifiers));
                  }
               }
               catch(Exception ex)
               {
                  clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "Free text: " + freeTextObjects[i],ex);
               }
            }

					//Settings general group positions
					freeTextObjects = ((string)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextGroupPositions)).Split(';');
            try
            {
               // Values beyond the tenth are ignored. If a parse fails partway, the rows already
               // written keep their new values and the later rows keep their old ones.
               if (freeTextObjects.Length >= 10)
               {
                  // Each value is passed through clsMath.Clamp with the bounds 1 and 100.
                  m_GroupPositions[0,0] = clsMath.Clamp(int.Parse(freeTextObjects[0]), 1, 100);
                  m_GroupPositions[0, 1] = clsMath.Clamp(int.Parse(freeTextObjects[1]), 1, 100);
                  m_GroupPositions[1, 0] = clsMath.Clamp(int.Parse(freeTextObjects[2]), 1, 100);
                  m_GroupPositions[1, 1] = clsMath.Clamp(int.Parse(freeTextObjects[3]), 1, 100);
                  m_GroupPositions[2, 0] = clsMath.Clamp(int.Parse(freeTextObjects[4]), 1, 100);
                  m_GroupPositions[2, 1] = clsMath.Clamp(int.Parse(freeTextObjects[5]), 1, 100);
                  m_GroupPositions[3, 0] = clsMath.Clamp(int.Parse(freeTextObjects[6]), 1, 100);
                  m_GroupPositions[3, 1] = clsMath.Clamp(int.Parse(freeTextObjects[7]), 1, 100);
                  m_GroupPositions[4, 0] = clsMath.Clamp(int.Parse(freeTextObjects[8]), 1, 100);
                  m_GroupPositions[4, 1] = clsMath.Clamp(int.Parse(freeTextObjects[9]), 1, 100);
               }
            }
            catch (Exception ex)
            {
               clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "reading group positions", ex);
            }
         }
         catch (Exception ex)
			{
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "", ex);
			}
		}

      /// <summary>
      /// Linear search by id. On a miss it returns false but still fills the outputs with fallback
      /// values, so callers can draw something.
      /// </summary>
      internal static bool GetObject(Guid objectId, out int XPos, out int YPos, out int group, out bool removeAfterCLS, out string text)
      {
         foreach (FreeTextObject fto in m_FreeTextObjects)
         {
            if(fto.id == objectId)
            {
               XPos = fto.XPos;
               YPos = fto.YPos;
					group = fto.group;
               removeAfterCLS = fto.removeAfterCLS;
               text = fto.text;
               return true;
            }
         }
         XPos = 1;
         YPos = 1;
			group = 0;
         removeAfterCLS = false;
         text = "Free text n.a.";
         return false;
      }

      /// <summary>
      /// Both key and modifiers must match exactly. Guid.Empty means no entry is bound to the
      /// combination.
      /// </summary>
      internal static Guid CheckAssignedKey(Keys key, Keys modifiers)
      {
         foreach (FreeTextObject fto in m_FreeTextObjects)
         {
            if (fto.shortcutKey.Equals(key) && fto.shortcutModifier.Equals(modifiers))
            {
               return fto.id;
            }
         }
         return Guid.Empty;
      }

      internal static string GetObjectText(Guid objectId)
      {
         foreach (FreeTextObject fto in m_FreeTextObjects)
         {
            if (fto.id == objectId)
            {
               return fto.text;
            }
         }
         // The fallback text includes the requested Guid, so a missing entry stays identifiable.
         return "Guid: " + objectId.ToString();
      }

      internal static string GetObjectShortText(Guid objectId)
      {
         foreach (FreeTextObject fto in m_FreeTextObjects)
         {
            if (fto.id == objectId)
            {
               string tmp;
               if (m_FreeTextShowGroupOnButtons)
               {
                  // Example: the entry at index 13 has Shift+F2 and shows "S-F2 " before its short
                  // text. Shift+Alt (indices 60–71) has no case here and shows "??-".
                  switch (fto.shortcutModifier)
                  {
                     case Keys.None: tmp = ""; break;
                     case Keys.Shift: tmp = "S-";break;
                     case Keys.Control: tmp = "C-"; break;
                     case Keys.Alt: tmp = "A-"; break;
                     case (Keys.Shift | Keys.Control): tmp = "SC-";break;
                     default: tmp = "??-"; break;
                  }
                  tmp += fto.shortcutKey.ToString() + " "; 
									
               }
               else
               {
                  tmp = "";
               }
               return tmp + fto.shortText;
            }
         }
         return "Free text n.a";
      }

      /// <summary>
      /// Returns the stored array itself, not a copy, so writes by a caller change the positions
      /// everyone sees.
      /// </summary>
      internal static int[,] GetGroupPositions()
      {
         return m_GroupPositions;
      }
      internal static List<FreeTextObject> GetObjects()
      {
         return m_FreeTextObjects;
      }

   }

}
