using System.Reflection;

namespace TORLATIX.PanoramoViewerApp.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORLATIX.PanoramoViewerApp.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static System.Drawing.Bitmap general_add_24x24
        {
            get
            {
                object obj = ResourceManager.GetObject("general_add_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap general_edit_24x24
        {
            get
            {
                object obj = ResourceManager.GetObject("general_edit_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_Down_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow Down 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_Left_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow Left 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_NE_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow NE 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_NW_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow NW 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_Right_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow Right 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_SE_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow SE 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_SW_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow SW 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Green_Arrow_Up_24_h_p
        {
            get
            {
                object obj = ResourceManager.GetObject("Green Arrow Up 24 h p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_10_zoom
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-10-zoom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_21_einstellungen
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-21-einstellungen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_30_brightness
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-30-brightness", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_31_messen_tool
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-31-messen-tool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_85_rotate
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-85-rotate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_85_rotate_ccw
        {
            get
            {
                object obj = ResourceManager.GetObject("icon-85-rotate-ccw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_eye_24x24
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_eye_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_video_panel_take_photo_24x24
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_video_panel_take_photo_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Panoramo_Point_Cloud_Button
        {
            get
            {
                object obj = ResourceManager.GetObject("Panoramo_Point_Cloud_Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
