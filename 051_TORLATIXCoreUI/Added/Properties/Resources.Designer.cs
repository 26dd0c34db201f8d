namespace TORLATIX.Core.UI.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx (blank placeholder images).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.Core.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static global::System.Drawing.Bitmap ButtonIcons_32x32_About
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonIcons_32x32_About", resourceCulture); }
        }

        public static global::System.Drawing.Icon ValvaRia_VX
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ValvaRia_VX", resourceCulture); }
        }

        public static global::System.Drawing.Icon VX_Viewer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("VX_Viewer", resourceCulture); }
        }
    

        public static global::System.Drawing.Bitmap ButtonIcons_16x16_Edit
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonIcons_16x16_Edit", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap ButtonIcons_32x32_Cancel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonIcons_32x32_Cancel", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap icon_general_go_to_last_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_general_go_to_last_32x32", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap icon_general_go_to_first_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_general_go_to_first_32x32", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap general_save_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_save_32x32", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap general_copy_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_copy_32x32", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap general_edit_16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_edit_16x16", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap icon_map_invert_direction_16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_map_invert_direction_16x16", resourceCulture); }
        }
        public static global::System.Drawing.Bitmap general_add_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_add_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap general_cancel_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_cancel_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap general_delete_16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_delete_16x16", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap general_ok_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_ok_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap general_refresh_list_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("general_refresh_list_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap icon_no_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_no_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap icon_ok_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_ok_32x32", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap icon_position_0_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_position_0_32x32", resourceCulture); }
        }
    }
}
