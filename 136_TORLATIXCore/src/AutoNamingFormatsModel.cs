/*
 * Holds an auto-naming choice and five format strings for sections, laterals and nodes, and raises
 * PropertyChanged whenever a setter runs. Each format getter returns its own stored string only
 * when AutoNamingFormat is 99. Any other value is cast to AutoNaming.AutoNameFormat, and the
 * format comes from AutoNaming.DefaultInstance instead. The GetXxxFormat methods skip that choice
 * and return the stored field, which Clone relies on. HaveChanges becomes true on any set, even
 * when the value is the same, and stays true until ClearChangedFlag is called.
 */
using System;
using System.ComponentModel;

using TORLATIX.Core;

namespace TORLATIX.Core
{
    public class AutoNamingFormatsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region private members
        /// <summary>
        /// Only FirePropertyChanged sets this and only ClearChangedFlag clears it. No old value is
        /// compared, so assigning the current value still counts as a change.
        /// </summary>
        private bool m_haveChanges;
        /// <summary>
        /// Read by every format getter to choose between the stored strings (99) and the shared
        /// AutoNaming formats.
        /// </summary>
        private int m_autoNaming;
        /// <summary>
        /// Stored and announced like the other settings, but no getter in this class reads it to
        /// pick a format.
        /// </summary>
        private int m_autoNamingDefaultIfEmpty;
        /// <summary>
        /// The custom strings are kept when AutoNamingFormat changes, so setting it back to 99
        /// makes them visible again.
        /// </summary>
        private String m_sectionCustomKeyFormat;
        private String m_sectionCustomAssetNumberFormat;         
        private String m_lateralCustomKeyFormat;
        private String m_lateralCustomAssetNumberFormat;         
        private String m_nodeCustomKeyFormat;        

        #endregion

        #region constructor
        public AutoNamingFormatsModel()
        {
        }
        #endregion

        public bool HaveChanges  { get { return m_haveChanges; } }
        public void ClearChangedFlag()  { m_haveChanges = false; }
        #region AutoNamingFormat

        public int AutoNamingFormat
        {
            get
            { return m_autoNaming; }
            set
            { m_autoNaming = value;
                FirePropertyChanged("AutoNamingFormat");
            }
        }

        public int DefaultIfEmptyAutoNamingFormat
        {
            get
            { return m_autoNamingDefaultIfEmpty; }
            set
            { m_autoNamingDefaultIfEmpty = value;
                FirePropertyChanged("DefaultIfEmptyAutoNamingFormat");
            }
        }
        #endregion

        #region formats
        // SECTION KEY FORMAT  
        public String SectionCustomKey
        {
            get
            {                
                    // Example: with AutoNamingFormat 99, the stored string is returned and may be
                    // null. With any other value, such as 2, the lookup result is returned, and a
                    // custom string set earlier is hidden.
                    if (m_autoNaming == 99)
                        return m_sectionCustomKeyFormat;
                    else
                        return AutoNaming.DefaultInstance.GetSectionFormat(
                            (AutoNaming.AutoNameFormat)m_autoNaming);                
            }
            set
            {
                // The value is stored even when AutoNamingFormat is not 99, so reading the
                // property straight back can return a different string.
                m_sectionCustomKeyFormat = value;
                FirePropertyChanged("SectionCustomKey");
            }
        }

        /// <summary>
        /// Returns the stored field whatever AutoNamingFormat is, unlike the SectionCustomKey
        /// getter.
        /// </summary>
        public String GetSectionCustomKeyFormat()
        {
            return m_sectionCustomKeyFormat;
        }

        // SectionAssetNumber FORMAT
        public String SectionCustomAssetNumber
        {
            get
            {
                if (m_autoNaming == 99)
                   return m_sectionCustomAssetNumberFormat;                        
                else                    
                    return AutoNaming.DefaultInstance.GetSectionAssetNumberFormat(
                        (AutoNaming.AutoNameFormat)m_autoNaming);                
            }
            set
            {
                m_sectionCustomAssetNumberFormat = value;
                FirePropertyChanged("SectionCustomAssetNumber");
            }
        }

        public String GetSectionCustomAssetNumberFormat()
        {
            return m_sectionCustomAssetNumberFormat;
        }

        // LATERAL KEY FORMAT
        public String LateralCustomKey
        {
            get
            {                  
                    // Same 99 test as the section getters, with the lateral lookups from
                    // AutoNaming.DefaultInstance.
                    if (m_autoNaming == 99)
                        return m_lateralCustomKeyFormat;                        
                    else                        
                        return AutoNaming.DefaultInstance.GetLateralFormat(
                            (AutoNaming.AutoNameFormat)m_autoNaming);                
            }
            set
            {
                m_lateralCustomKeyFormat = value;
                FirePropertyChanged("LateralCustomKey");
            }
        }

        public String GetLateralCustomKeyFormat()
        {
            return m_lateralCustomKeyFormat;
        }

        // Lateral ASSET NUMBER FORMAT
        public String LateralCustomAssetNumber
        {
            get
            {                
                    if (m_autoNaming == 99)
                        return m_lateralCustomAssetNumberFormat;                        
                    else                        
                        return AutoNaming.DefaultInstance.GetLateralAssetNumberFormat(
                            (AutoNaming.AutoNameFormat)m_autoNaming);                
            }
            set
            {
                m_lateralCustomAssetNumberFormat = value;
                FirePropertyChanged("LateralCustomAssetNumber");
            }
        }

        public String GetLateralCustomAssetNumberFormat()
        {
            return m_lateralCustomAssetNumberFormat;
        }

        // NODE KEY FORMAT
        public String NodeCustomKey
        {
            get
            {
                // Same 99 test; other values take the node format from AutoNaming.DefaultInstance.
                if (m_autoNaming == 99)
                    return m_nodeCustomKeyFormat;
                else                     
                    return AutoNaming.DefaultInstance.GetNodeFormat(
                        (AutoNaming.AutoNameFormat)m_autoNaming);                
            }
            set
            {
                m_nodeCustomKeyFormat = value;
                FirePropertyChanged("NodeCustomKey");
            }
        }

        public String GetNodeCustomKeyFormat()
        {
            return m_nodeCustomKeyFormat;
        }
        #endregion

        private void FirePropertyChanged(string propertyName)
        {
            // The flag is set before handlers run, so a handler that reads HaveChanges sees true.
            m_haveChanges = true;
            // PropertyChanged is null when nothing has subscribed, and then only the flag changes.
            if (null != PropertyChanged)
                PropertyChanged.Invoke(this,new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The copy gets no PropertyChanged subscribers from the source.
        /// </summary>
        public AutoNamingFormatsModel Clone()
        {
            // The stored custom fields are copied directly, so the copy keeps the original custom
            // values whatever AutoNamingFormat is.
            AutoNamingFormatsModel newObj = new AutoNamingFormatsModel()
            {
                AutoNamingFormat = AutoNamingFormat,
                DefaultIfEmptyAutoNamingFormat = DefaultIfEmptyAutoNamingFormat,
                SectionCustomKey = GetSectionCustomKeyFormat(),
                SectionCustomAssetNumber = GetSectionCustomAssetNumberFormat() ,
                NodeCustomKey = GetNodeCustomKeyFormat(),
                LateralCustomKey = GetLateralCustomKeyFormat(),
                LateralCustomAssetNumber = GetLateralCustomAssetNumberFormat() 
            };
            // Every setter in the initializer above went through FirePropertyChanged and set the
            // flag. Clearing it here makes a new copy report no changes, whatever the source's
            // HaveChanges is.
            newObj.ClearChangedFlag();
            return newObj;
        }
    }
}
