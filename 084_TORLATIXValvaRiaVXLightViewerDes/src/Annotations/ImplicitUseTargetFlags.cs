using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations
{
    /// <summary>
    ///   Specify what is considered to be used implicitly when marked
    ///   with <see cref="MeansImplicitUseAttribute" /> or <see cref="UsedImplicitlyAttribute" />.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself, so only the marked entity counts as used.
        /// </summary>
        Default = Itself,

        /// <summary>Entity marked with attribute is considered used.</summary>
        Itself = 1,

        /// <summary>
        /// WithMembers is 3 (1 | 2), marking both the entity and its members.
        /// </summary>
        WithMembers = Itself | Members,

        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2
    }
}
