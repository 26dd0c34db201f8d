/*
 * Gives static access to images by name and to basic facts about the executing assembly. Most
 * lookups build a key from a fixed dotted prefix plus the caller's name and fetch it from the
 * TORLATIX.Core resource manager. They return null when the manager returns null or the object is
 * not an Image. One image comes instead from a picture box on an ImageResourcesBox control that is
 * created once and reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace TORLATIX.ValvaRia.ResourcesPool
{
    public static class ValvaRiaResourcesPool
    {
        /// <summary>
        /// One shared instance created by this class's static initialization;
        /// ValvaRiaResourcesPoolLib holds no state.
        /// </summary>
        static internal ValvaRiaResourcesPoolLib ResourcesLib = new ValvaRiaResourcesPoolLib();
    }

    public static class ImageResources
    {
        /// <summary>
        /// Created once by the class's static initialization and shared by every call to
        /// ValvaRiaDesktop_1024x768; nothing here disposes it.
        /// </summary>
        static private ImageResourcesBox m_imageResources = new ImageResourcesBox();

        //--------------------------------------
        public static Image PRJTYPE_16x16(string name)
        {
            // The key is the prefix plus the name exactly as given, so name "Web" looks up
            // "TYPE_PRJTYPE.x16.Web". The other icon methods differ only in their prefix.
            string str = "TYPE_PRJTYPE.x16." + name;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ServerOrFileTypeIcon16x16(string typeName)
        {
            string str = "ServerOrFileType.x16." + typeName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image AuthenticationTypeIcon16x16(string authName)
        {
            string str = "Authentication.x16." + authName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image UserGroupTypeIcon16x16(string groupName)
        {
            string str = "UserGroups.x16." + groupName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ToolStripIcon16x16(string buttonName)
        {
            string str = "ToolStripIcons.x16." + buttonName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ProjectButtonIcon32x32(string buttonName)
        {
            string str = "TYPE_PRJTYPE.x32." + buttonName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image JobButtonIcon32x32(string buttonName)
        {
            string str = "TYPE_JOBTYPE.x32." + buttonName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ButtonIcon32x32(string buttonName)
        {
            string str = "ButtonIcons.x32." + buttonName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ValvaRiaIcon32x32(string itemName)
        {
            string str = "ValvaRiaIcons.x32." + itemName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image Multimedia_16x16(string itemName)
        {
            string str = "Multimedia.x16." + itemName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image DialogIcon48x48(string dialogName)
        {
            // All these lookups read the TORLATIX.Core resources, not the Resources class of this
            // assembly.
            string str = "DialogIcons.x48." + dialogName;
            return TORLATIX.Core.Properties.Resources.ResourceManager.GetObject(str) as Image;
        }

        //--------------------------------------
        public static Image ValvaRiaDesktop_1024x768()
        {
            // Hands out the picture box's current Image object itself, so every caller gets the
            // same instance, and disposing it would affect all later calls.
            return m_imageResources.pictureValvaRiaDesktop_1024x768.Image;
        }

        //--------------------------------------
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                Assembly asmService = Assembly.GetExecutingAssembly();
                // Index 0 is the assembly name, index 1 its file location and index 2 its assembly
                // version rather than its file version. A new array is built on every read.
                string[] str = new string[] { asmService.GetName().Name, asmService.Location, asmService.GetName().Version.ToString() };
                return str;
            }
        }

        //--------------------------------------
        public static Type GetType()
        {
            // A static class has no instance to call GetType on, so this method gives callers its
            // Type.
            return typeof(ImageResources);
        }
    }

    //-----------------------------------------------
    public class ValvaRiaResourcesPoolLib
    {
        public ValvaRiaResourcesPoolLib()
        {
        }
    }
}
