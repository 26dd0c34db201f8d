/*
 * Describes the twelve label/value cell pairs of a header used for printing, through one interface
 * with two implementations. Header holds all twenty-four strings in auto-properties that stay null
 * until assigned. HeaderAdapter holds none of them. Every get and set goes straight to the shared
 * configuration object under the "Printing" section, keyed by the property name, with no copy kept
 * in the adapter. The interface groups cells 01–06 and 07–12 as labels then values, but the
 * grouping is only layout, since each member stands alone.
 */
using TORLATIX.Core;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Cells are numbered with two digits from 01 to 12. Each number has one label member and one
    /// value member, which makes twenty-four members in all.
    /// </summary>
    public interface IHeaderConfig
    {

        /// <summary>
        /// Label members for cells 01 to 06. Their values follow as a separate group rather than
        /// next to each label.
        /// </summary>
        string Cell01Label { get; set; }
        string Cell02Label { get; set; }
        string Cell03Label { get; set; }
        string Cell04Label { get; set; }
        string Cell05Label { get; set; }
        string Cell06Label { get; set; }

        string Cell01Value { get; set; }
        string Cell02Value { get; set; }
        string Cell03Value { get; set; }
        string Cell04Value { get; set; }
        string Cell05Value { get; set; }
        string Cell06Value { get; set; }

        /// <summary>
        /// Second block, cells 07 to 12, laid out like the first: six labels, then six values.
        /// </summary>
        string Cell07Label { get; set; }
        string Cell08Label { get; set; }
        string Cell09Label { get; set; }
        string Cell10Label { get; set; }
        string Cell11Label { get; set; }
        string Cell12Label { get; set; }

        string Cell07Value { get; set; }
        string Cell08Value { get; set; }
        string Cell09Value { get; set; }
        string Cell10Value { get; set; }
        string Cell11Value { get; set; }
        string Cell12Value { get; set; }

    }

    /// <summary>
    /// In-memory form with no defaults. A new Header reads null for every cell, whereas
    /// HeaderAdapter reads an empty string for a key that is missing.
    /// </summary>
    public class Header : IHeaderConfig
    {

        public string Cell01Label { get; set; }
        public string Cell02Label { get; set; }
        public string Cell03Label { get; set; }
        public string Cell04Label { get; set; }
        public string Cell05Label { get; set; }
        public string Cell06Label { get; set; }

        public string Cell01Value { get; set; }
        public string Cell02Value { get; set; }
        public string Cell03Value { get; set; }
        public string Cell04Value { get; set; }
        public string Cell05Value { get; set; }
        public string Cell06Value { get; set; }

        /// <summary>
        /// Cells 07 to 12 follow the same label-then-value grouping as the interface.
        /// </summary>
        public string Cell07Label { get; set; }
        public string Cell08Label { get; set; }
        public string Cell09Label { get; set; }
        public string Cell10Label { get; set; }
        public string Cell11Label { get; set; }
        public string Cell12Label { get; set; }

        public string Cell07Value { get; set; }
        public string Cell08Value { get; set; }
        public string Cell09Value { get; set; }
        public string Cell10Value { get; set; }
        public string Cell11Value { get; set; }
        public string Cell12Value { get; set; }
    }

    public class HeaderAdapter : IHeaderConfig
    {
        /// <summary>
        /// The shared configuration store. The adapter keeps no cell text itself, so two adapters
        /// built over one store read and write the same keys.
        /// </summary>
        readonly clsConfiguration m_configApp;

        /// <summary>
        /// The store is kept as given and no null check is made here. A null store therefore only
        /// fails when a property is first read or written.
        /// </summary>
        public HeaderAdapter(clsConfiguration configApp)
        {
            m_configApp = configApp;
        }


        /// <summary>
        /// Every key is the property name itself within the "Printing" section; for example,
        /// Cell01Label reads and writes the key Cell01Label. A property renamed without its key
        /// string would point at a different key.
        /// </summary>
        public string Cell01Label { get => m_configApp.GetString("Printing", "Cell01Label", ""); set => m_configApp.Set("Printing", "Cell01Label", value); }
        public string Cell02Label { get => m_configApp.GetString("Printing", "Cell02Label", ""); set => m_configApp.Set("Printing", "Cell02Label", value); }
        public string Cell03Label { get => m_configApp.GetString("Printing", "Cell03Label", ""); set => m_configApp.Set("Printing", "Cell03Label", value); }
        public string Cell04Label { get => m_configApp.GetString("Printing", "Cell04Label", ""); set => m_configApp.Set("Printing", "Cell04Label", value); }
        public string Cell05Label { get => m_configApp.GetString("Printing", "Cell05Label", ""); set => m_configApp.Set("Printing", "Cell05Label", value); }
        public string Cell06Label { get => m_configApp.GetString("Printing", "Cell06Label", ""); set => m_configApp.Set("Printing", "Cell06Label", value); }
        /// <summary>
        /// Values for cells 01 to 06. As with the labels, a missing key reads as "" through the
        /// fallback argument.
        /// </summary>
        public string Cell01Value { get => m_configApp.GetString("Printing", "Cell01Value", ""); set => m_configApp.Set("Printing", "Cell01Value", value); }
        public string Cell02Value { get => m_configApp.GetString("Printing", "Cell02Value", ""); set => m_configApp.Set("Printing", "Cell02Value", value); }
        public string Cell03Value { get => m_configApp.GetString("Printing", "Cell03Value", ""); set => m_configApp.Set("Printing", "Cell03Value", value); }
        public string Cell04Value { get => m_configApp.GetString("Printing", "Cell04Value", ""); set => m_configApp.Set("Printing", "Cell04Value", value); }
        public string Cell05Value { get => m_configApp.GetString("Printing", "Cell05Value", ""); set => m_configApp.Set("Printing", "Cell05Value", value); }
        public string Cell06Value { get => m_configApp.GetString("Printing", "Cell06Value", ""); set => m_configApp.Set("Printing", "Cell06Value", value); }
        /// <summary>
        /// Cells 07 to 12 again run labels first, then values, matching the interface. The order
        /// has no effect on lookups, because each key is read on its own.
        /// </summary>
        public string Cell07Label { get => m_configApp.GetString("Printing", "Cell07Label", ""); set => m_configApp.Set("Printing", "Cell07Label", value); }
        public string Cell08Label { get => m_configApp.GetString("Printing", "Cell08Label", ""); set => m_configApp.Set("Printing", "Cell08Label", value); }
        public string Cell09Label { get => m_configApp.GetString("Printing", "Cell09Label", ""); set => m_configApp.Set("Printing", "Cell09Label", value); }
        public string Cell10Label { get => m_configApp.GetString("Printing", "Cell10Label", ""); set => m_configApp.Set("Printing", "Cell10Label", value); }
        public string Cell11Label { get => m_configApp.GetString("Printing", "Cell11Label", ""); set => m_configApp.Set("Printing", "Cell11Label", value); }
        public string Cell12Label { get => m_configApp.GetString("Printing", "Cell12Label", ""); set => m_configApp.Set("Printing", "Cell12Label", value); }
        /// <summary>
        /// These last six values complete the twenty-four keys under "Printing", one for each
        /// interface member.
        /// </summary>
        public string Cell07Value { get => m_configApp.GetString("Printing", "Cell07Value", ""); set => m_configApp.Set("Printing", "Cell07Value", value); }
        public string Cell08Value { get => m_configApp.GetString("Printing", "Cell08Value", ""); set => m_configApp.Set("Printing", "Cell08Value", value); }
        public string Cell09Value { get => m_configApp.GetString("Printing", "Cell09Value", ""); set => m_configApp.Set("Printing", "Cell09Value", value); }
        public string Cell10Value { get => m_configApp.GetString("Printing", "Cell10Value", ""); set => m_configApp.Set("Printing", "Cell10Value", value); }
        public string Cell11Value { get => m_configApp.GetString("Printing", "Cell11Value", ""); set => m_configApp.Set("Printing", "Cell11Value", value); }
        public string Cell12Value { get => m_configApp.GetString("Printing", "Cell12Value", ""); set => m_configApp.Set("Printing", "Cell12Value", value); }
    }
}
