using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Plugin Post converter
    /// </summary>
    public class PluginModelConverterPostProcessing : BasePluginModel
    {

        /// <summary>
        /// Gets or sets the current project reader v8.
        /// </summary>
        public BaseReader CurrentProjectReaderV8
        {
            // Reader, user database and template key are set separately by the caller. Each stays
            // null until assigned.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current user database.
        /// </summary>
        public UserDatabase CurrentUserDatabase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current key.
        /// </summary>
        public string CurrentTemplateKey
        {
            get;
            set;
        }
    }
}
