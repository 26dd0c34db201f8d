using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public class MacroViewModel
    {
        private Guid m_Id;
        private Image m_Icon;

        public Guid Id
        {
            get
            {
                if (m_Id == Guid.Empty)
                {
                    // Id is assigned on first read, so a new macro gets its id once and keeps it
                    // for matching and for the icon file name.
                    m_Id = Guid.NewGuid();
                }

                return m_Id;
            }
            set { m_Id = value; }
        }

        /// <summary>
        /// Gets or sets the icon path.
        /// </summary>
        public string IconPath { get; set; }
        [XmlIgnore]
        public Image Icon => m_Icon ??= IsIconExists ? MacroManagerDataService.CreateNonIndexedImage(IconPath): null;

        public string ToolTip { get; set; }

        public string Shortcut { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether this macro is executed when a new observation is created.
        /// </summary>
        /// <value>
        /// <c>true</c> if this macro is executed when a new observation is created; otherwise, <c>false</c>.
        /// </value>
        public bool ExecuteWhenNewObservation { get; set; }

        /// <summary>
        /// Gets or sets the actions.
        /// </summary>
        /// <value>
        /// The actions.
        /// </value>
        public List<MacroActionViewModel> Actions { get; set; }

        public string Name { get; set; }

        public MacroViewModel()
        {
            this.Actions = new List<MacroActionViewModel>();
        }

        public void Update(MacroViewModel sourceMacro)
        {
            this.SetIconPath(sourceMacro.IconPath);
            this.Shortcut = sourceMacro.Shortcut;
            this.Name = sourceMacro.Name;
            this.ToolTip = sourceMacro.ToolTip;
        }

        [XmlIgnore]
        public bool IsIconExists => !string.IsNullOrEmpty(IconPath) && File.Exists(IconPath);

        public void SetIconPath(string imageLocation)
        {
            IconPath = imageLocation;
            // Dropping the cached image forces Icon to reflect the new path.
            this.m_Icon = null;
        }
    }
}
