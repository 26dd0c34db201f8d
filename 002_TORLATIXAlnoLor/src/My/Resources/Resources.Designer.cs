using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace TORLATIX.AlnoLor.My.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::Microsoft.VisualBasic.HideModuleNameAttribute, global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        private Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager("TORLATIX.AlnoLor.Resources", typeof(Resources).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap camera
        {
            get
            {
                object @object = RuntimeHelpers.GetObjectValue(ResourceManager.GetObject("camera", resourceCulture));
                return (global::System.Drawing.Bitmap)@object;
            }
        }

        internal static string wc3d
        {
            get
            {
                return ResourceManager.GetString("wc3d", resourceCulture);
            }
        }
    }
}
