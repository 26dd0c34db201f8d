namespace TORLATIX.App.ValvaRia.Converter.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: blank placeholder images for the converter's tool strips and folder buttons.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.App.ValvaRia.Converter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AddProject32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddProject32x32"); }
        }

        internal static global::System.Drawing.Bitmap Database_Check_Out_32_h_p8
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Database_Check_Out_32_h_p8"); }
        }

        internal static global::System.Drawing.Bitmap RemoveProject32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RemoveProject32x32"); }
        }

        internal static global::System.Drawing.Bitmap disk_blue
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("disk_blue"); }
        }

        internal static global::System.Drawing.Bitmap document_new
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("document_new"); }
        }

        internal static global::System.Drawing.Bitmap exit32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("exit32x32"); }
        }

        internal static global::System.Drawing.Bitmap folder32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder32x32"); }
        }

        internal static global::System.Drawing.Bitmap folder_add32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_add32x32"); }
        }

        internal static global::System.Drawing.Bitmap folder_document
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_document"); }
        }

        internal static global::System.Drawing.Bitmap gear_refresh
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("gear_refresh"); }
        }

        internal static global::System.Drawing.Bitmap gear_run32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("gear_run32x32"); }
        }

        internal static global::System.Drawing.Bitmap gear_stop
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("gear_stop"); }
        }

        internal static global::System.Drawing.Bitmap preferences
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("preferences"); }
        }
    }
}
