using System;
using System.Collections.Generic;
using System.Windows.Input;
using ValvaRia.Draw.Core.Binding;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>What the ribbon shows for one control: texts, images, the command and its shortcuts.</summary>
    public class ControlData : NotifyBase
    {
        private string m_label;
        private Uri m_smallImage;
        private Uri m_largeImage;
        private string m_toolTipTitle;
        private string m_toolTipDescription;
        private ICommand m_command;

        public string Label
        {
            get { return m_label; }
            set { m_label = value; OnPropertyChanged(); }
        }

        public Uri SmallImage
        {
            get { return m_smallImage; }
            set { m_smallImage = value; OnPropertyChanged(); }
        }

        public Uri LargeImage
        {
            get { return m_largeImage; }
            set { m_largeImage = value; OnPropertyChanged(); }
        }

        public string ToolTipTitle
        {
            get { return m_toolTipTitle; }
            set { m_toolTipTitle = value; OnPropertyChanged(); }
        }

        public string ToolTipDescription
        {
            get { return m_toolTipDescription; }
            set { m_toolTipDescription = value; OnPropertyChanged(); }
        }

        public ICommand Command
        {
            get { return m_command; }
            set { m_command = value; OnPropertyChanged(); }
        }

        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>Shortcut keys that run the command anywhere in the main window.</summary>
        public IEnumerable<KeyGesture> CommandInputGestures { get; set; }
    }

    /// <summary>A ribbon button that stays pressed while its option is on.</summary>
    public class ToggleButtonData : ButtonData
    {
        private bool m_isChecked;

        public bool IsChecked
        {
            get { return m_isChecked; }
            set { m_isChecked = value; OnPropertyChanged(); }
        }
    }

    /// <summary>An entry of the application menu; its command gets the grid holding the page.</summary>
    public class ApplicationMenuItemData : ButtonData
    {
    }
}
