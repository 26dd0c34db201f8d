/*
 * Exposes a clsConfiguration through the IGDIObjectConfiguration interface, so code written
 * against that interface can read and write settings by section and key. Each member passes its
 * arguments straight to the wrapped object without caching or checks, so defaults, sorting and
 * storage are whatever clsConfiguration does.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Timers;

using ValvaRia.VideoInterfaces;

using ValvaRia.VideoOverlay;
using TORLATIX.Core;
using System.Windows.Media.Animation;
using Image = System.Drawing.Image;
using Application = System.Windows.Forms.Application;

namespace TORLATIX.Tech.Multimedia
{
    internal class ClsConfigurationAdapter : IGDIObjectConfiguration
    {
        /// <summary>
        /// Set only in the constructor and never checked for null, so a null argument fails at the
        /// first forwarded call rather than at construction.
        /// </summary>
        private readonly clsConfiguration _cfg;
        public ClsConfigurationAdapter(clsConfiguration cfg) { _cfg = cfg; }
        public int GetInt(string section, string key, int defaultValue) => _cfg.GetInt(section, key, defaultValue);
        public float GetFloat(string section, string key, float defaultValue) => _cfg.GetFloat(section, key, defaultValue);
        public bool GetBool(string section, string key, bool defaultValue) => _cfg.GetBool(section, key, defaultValue);
        public string GetString(string section, string key, string defaultValue) => _cfg.GetString(section, key, defaultValue);
        public string[] GetSectionNames(bool sorted) => _cfg.GetSectionNames(sorted);
        /// <summary>
        /// The cast to object makes each typed Set call the wrapped Set overload that takes an
        /// object.
        /// </summary>
        public void Set(string section, string key, int value) => _cfg.Set(section, key, (object)value);
        public void Set(string section, string key, float value) => _cfg.Set(section, key, (object)value);
        public void Set(string section, string key, bool value) => _cfg.Set(section, key, (object)value);
        public void Set(string section, string key, string value) => _cfg.Set(section, key, (object)value);
    }
}
