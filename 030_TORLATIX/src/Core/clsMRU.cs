/*
 * Keeps a most-recently-used list of strings, loads it from a configuration section in Init and
 * writes it back in Save, and can mirror it into a ComboBox. Init must run before the other
 * members that use the list. Select moves an entry to the front, trims the list to Capacity and
 * refreshes the connected combo. Connect hooks the combo so that leaving it or changing its
 * selection calls Select with its text. Disconnect or disposal of the combo saves the list, and
 * the m_SyncingCbo flag stops the combo's own events from feeding back while SyncCbo refills it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    public class clsMRU
    {
        // 'class info parameters
        private const string CLASS_NAME = "clsMRU";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.System;

        // ' class configuration constants
    private const int cMaxMRUEntries = 100;
        /// <summary>
        /// Entries are stored under keys MRU_0, MRU_1 and so on, where index 0 is the most recent
        /// entry.
        /// </summary>
        private const string cKey = "MRU_";

        // 'configuration
        private clsConfiguration m_cfg;
        /// <summary>
        /// Save deletes this whole section before it rewrites it.
        /// </summary>
        private string m_MRUSection;

        // 'MRU
        private List<string> m_MRUList = null;

        // 'options
        private int m_MaxMRUEntries = 20;

        // 'some minor controls
        private ComboBox m_MyCbo;

        // 'log
        private bool m_logging = false;
        /// <summary>
        /// Set while SyncCbo refills the combo, because setting SelectedIndex raises
        /// SelectedIndexChanged, and that handler would otherwise call Select and SyncCbo again.
        /// </summary>
        private bool m_SyncingCbo = false;

        /// <summary>
        /// A null cfgFileName falls back to the running application's name for the configuration.
        /// </summary>
        public void Init(string cfgFileName, string MRUListName)
        {
            m_MRUSection = MRUListName;
            if (cfgFileName == null)
                m_cfg = new clsConfiguration(clsCore.RunningAppName);
            else
                m_cfg = new clsConfiguration(cfgFileName);

            // The argument is only an initial size hint, and Init does not trim the loaded list to
            // Capacity; the next Select, MRUList set or Capacity set does that.
            m_MRUList = new List<string>(m_MaxMRUEntries);
            // Keys MRU_0 to MRU_99 are probed whatever Capacity is; missing keys are skipped, so
            // gaps close up, e.g. MRU_0 and MRU_2 load as two adjacent entries.
            for (int i = 0; i <= (cMaxMRUEntries - 1); i++)
            {
                string s = m_cfg.GetString(m_MRUSection, cKey + i.ToString(), null);
                if (s != null)
                {
                    m_MRUList.Add(s);
                }
            }

        }



        public void Select(string item)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "Select", "selecting  '" + item + "'");
                if ((m_MRUList.Contains(item)))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "Select", "item exists");
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "Select", "item is new");
                }
            }

            // The check comes after the logging, so empty text is logged but never enters the
            // list, e.g. leaving a blank combo records nothing.
            if (item.Length == 0) return;



            //' move selected item to top
            m_MRUList.Remove(item);
            // Removing first keeps each string once. For example, [a,b,c] with Select("c") becomes
            // [c,a,b]; matching is exact, so "A" and "a" are separate entries.
            m_MRUList.Insert(0, item);

            // 'shorten the list if required
            if (m_MRUList.Count > m_MaxMRUEntries)
            {
                // With Capacity 20 and 21 entries after the insert, the single entry at index 20,
                // the least recent, is dropped.
                m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
            }

            // 'update the combo
            SyncCbo();

        }

        public void Save()
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "Save", "saving data to " + m_cfg.DocumentFullName);

            // Without the delete, keys from a longer earlier list would survive, e.g. MRU_3 and
            // MRU_4 after shrinking from five entries to three.
            m_cfg.DeleteSection(m_MRUSection);
            for (int i = 0; i <= m_MRUList.Count - 1; i++)
            {
                m_cfg.Set(m_MRUSection, cKey + i.ToString(), m_MRUList[i]);
            }
        }

        #region "Properties"

        public List<string> MRUList
        {
            get
            {
                return m_MRUList;
            }
            set
            {
                // The caller's list object itself is kept and trimmed in place, and the combo is
                // not refreshed here.
                m_MRUList = value;

                // 'shorten the list if required
                if (m_MRUList.Count > m_MaxMRUEntries)
                {
                    m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
                }
            }
        }


        public int Capacity
        {
            //'return the capacity of the MRU list
            get
            {
                return m_MaxMRUEntries;
            }
            set
            {
                // Values above 100 are clamped to 100; if Init has already run, the existing list
                // is trimmed at once.
                m_MaxMRUEntries = value > cMaxMRUEntries ? cMaxMRUEntries : value;
                if (m_MRUList != null)
                {
                    if (m_MRUList.Count > m_MaxMRUEntries)
                    {
                        m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
                    }
                }
            }
        }


        #endregion

        public void Clear()
        {
            m_MRUList.Clear();
            SyncCbo();
        }

        /// <summary>
        /// The combo is filled before the handlers are attached, so the initial fill cannot reach
        /// Select through them.
        /// </summary>
        public void Connect(ComboBox cbo)
        {
            if (m_MyCbo != null)
                Disconnect();

            m_MyCbo = cbo;
            SyncCbo();
            m_MyCbo.SelectedIndexChanged += cbo_SelectedIndexChanged;
            m_MyCbo.Disposed += cbo_Disposed;
            m_MyCbo.Enter += cbo_Enter;
            m_MyCbo.Leave += cbo_Leave;

        }



        public void Disconnect()
        {
            if (m_MyCbo != null)
            {
                // Saving before unhooking persists the list for the combo being released.
                Save();

                m_MyCbo.SelectedIndexChanged -= cbo_SelectedIndexChanged;
                m_MyCbo.Disposed -= cbo_Disposed;
                m_MyCbo.Enter -= cbo_Enter;
                m_MyCbo.Leave -= cbo_Leave;
                m_MyCbo = null;
            }
        }


        private void cbo_LostFocus(System.Object sender, System.EventArgs e)
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_LostFocus", "");
        }

        private void cbo_Leave(System.Object sender, System.EventArgs e)
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_Leave", "");
            // Typed text is recorded on leaving, so a new entry joins the list even if it was
            // never picked from the drop-down.
            Select(m_MyCbo.Text);
        }

        private void cbo_GotFocus(System.Object sender, System.EventArgs e)
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_GotFocus", "");
        }



        private void cbo_Enter(System.Object sender, System.EventArgs e)
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_Enter", "");
        }

        private void cbo_Disposed(System.Object sender, System.EventArgs e)
        {
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_Disposed", "");
            // Only saves; the handlers stay attached and m_MyCbo keeps its reference.
            Save();
        }

        private void cbo_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (m_SyncingCbo) return;
            if (m_logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, clsCore.enmClassTypes.System, CLASS_NAME, "cbo_SelectedIndexChanged", "");
            Select(m_MyCbo.Text);
        }

        /// <summary>
        /// Replaces the combo's items with the list in order and selects index 0, the most recent
        /// entry, or blanks the text when the list is empty.
        /// </summary>
        private void SyncCbo()
        {
            if (m_SyncingCbo) return;
            m_SyncingCbo = true;
            if (m_MyCbo != null)
            {
                m_MyCbo.Items.Clear();
                m_MyCbo.Items.AddRange(m_MRUList.ToArray());
                if (m_MyCbo.Items.Count > 0)
                {
                    m_MyCbo.SelectedIndex = 0;
                }
                else
                {
                    m_MyCbo.Text = "";
                }
            }
            m_SyncingCbo = false;
        }


    }


}
