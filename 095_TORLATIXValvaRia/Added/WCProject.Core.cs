using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The project VX has open, the main window, the windows that show the project, its active tab
    /// and the auto naming it keeps in its project.vx file (the databases, record, templates and
    /// jobs are in WCProject.Project.cs).
    /// </summary>
    public partial class WCProject
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WCProject";

        private readonly CurrentObjects m_CurrentObjects = new CurrentObjects();
        private string m_projectUnit;

        #region Current project and main window

        /// <summary>The open project; null while none is open.</summary>
        public static WCProject CurrentProject { get; set; }

        /// <summary>The program's main window (VX sets it before Application.Run).</summary>
        public static Form MainForm { get; set; }

        /// <summary>Makes this project the current one.</summary>
        public void SetCurrent()
        {
            CurrentProject = this;
        }

        #endregion

        #region Windows and active tab

        public IFormBase ProjectForm { get; set; }

        public IFormBase SectionForm { get; set; }

        public IFormBase LSForm { get; set; }

        public IFormBase NodeForm { get; set; }

        public IFormBase MetaForm { get; set; }

        /// <summary>The project window that is active in the main window, null when none of them is.</summary>
        public IFormBase GetActiveForm()
        {
            var active = (MainForm as Form)?.ActiveMdiChild as IFormBase;
            return active != null && (active == SectionForm || active == LSForm || active == NodeForm || active == ProjectForm) ? active : null;
        }

        /// <summary>The active tab: "SEC", "LAT" or "NOD" (the picture and video subfolder of the active window).</summary>
        public string ActiveSecLatNod { get; set; }

        /// <summary>The kind of objects of the active tab.</summary>
        public SewerItemType ActiveTabSewerType
        {
            get
            {
                switch (ActiveSecLatNod)
                {
                    case "SEC": return SewerItemType.Section;
                    case "LAT": return SewerItemType.Lateral;
                    case "NOD": return SewerItemType.Node;
                    default: return SewerItemType.NotDefined;
                }
            }
        }

        #endregion

        #region Objects

        /// <summary>
        /// Copies the values of the properties whose names start with the prefix from source to
        /// target (both of the same entity type), except the key (prefix + "PK").
        /// </summary>
        public void CopyObjectProperties(EntityObject source, EntityObject target, string prefix)
        {
            foreach (var property in source.GetType().GetProperties())
            {
                if (!property.Name.StartsWith(prefix) || property.Name == prefix + "PK" || !property.CanWrite
                    || property.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), true).Length == 0)
                    continue;
                var targetProperty = target.GetType().GetProperty(property.Name);
                if (targetProperty != null && targetProperty.CanWrite)
                    targetProperty.SetValue(target, property.GetValue(source));
            }
        }

        #endregion

        #region Auto naming

        public AutoNaming.AutoNameFormat AutonamingAutoNameFormat { get; set; }

        public string AutonamingCustomSectionFormat { get; set; }

        public string AutonamingCustomSectionAssetNumberFormat { get; set; }

        public string AutonamingCustomLateralFormat { get; set; }

        public string AutonamingCustomLateralAssetNumberFormat { get; set; }

        public string AutonamingCustomNodeFormat { get; set; }

        #endregion
    }
}
