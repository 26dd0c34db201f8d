using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Base of the settings controls a dialog presets in three steps: BeforePreset (title and the option bits of the
    /// caller), the control's own Preset, AfterPreset (the preset mode and the configuration the values come from).
    /// m_onLoad is the derived control's flag while it fills its fields.
    /// </summary>
    public class BaseControl : UserControl
    {
        protected bool m_onLoad;
        protected int m_option;
        protected PresetMode m_presetMode;
        protected BaseConfig m_config;

        /// <summary>The caption of the dialog the control is shown in.</summary>
        public string Title { get; set; }

        /// <summary>BeforePreset keeping the control's option bits.</summary>
        public void BeforePreset(string title)
        {
            BeforePreset(title, m_option);
        }

        public virtual void BeforePreset(string title, int option)
        {
            Title = title;
            m_option = option;
        }

        /// <summary>AfterPreset without a configuration.</summary>
        public void AfterPreset(PresetMode presetMode)
        {
            AfterPreset(presetMode, null);
        }

        public virtual void AfterPreset(PresetMode presetMode, BaseConfig config)
        {
            m_presetMode = presetMode;
            m_config = config;
        }
    }
}
