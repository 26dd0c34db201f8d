/*
 * Reads and writes logging switches in a Settings document called LogSettings. There are three
 * groups: global options, a message-type mask for each class type, and private flags and levels
 * keyed by an ID string. The constructor searches a fixed list of locations for the document and
 * creates one if it finds none. Each GetSet method reads when saveValue is false and returns a
 * default if nothing is stored. When saveValue is true it writes and returns the value it was
 * given.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.XPath;
using FormsMessageBox = System.Windows.Forms.MessageBox;
using FormsButtons = System.Windows.Forms.MessageBoxButtons;
using FormsIcon = System.Windows.Forms.MessageBoxIcon;
using FormsButton = System.Windows.Forms.MessageBoxDefaultButton;
using FormsResult = System.Windows.Forms.DialogResult;
using System.Windows.Interop;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Principal;
using TORLATIX.Core;

namespace TORLATIX.Core
{
    internal partial class SettingsForLogging {

        private const string CLASS_NAME = "SettingsForLogging";

        private const string DOCUMENT_NAME = "LogSettings";
        private const string SECTION_NAME_PF = "PrivateFlags";

        /// <summary>
        /// Numbering starts at 1, so 0 is not a member. GetSetSetting returns null for any value
        /// not listed.
        /// </summary>
        public enum enmSettings : int { SendToDebuggerLog = 1, WriteAppName, WriteClassInfo, LogLevel, EnableAllPrivateFlags, EnableAllPrivateFlags_Cls, DisableNotBlockableMessages }
        private Settings m_settings;


        /// <summary>
        /// Tries the locations in the order written and stops at the first one where DocumentExists
        /// becomes true.
        /// </summary>
        public SettingsForLogging(string appName) {
            m_settings = new Settings();
            //Pripojenie parametrov ako prve.
            m_settings.OpenDocument(DOCUMENT_NAME);
            if (!m_settings.DocumentExists) m_settings.OpenDocument(appName, DOCUMENT_NAME);
            if (!m_settings.DocumentExists) m_settings.OpenDocument(Settings.enmLocations.AppUserSettings, DOCUMENT_NAME);
            if (!m_settings.DocumentExists) m_settings.OpenDocument(Settings.enmLocations.AppDirSettings, DOCUMENT_NAME);
            if (!m_settings.DocumentExists) m_settings.OpenDocument(Settings.enmLocations.AppDir, DOCUMENT_NAME);
            if (!m_settings.DocumentExists) m_settings.OpenDocument(Settings.enmLocations.DefaultMisc, DOCUMENT_NAME);
            //>now> empty > CREATE new
            if (!m_settings.DocumentExists) {
                // Tries the appName location once more. Only if that also fails is a new document
                // created and stamped with the AutoCreate entries. The Info text includes today's
                // date in the current culture's short format.
                m_settings.OpenDocument(appName, DOCUMENT_NAME);
                if (!m_settings.DocumentExists) {
                    m_settings.CreateDocument();
                    m_settings.Set("AutoCreate", "Info", string.Concat("This file is auto created by '", "TORLATIX.Core.Settings.SettingsForLogging", "', ", DateTime.Today.ToShortDateString()));
                    m_settings.Set("AutoCreate", "ApplicationName", appName);
                }
            }
        }//constructor


        /// <summary>
        /// Premenne ovplyvnujuce generovanie hlasok.
        ///     SendToDebuggerLog -   zasiela vstupy do 'Messages'
        ///     WriteAppName -        ukladat aplikaciu pri kazdej zapise.
        ///     WriteClassInfo -      ukladat triedu pri kazdej zapise.
        ///     LogLevel -            hladina ukladania/poslania do TraceLogu.
        ///     EnableAllPrivateFlags - povolit/zakazat vsetkym udalostiam byt zaznamenane - na ucely ladenia
        ///     EnableAllPrivateFlags_Cls - povolit/zakazat vsetkym udalostiam triedy byt zaznamenane - na ucely ladenia
        ///     DisableNotBlockableMessages - odstranit ukladanie udalostí Information/Counters/FlowControl (nedokazem zakazat na urovni flagov)
        /// </summary>
        public object GetSetSetting(enmSettings setting, bool saveValue, object value) {
            // Every key sits in the Global section and has the same name as its enum member. When
            // reading, the default is false, except LogLevel which defaults to 2.
            string section; string key;
            object defaultValue = null;

            switch (setting) {
                case enmSettings.SendToDebuggerLog: section = "Global"; key = "SendToDebuggerLog"; if (!saveValue) defaultValue = false; break;
                case enmSettings.WriteAppName: section = "Global"; key = "WriteAppName"; if (!saveValue) defaultValue = false; break;
                case enmSettings.WriteClassInfo: section = "Global"; key = "WriteClassInfo"; if (!saveValue) defaultValue = false; break;
                case enmSettings.LogLevel: section = "Global"; key = "LogLevel"; if (!saveValue) defaultValue = 2; break;
                case enmSettings.EnableAllPrivateFlags: section = "Global"; key = "EnableAllPrivateFlags"; if (!saveValue) defaultValue = false; break;
                case enmSettings.EnableAllPrivateFlags_Cls: section = "Global"; key = "EnableAllPrivateFlags_Cls"; if (!saveValue) defaultValue = false; break;
                case enmSettings.DisableNotBlockableMessages: section = "Global"; key = "DisableNotBlockableMessages"; if (!saveValue) defaultValue = false; break;
                default: return null;
            }
            //autocreate value > empty => nothing to find => insert
            if (!saveValue) return m_settings.Get(section, key, defaultValue);
            m_settings.Set(section, key, value);
            return value;
        }


        /// <summary>
        /// nastavenia ovplyvnujuce ukladanie pre jednotlive triedy - bool flags;
        /// </summary>
        public Logging.enmMsgTypes GetSetSettingClass(CoreLib.enmClassTypes msgClass, bool saveValue, Logging.enmMsgTypes value) {
            // All keys are in the ClassFlags section. Any class type not listed shares the single
            // key "ClassUnknown".
            string section = "ClassFlags";
            string key;

            switch (msgClass) {
                case CoreLib.enmClassTypes.VideoLive: key = "VideoLive"; break;
                case CoreLib.enmClassTypes.VideoPlayback: key = "VideoPlayback"; break;
                case CoreLib.enmClassTypes.System: key = "System"; break;
                case CoreLib.enmClassTypes.DatabaseCommon: key = "DatabaseCommon"; break;
                case CoreLib.enmClassTypes.Panel: key = "Panel"; break;
                case CoreLib.enmClassTypes.VCR: key = "VCR"; break;
                case CoreLib.enmClassTypes.Templates: key = "Templates"; break;
                case CoreLib.enmClassTypes.OSD: key = "OSD"; break;
                case CoreLib.enmClassTypes.Observations: key = "Observations"; break;
                case CoreLib.enmClassTypes.Sections: key = "Sections"; break;
                case CoreLib.enmClassTypes.Undefined: key = "Undefined"; break;
                case CoreLib.enmClassTypes.Languages: key = "Languages"; break;
                case CoreLib.enmClassTypes.Unknown: key = "Unknown"; break;
                default: key = "ClassUnknown"; break;
            }
            //autocreate value > empty => 0 > OK
            if (!saveValue) return (Logging.enmMsgTypes)(m_settings.GetInt(section, key, 0));
            // Written with SetHexInt but read back with GetInt, using a default of 0, which is
            // then cast to the mask type.
            m_settings.SetHexInt(section, key, (int)value);
            return value;
        }


        /// <summary>
        /// Standard flags use idString as the key, while class flags use idString + "_cls". The
        /// cast between UInt32 and Int32 keeps the bits. For example, 0x80000000 is stored as
        /// -2147483648 and read back as 2147483648.
        /// </summary>
        public UInt32 GetSetPrivateFlags(string idString, bool saveValue, UInt32 value, bool standardFlags) {
            string key;
            //Name of flag variable Int32 or Class ability
            if (standardFlags) {
                key = idString;
            } else {
                key = idString + "_cls";
            }

            if (!saveValue) return (UInt32)m_settings.GetInt(SECTION_NAME_PF, key, 0);
            m_settings.SetHexInt(SECTION_NAME_PF, key, (Int32)value);
            return value;
        }//function


        /// <summary>
        /// The key is idString + ".LogLevel", so the ID "X" uses "X.LogLevel" in the PrivateFlags
        /// section.
        /// </summary>
        public Int32 GetSetPrivateLevel(string idString, bool saveValue, Int32 value) {
            string key = idString + ".LogLevel";
            if (!saveValue) return m_settings.GetInt(SECTION_NAME_PF, key, 0);
            m_settings.SetHexInt(SECTION_NAME_PF, key, value);
            return value;
        }


        /// <summary>
        /// The key is idString + "." + key. Passing key "LogLevel" therefore reaches the same entry
        /// as GetSetPrivateLevel.
        /// </summary>
        public Int32 GetSetPrivateSetting(string idString, string key, bool saveValue, Int32 value) {
            string finalKey = idString + "." + key;
            if (!saveValue) return m_settings.GetInt(SECTION_NAME_PF, finalKey, 0);
            m_settings.SetHexInt(SECTION_NAME_PF, finalKey, value);
            return value;
        }


        /// <summary>
        /// Returns true only when the key is present with a non-empty value.
        /// </summary>
        public bool PrivateFlagsExist(string idString, bool standardFlags) {
            string key;
            //Name of flag variable Int32 or Class ability
            if (standardFlags) {
                key = idString;
            } else {
                key = idString + "_cls";
            }
            return !m_settings.IsMissingOrEmpty(SECTION_NAME_PF, key);
        }


        public void DeletePrivateFlags(string idString, bool standardFlags) {
            string key;
            //Name of flag variable Int32 or Class ability
            if (standardFlags) {
                key = idString;
            } else {
                key = idString + "_cls";
            }
            m_settings.DeleteKey(SECTION_NAME_PF, key, false);
        }


        /// <summary>
        /// Acts only when the key is missing: it writes 0 and then calls DeleteKey on that same
        /// key. A key that already exists is left unchanged.
        /// </summary>
        public void CreatePrivateFlags(string idString, bool standardFlags) {
            string key;
            //Name of flag variable Int32 or Class ability
            if (standardFlags) {
                key = idString;
            } else {
                key = idString + "_cls";
            }
            if (m_settings.IsMissing(SECTION_NAME_PF, key)) {
                m_settings.Set(SECTION_NAME_PF, key, 0);
                m_settings.DeleteKey(SECTION_NAME_PF, key, false);
            }
        }


        /// <summary>
        /// Returns the full name of the Settings document, whichever location it ended up being
        /// opened from.
        /// </summary>
        public override string ToString() {
            return m_settings.DocumentFullName;
        }
    }
}
