/*
 * Gives typed access to the texts of the ResCommon resources. One ResourceManager is built on
 * first use from the ResCommon resource name in this assembly. Each text property looks its key up
 * in that manager, using the culture held in Culture.
 */
namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Strongly typed access to the texts of ResCommon.resx (the messages TORLATIXCommon raises).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResCommon
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResCommon()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first read only, then kept for every later lookup.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.Database.ResCommon", typeof(ResCommon).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            // While this stays null, which is its default, GetString falls back to the current UI
            // culture.
            set { resourceCulture = value; }
        }

        internal static string errInvalidParameter
        {
            // ResourceManager.GetString returns null when no resource carries this key.
            get { return ResourceManager.GetString("errInvalidParameter", resourceCulture); }
        }
    }
}
