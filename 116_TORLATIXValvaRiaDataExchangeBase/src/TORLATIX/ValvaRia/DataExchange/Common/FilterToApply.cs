using System;

namespace TORLATIX.ValvaRia.DataExchange.Common
{
    /// <summary>
    /// Item types to filter; values are bits and can be combined.
    /// </summary>
    [Flags]
    public enum FilterToApply
    {
        None = 0,
        Section = 1,
        Lateral = 2,
        Node = 4,
        // The whole filtered project, as VX's media distribution asks for it (113 MainForm.ModuleLaunchers.cs:176).
        FilterProject = Section | Lateral | Node
    }
}
