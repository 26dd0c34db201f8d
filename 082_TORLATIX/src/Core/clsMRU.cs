/*
 * Keeps a most-recently-used list of strings in a clsConfiguration section under the keys "MRU_0",
 * "MRU_1" and so on, and can mirror it into a WinForms ComboBox. Init must run first, because it
 * creates the store and the list that Select, Save, Clear and SyncCbo use. Select moves an entry
 * to the front and trims the list to Capacity, then SyncCbo rewrites the combo box items. After
 * Connect, leaving the combo box or changing its selection passes its text to Select, and
 * disposing it or calling Disconnect saves the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    public class clsMRU
    {

        #region constants
        private const string CLASS_NAME = "clsMRU";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.MRU;
        #endregion
        #region constants

        /// <summary>
        /// Hard upper bound on the list: Init reads keys MRU_0 through MRU_99, and the Capacity
        /// setter clamps to this value.
        /// </summary>
        private const int cMaxMRUEntries = 100;
        private const string cKey = "MRU_";

        #endregion

        #region member vars

        private clsConfiguration m_cfg;
        private string m_MRUSection;
        /// <summary>
        /// Init does not trim to this value; trimming happens only in Select, the MRUList setter
        /// and the Capacity setter.
        /// </summary>
        private int m_MaxMRUEntries = 20;
        private List<string> m_MRUList;
        private ComboBox m_MyCbo;
        private bool m_logging = false;
        /// <summary>
        /// Set while SyncCbo rewrites the combo box, so the SelectedIndexChanged event that the
        /// rewrite raises does not call Select and SyncCbo again.
        /// </summary>
        private bool m_SyncingCbo = false; 

        #endregion

        #region class methods

        public void Init(string cfgFileName, string MRUListName)
        {

            m_MRUSection = MRUListName;

            // A null name falls back to a configuration named after the running application.
            if (cfgFileName == null)
            {
                m_cfg = new clsConfiguration(clsCore.RunningAppName);
            }
            else
            {
                m_cfg = new clsConfiguration(cfgFileName);
            }

            m_MRUList = new List<string>(m_MaxMRUEntries);
            // Missing keys are skipped without ending the loop. For example, if only MRU_0 and
            // MRU_2 exist, both load and become list entries 0 and 1.
            for (int i = 0; i < cMaxMRUEntries; i++)
            {
                string item = m_cfg.GetString(m_MRUSection, cKey + i.ToString());
                if (item != null)
                {
                    m_MRUList.Add(item);
                }
            }
        }

        public void Select(string item)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "Select", "selecting  '" + item + "'");
                if (m_MRUList.Contains(item))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "Select", "item exists");
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "Select", "item is new");
                }
            }

            // Blank text, such as leaving an empty combo box, adds no entry.
            if (item.Length == 0)
            {
                return;
            }

            // Removing before inserting keeps each entry unique. For example, [a,b,c] with
            // Select("c") gives [c,a,b]. At capacity 3, Select("d") then gives [d,c,a] after the
            // trim below.
            m_MRUList.Remove(item);
            m_MRUList.Insert(0, item);

            if (m_MRUList.Count > m_MaxMRUEntries)
            {
                m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
            }

            SyncCbo();

        }

        public void Save()
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "Save", "saving data to " + m_cfg.DocumentFullName);
            }
            // The section is cleared first, so keys from a longer earlier list, such as MRU_5 when
            // only three entries remain, are not read back by the next Init.
            m_cfg.DeleteSection(m_MRUSection);
            for (int i = 0; i < m_MRUList.Count; i++)
            {
                m_cfg.Set(m_MRUSection, cKey + i.ToString(), m_MRUList[i]);
            }
        }

        public List<string> MRUList
        {
            get
            {
                return m_MRUList;
            }
            set
            {
                // The caller's list object itself is stored and trimmed in place. A connected
                // combo box is not resynced here.
                m_MRUList = value;
                if (m_MRUList.Count > m_MaxMRUEntries)
                {
                    m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
                }
            }
        }

        public int Capacity
        {
            get
            {
                return m_MaxMRUEntries;
            }
            set
            {
                // Shrinking trims the list at once, but a connected combo box keeps its old items
                // until the next Select or Clear.
                m_MaxMRUEntries = value > cMaxMRUEntries ? cMaxMRUEntries : value;
                if (m_MRUList != null && m_MRUList.Count > m_MaxMRUEntries)
                {
                    m_MRUList.RemoveRange(m_MaxMRUEntries, m_MRUList.Count - m_MaxMRUEntries);
                }
            }
        }

        public void Clear()
        {
            m_MRUList.Clear();
            SyncCbo();
        }

        public void Connect(ComboBox cbo)
        {

            // Connecting a second combo box first disconnects the old one, which also saves the
            // list.
            if (m_MyCbo != null)
            {
                Disconnect();
            }
            m_MyCbo = cbo;

            // The items are filled before the handlers below are attached.
            SyncCbo();

            m_MyCbo.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
            m_MyCbo.Disposed += new System.EventHandler(cbo_Disposed);
            m_MyCbo.Enter += new System.EventHandler(cbo_Enter);
            m_MyCbo.Leave += new System.EventHandler(cbo_Leave);
        }

        public void Disconnect()
        {
            if (m_MyCbo != null)
            {
                // The list is saved before unhooking, so entries chosen in the old combo box are
                // kept.
                Save();
                // Removal works with fresh delegate instances because delegates compare equal by
                // target and method.
                m_MyCbo.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
                m_MyCbo.Disposed -= new System.EventHandler(cbo_Disposed);
                m_MyCbo.Enter -= new System.EventHandler(cbo_Enter);
                m_MyCbo.Leave -= new System.EventHandler(cbo_Leave);
                m_MyCbo = null;
            }
        }

        private void cbo_LostFocus(Object sender, System.EventArgs e)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_LostFocus", "");
            }
        }

        private void cbo_Leave(Object sender, System.EventArgs e)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_Leave", "");
            }
            // Leaving the box commits typed text, which moves it to the top and resyncs the items.
            Select(m_MyCbo.Text);
        }

        private void cbo_GotFocus(Object sender, System.EventArgs e)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_GotFocus", "");
            }
        }

        private void cbo_Enter(Object sender, System.EventArgs e)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_Enter", "");
            }
        }

        private void cbo_Disposed(Object sender, System.EventArgs e)
        {
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_Disposed", "");
            }
            // Saving here keeps the list when the form closes without Disconnect being called.
            Save();
        }

        private void cbo_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            if (m_SyncingCbo)
            {
                return;
            }
            if (m_logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.popup, CLASS_TYPE, CLASS_NAME, "cbo_SelectedIndexChanged", "");
            }
            Select(m_MyCbo.Text);
        }

        private void SyncCbo()
        {
            if (m_SyncingCbo)
            {
                return;
            }
            m_SyncingCbo = true; 

            if (m_MyCbo != null)
            {
                m_MyCbo.Items.Clear();
                m_MyCbo.Items.AddRange(m_MRUList.ToArray());
                if (m_MyCbo.Items.Count > 0)
                {
                    // Index 0 is the most recent entry, so the box shows the last selection.
                    m_MyCbo.SelectedIndex = 0;
                }
                else
                {
                    m_MyCbo.Text = "";
                }
            }

            m_SyncingCbo = false; 
        }
        #endregion

    }
}
