/*
 * Loads PNG images embedded as manifest resources in this class's own assembly and hands them out
 * as single Images, as cached ImageLists, or converted to an Icon. Each resource name is built
 * from the class namespace, a folder segment such as "x16.StatusIcons", and an image name.
 * Single-image getters call GetImage and, on a miss, fall back to a size-matched placeholder from
 * GetImageMissing. List properties fill their backing field on first access through GetImages and
 * return that same instance afterwards. The static constructor captures the namespace, the
 * assembly and the set of resource names that every lookup consults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace ValvaRia.SharedResources
{
    /// <summary>
    /// All state is static, so a cached ImageList returned by a property is one shared instance for
    /// every caller in the process.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Selects which placeholder GetImageMissing loads; GetSymetricSize turns a member into a
        /// file suffix, and "any" maps to the 16x16 placeholder.
        /// </summary>
        private enum Size
        {
            any,
            x16,
            x24,
            x32,
            x48,
            x128,
            x256
        }

        /// <summary>
        /// Prefix of every resource name, taken from this class's namespace, so moving the class to
        /// another namespace changes every path it looks up.
        /// </summary>
        private static readonly string NAMESPACE;
        /// <summary>
        /// The assembly whose embedded resources are read, which is the one containing this class.
        /// </summary>
        private static readonly Assembly assembly;

        /// <summary>
        /// Snapshot of every manifest resource name, taken once; it serves as an exact-match lookup
        /// for single images and as the source list that GetImages filters by prefix.
        /// </summary>
        private static readonly HashSet<string> resurcePathSet;


        // DATABASE TYPES
        private static ImageList database_types_icons_16x16;




        // Image Types Icons 16 x 16
        private static ImageList imageTYPE_PROJTYPE_16x16;
        /// <summary>
        /// Each field below backs one list property further down; null means the list has not been
        /// built yet.
        /// </summary>
        private static ImageList imageTYPE_TEATYPE_16x16;
        private static ImageList imageTYPE_UGRTYPE_16x16;
        private static ImageList imageTYPE_OBJTYPE_16x16;
        private static ImageList imageTYPE_LOCTYPE_16x16;
        private static ImageList imageTYPE_PARTTYPE_16x16;
        private static ImageList imageTYPE_OPERATORTYPE_16x16;
        private static ImageList imageTYPE_EQUIPTYPE_16x16;
        private static ImageList imageTYPE_CTRYTYPE_16x16;
        private static ImageList imageTYPE_LANGTYPE_16x16;
        private static ImageList imageTYPE_SECTYPE_16x16;
        private static ImageList imageTYPE_NODTYPE_16x16;
        private static ImageList imageTYPE_INSPTYPE_16x16;
        private static ImageList imageTYPE_DOCUTYPE_16x16;
        private static ImageList imageTYPE_HISTTYPE_16x16;
        private static ImageList imageTYPE_VIEWTYPE_16x16;
        private static ImageList imageTYPE_HOSTTYPE_16x16;
        private static ImageList imageServerOrFileType_16x16;
        private static ImageList imageAuthentication_16x16;
        private static ImageList imageUserGroups_16x16;
        private static ImageList imageToolStripIcons_16x16;
        private static ImageList imageStatusIcons_16x16;
        private static ImageList imageLevelIcons_16x16;
        private static ImageList imageArrowIcons_16x16;
        private static ImageList imageMultimedia_16x16;
        private static ImageList imagePriorityIcons_16x16;
        private static ImageList imageRuleMachine_16x16;
        private static ImageList imageRuleMachineState_16x16;
        private static ImageList imageTYPE_Methods_16x16;
        private static ImageList imageDataExchange_16x16;


        // Image Types Icons 24 x 24
        private static ImageList imageModuleIcons_24x24;


        // Image Types Icons 32 x 32
        private static ImageList imageTYPE_PROJTYPE_32x32;
        private static ImageList imageTYPE_JOBTYPE_32x32;
        private static ImageList imageButtonIcons_32x32;
        private static ImageList imageValvaRiaIcons_32x32;

        // Image Types Icons 48 x 48
        private static ImageList imageDialogIcons_48x48;

        /// <summary>
        /// Only a Bitmap can be converted: any other Image subclass fails the "as" cast and the
        /// method returns null instead of throwing.
        /// </summary>
        public static System.Drawing.Icon ConvertImageToIcon(Image image)
        {
            var icon = image as Bitmap;
            // GetHicon creates a native icon handle, and Icon.FromHandle does not take ownership
            // of it, so the returned Icon is a clone with its own handle and the native one is
            // destroyed here.
            if (icon == null) return null;
            var hIcon = icon.GetHicon();
            try
            {
                using (var temp = Icon.FromHandle(hIcon))
                {
                    return (Icon)temp.Clone();
                }
            }
            finally
            {
                // user32 exists on Windows only; under Mono the call would throw.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) DestroyIcon(hIcon);
            }
        }

        /// <summary>
        /// Frees the native icon handle that GetHicon created; ConvertImageToIcon ignores the
        /// returned success flag.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Unlike the other lists, this one is built from four named lookups rather than a folder
        /// scan. The keys are the strings written here, so the key "Oracle" is capitalised while
        /// the resource it loads is "oracle". A missing file adds the 16x16 placeholder, so all
        /// four keys are always present. ImageSize is left at the ImageList default.
        /// </summary>
        public static ImageList DatabaseTypes_16x16 =>
            database_types_icons_16x16 ?? (database_types_icons_16x16 =
            new ImageList()
            {
                Images =
                {
                    {"sql-lite", Database16x16("sql-lite")},
                    {"sql-ce", Database16x16("sql-ce")},
                    {"sql-server", Database16x16("sql-server")},
                    {"Oracle", Database16x16("oracle")}
                }
            });


        /*************************/
        /*     IMAGE METHODS     */
        /*************************/

        public static Image TryToLoadFromResources(string imgName) =>
            GetImage("any", imgName) ??
            GetImageMissing(Size.any);

        // GET IMAGE - RecordIcons 16 x 16
        public static Image Database16x16(string imgName) =>
            GetImage("x16.Database", imgName) ??
            GetImageMissing(Size.x16);

        /// <summary>
        /// Every single-image getter follows this pattern, e.g.
        /// ServerOrFileTypeIcon16x16("sql-server") looks up
        /// "ValvaRia.SharedResources.Resources.Images.x16.ServerOrFileType.sql-server.png". On a
        /// miss it returns general-missing-16x16.png, or null if that placeholder is not embedded
        /// either. Name matching is case-sensitive.
        /// </summary>
        public static Image ServerOrFileTypeIcon16x16(string imgName) =>
            GetImage("x16.ServerOrFileType", imgName) ??
            GetImageMissing(Size.x16);

        public static Image AuthenticationTypeIcon16x16(string imgName) =>
            GetImage("x16.Authentication", imgName) ??
            GetImageMissing(Size.x16);

        public static Image UserGroupTypeIcon16x16(string imgName) =>
            GetImage("x16.UserGroups", imgName) ??
            GetImageMissing(Size.x16);

        public static Image ToolStripIcon16x16(string imgName) =>
            GetImage("x16.ToolStripIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image StatusIcon16x16(string imgName) =>
            GetImage("x16.StatusIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image LevelIcon16x16(string imgName) =>
            GetImage("x16.LevelIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image ArrowIcon16x16(string imgName) =>
            GetImage("x16.ArrowIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image MultimediaIcon16x16(string imgName) =>
            GetImage("x16.Multimedia", imgName) ??
            GetImageMissing(Size.x16);

        /// <summary>
        /// The same image name can live in several size folders; this reads the x24 folder and
        /// falls back to the 24x24 placeholder, not the 16x16 one.
        /// </summary>
        public static Image MultimediaIcon24x24(string imgName) =>
            GetImage("x24.Multimedia", imgName) ??
            GetImageMissing(Size.x24);

        public static Image MultimediaIcon48x48(string imgName) =>
            GetImage("x48.Multimedia", imgName) ??
            GetImageMissing(Size.x48);

        public static Image PriorityIcon16x16(string imgName) =>
            GetImage("x16.PriorityIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image RuleMachineIcon16x16(string imgName) =>
            GetImage("x16.RuleMachine", imgName) ??
            GetImageMissing(Size.x16);

        public static Image RuleMachineStateIcon16x16(string imgName) =>
            GetImage("x16.RuleMachineState", imgName) ??
            GetImageMissing(Size.x16);

        public static Image VXRibbonIcon16x16(string imgName) =>
            GetImage("x16.VXRibbon", imgName) ??
            GetImageMissing(Size.x16);

        /// <summary>
        /// Reads the "any.WizardUI" folder; Size.any resolves to the 16x16 placeholder on a miss.
        /// </summary>
        public static Image ImageWizardUI_Icon(string imgName) =>
            GetImage("any.WizardUI", imgName) ??
            GetImageMissing(Size.any);

        public static Image ImageWizardUI16x16(string imgName) =>
            GetImage("x16.WizardUI", imgName) ??
            GetImageMissing(Size.x16);


        public static Image ImageMethods16x16(string imgName) =>
            GetImage("x16.TYPE_Methods", imgName) ??
            GetImageMissing(Size.x16);

        public static Image ImageButtonNavigation16x16(string imgName) =>
            GetImage("x16.ButtonNavigation", imgName) ??
            GetImageMissing(Size.x16);

        public static Image ImageButton16x16(string imgName) =>
            GetImage("x16.Button", imgName) ??
            GetImageMissing(Size.x16);


        public static Image Icon16x16(string imgName) =>
            GetImage("x16.Icon", imgName) ??
            GetImageMissing(Size.x16);

        public static Image Icon24x24(string imgName) =>
            GetImage("x24.Icon", imgName) ??
            GetImageMissing(Size.x24);

        // GET IMAGE - RecordIcons 32 x 32
        public static Image LoadImage(string imgName) =>
            GetImage("x32.TYPE_PROJTYPE", imgName) ??
            GetImageMissing(Size.x32);

        /// <summary>
        /// Reads the same folder and placeholder as LoadImage, so both return equal images for the
        /// same name.
        /// </summary>
        public static Image ProjectButtonIcon32x32(string imgName) =>
            GetImage("x32.TYPE_PROJTYPE", imgName) ??
            GetImageMissing(Size.x32);

        public static Image JobButtonIcon32x32(string imgName) =>
            GetImage("x32.TYPE_JOBTYPE", imgName) ??
            GetImageMissing(Size.x32);

        public static Image ButtonIcon32x32(string imgName) =>
            GetImage("x32.ButtonIcons", imgName) ??
            GetImageMissing(Size.x32);

        public static Image Icon32x32(string imgName) =>
            GetImage("x32.Icon", imgName) ??
            GetImageMissing(Size.x32);

        public static Image ButtonIcon24x24(string imgName) =>
            GetImage("x24.ButtonIcons", imgName) ??
            GetImageMissing(Size.x24);

        public static Image ButtonIcon16x16(string imgName) =>
            GetImage("x16.ButtonIcons", imgName) ??
            GetImageMissing(Size.x16);

        public static Image ValvaRiaIcon32x32(string imgName) =>
            GetImage("x32.ValvaRiaIcons", imgName) ??
            GetImageMissing(Size.x32);

        /// <summary>
        /// Equivalent to ButtonIcon32x32: same folder, same 32x32 fallback, only written with a
        /// block body.
        /// </summary>
        public static Image ImageButtonIcon32x32(string imgName)
        {
            return GetImage("x32.ButtonIcons", imgName) ??
            GetImageMissing(Size.x32);
        }

        public static Image ImageDataExchange32x32(string imgName)
        {
            return GetImage("x32.DataExchange", imgName) ??
            GetImageMissing(Size.x32);
        }

        public static Image ImageWizardUI32x32(string imgName) =>
            GetImage("x32.WizardUI", imgName) ??
            GetImageMissing(Size.x32);
        public static Image VXRibbonIcon32x32(string imgName) =>
            GetImage("x32.VXRibbon", imgName) ??
            GetImageMissing(Size.x32);
        // GET IMAGE - RecordIcons 48 x 48
        public static Image Icon48x48(string imgName) =>
            GetImage("x48.Icon", imgName) ??
            GetImageMissing(Size.x48);

        /// <summary>
        /// A miss loads general-missing-128x128.png.
        /// </summary>
        public static Image Icon128x128(string imgName) =>
            GetImage("x128.Icon", imgName) ??
            GetImageMissing(Size.x128);

        public static Image DialogIcon48x48(string imgName) =>
            GetImage("x48.DialogIcons", imgName) ??
            GetImageMissing(Size.x48);
        public static Image ImageDataExchange48x48(string imgName)
        {
            return GetImage("x48.DataExchange", imgName) ??
            GetImageMissing(Size.x48);
        }


        public static Image ImageWizardUI48x48(string imgName) =>
            GetImage("x48.WizardUI", imgName) ??
            GetImageMissing(Size.x48);
        /// <summary>
        /// Reads the "any.ValvaRiaDesktop" folder, and a miss yields the 16x16 placeholder
        /// regardless of the size in the method name.
        /// </summary>
        public static Image ValvaRiaDesktop_1024x768(string imgName) =>
            GetImage("any.ValvaRiaDesktop", imgName) ??
            GetImageMissing(Size.any);

        /// <summary>
        /// A miss loads general-missing-256x256.png.
        /// </summary>
        public static Image ImageDataExchange_256x256(string imgName)
        {
            return GetImage("x256.DataExchange", imgName) ??
            GetImageMissing(Size.x256);
        }

        public static Image ImageDataExchange_128x128(string imgName)
        {
            return GetImage("x128.DataExchange", imgName) ??
            GetImageMissing(Size.x128);
        }



        /// <summary>
        /// images ICON 16 x 16
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_PROJTYPE_16x16 =>
            imageTYPE_PROJTYPE_16x16 ??
            (imageTYPE_PROJTYPE_16x16 = GetImages("x16.TYPE_PROJTYPE"));

        /// <summary>
        /// Every list property below works the same way: the first access scans the folder once and
        /// stores the result. A folder with no matching resources yields an empty list, which is
        /// cached and returned from then on.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_TEATYPE_16x16 =>
            imageTYPE_TEATYPE_16x16 ??
            (imageTYPE_TEATYPE_16x16 = GetImages("x16.TYPE_TEATYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_UGRTYPE_16x16 =>
            imageTYPE_UGRTYPE_16x16 ??
            (imageTYPE_UGRTYPE_16x16 = GetImages("x16.TYPE_UGRTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_OBJTYPE_16x16 =>
            imageTYPE_OBJTYPE_16x16 ??
            (imageTYPE_OBJTYPE_16x16 = GetImages("x16.TYPE_OBJTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_LOCTYPE_16x16 =>
            imageTYPE_LOCTYPE_16x16 ??
            (imageTYPE_LOCTYPE_16x16 = GetImages("x16.TYPE_LOCTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_PARTTYPE_16x16 =>
            imageTYPE_PARTTYPE_16x16 ??
            (imageTYPE_PARTTYPE_16x16 = GetImages("x16.TYPE_PARTTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_OPERATORTYPE_16x16 =>
            imageTYPE_OPERATORTYPE_16x16 ??
            (imageTYPE_OPERATORTYPE_16x16 = GetImages("x16.TYPE_OPERATORTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_EQUIPTYPE_16x16 =>
            imageTYPE_EQUIPTYPE_16x16 ??
            (imageTYPE_EQUIPTYPE_16x16 = GetImages("x16.TYPE_EQUIPTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_CTRYTYPE_16x16 =>
            imageTYPE_CTRYTYPE_16x16 ??
            (imageTYPE_CTRYTYPE_16x16 = GetImages("x16.TYPE_CTRYTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_LANGTYPE_16x16 =>
            imageTYPE_LANGTYPE_16x16 ??
            (imageTYPE_LANGTYPE_16x16 = GetImages("x16.TYPE_LANGTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_SECTYPE_16x16 =>
            imageTYPE_SECTYPE_16x16 ??
            (imageTYPE_SECTYPE_16x16 = GetImages("x16.TYPE_SECTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_NODTYPE_16x16 =>
            imageTYPE_NODTYPE_16x16 ??
            (imageTYPE_NODTYPE_16x16 = GetImages("x16.TYPE_NODTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_INSPTYPE_16x16 =>
            imageTYPE_INSPTYPE_16x16 ??
            (imageTYPE_INSPTYPE_16x16 = GetImages("x16.TYPE_INSPTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_DOCUTYPE_16x16 =>
            imageTYPE_DOCUTYPE_16x16 ??
            (imageTYPE_DOCUTYPE_16x16 = GetImages("x16.TYPE_DOCUTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_HISTTYPE_16x16 =>
            imageTYPE_HISTTYPE_16x16 ??
            (imageTYPE_HISTTYPE_16x16 = GetImages("x16.TYPE_HISTTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_VIEWTYPE_16x16 =>
            imageTYPE_VIEWTYPE_16x16 ??
            (imageTYPE_VIEWTYPE_16x16 = GetImages("x16.TYPE_VIEWTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_HOSTTYPE_16x16 =>
            imageTYPE_HOSTTYPE_16x16 ??
            (imageTYPE_HOSTTYPE_16x16 = GetImages("x16.TYPE_HOSTTYPE"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList ServerOrFileTypeIconsList_16x16 =>
            imageServerOrFileType_16x16 ??
            (imageServerOrFileType_16x16 = GetImages("x16.ServerOrFileType"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList AuthenticationTypeIconsList_16x16 =>
            imageAuthentication_16x16 ??
            (imageAuthentication_16x16 = GetImages("x16.Authentication"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList UserGroupTypeIconsList_16x16 =>
            imageUserGroups_16x16 ??
            (imageUserGroups_16x16 = GetImages("x16.UserGroups"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList ToolStripIconsList_16x16 =>
            imageToolStripIcons_16x16 ??
            (imageToolStripIcons_16x16 = GetImages("x16.ToolStripIcons"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList StatusIconsList_16x16 =>
            imageStatusIcons_16x16 ??
            (imageStatusIcons_16x16 = GetImages("x16.StatusIcons"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList LevelIconsList_16x16 =>
            imageLevelIcons_16x16 ??
            (imageLevelIcons_16x16 = GetImages("x16.LevelIcons"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList ArrowsIconsList_16x16 =>
            imageArrowIcons_16x16 ??
            (imageArrowIcons_16x16 = GetImages("x16.ArrowIcons"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList Multimedia_16x16 =>
            imageMultimedia_16x16 ??
            (imageMultimedia_16x16 = GetImages("x16.Multimedia"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList PriorityIconsList_16x16 =>
            imagePriorityIcons_16x16 ??
            (imagePriorityIcons_16x16 = GetImages("x16.PriorityIcons"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList RuleMachineIconsList_16x16 =>
            imageRuleMachine_16x16 ??
            (imageRuleMachine_16x16 = GetImages("x16.RuleMachine"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList RuleMachineStateIconsList_16x16 =>
            imageRuleMachineState_16x16 ??
            (imageRuleMachineState_16x16 = GetImages("x16.RuleMachineState"));
        [System.ComponentModel.ReadOnly(true)]

        public static ImageList TYPE_Methods_16x16 =>
            imageTYPE_Methods_16x16 ??
            (imageTYPE_Methods_16x16 = GetImages("x16.TYPE_Methods"));

        /// <summary>
        /// Same lazy pattern as the 16x16 lists above, built from the "x16.DataExchange" folder.
        /// </summary>
        public static ImageList DataExchangeList_16x16 =>
            imageDataExchange_16x16 ??
            (imageDataExchange_16x16 = GetImages("x16.DataExchange"));

        /// <summary>
        /// images ICON 24 x 24
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList MODULE_ICONS_24x24 =>
            imageModuleIcons_24x24 ??
            (imageModuleIcons_24x24 = GetImages("x24.ModuleIcons"));
        /// <summary>
        /// images ICON 32 x 32
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList TYPE_PROJTYPE_32x32 =>
            imageTYPE_PROJTYPE_32x32 ??
            (imageTYPE_PROJTYPE_32x32 = GetImages("x32.TYPE_PROJTYPE"));

        /// <summary>
        /// Built from the x32 folder, so ImageSize comes from the first 32x32 file found rather
        /// than the 16x16 default.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList TYPE_JOBTYPE_32x32 =>
            imageTYPE_JOBTYPE_32x32 ??
            (imageTYPE_JOBTYPE_32x32 = GetImages("x32.TYPE_JOBTYPE"));
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList ButtonIconsList_32x32 =>
            imageButtonIcons_32x32 ??
            (imageButtonIcons_32x32 = GetImages("x32.ButtonIcons"));

        /// <summary>
        /// The list's image indexes follow the order in which GetImages enumerates the resource
        /// names, so look images up by key.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList ValvaRiaIconsList_32x32 =>
            imageValvaRiaIcons_32x32 ??
            (imageValvaRiaIcons_32x32 = GetImages("x32.ValvaRiaIcons"));

        /// <summary>
        /// images ICON 48 x 48
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static ImageList DialogIconsList_48x48 =>
            imageDialogIcons_48x48 ??
            (imageDialogIcons_48x48 = GetImages("x48.DialogIcons"));

        /// <summary>
        /// Runs once, before any other member of the class is used; the lazily built lists and
        /// every lookup depend on these three values being set.
        /// </summary>
        static Resources()
        {
            // For this class the prefix is "ValvaRia.SharedResources", which matches the resource
            // name shown in the GetFileName example.
            NAMESPACE = typeof(Resources).Namespace;
            assembly = Assembly.GetExecutingAssembly();
            // The default string comparer is ordinal, so "OK" and "ok" are different resources.
            // Names are read only once, so resources are never re-enumerated.
            resurcePathSet = new HashSet<string>(assembly.GetManifestResourceNames());
        }

        /// <summary>
        /// Returns null when the resource is absent so the public getters can apply their
        /// placeholder fallback. The stream is not disposed because GDI+ needs the source stream of
        /// an Image.FromStream image to stay open for the image's lifetime.
        /// </summary>
        private static Image GetImage(string subPath, string name)
        {
            // E.g. subPath "x16.StatusIcons" and name "ok" give
            // "ValvaRia.SharedResources.Resources.Images.x16.StatusIcons.ok.png".
            var resourcePath = $"{NAMESPACE}.Resources.Images.{subPath}.{name}.png";
            // Checking the name set first means a missing name returns null here and never reaches
            // the stream or decoding calls.
            if (!IsResourceValid(resourcePath)) return null;
            var stream = assembly.GetManifestResourceStream(resourcePath);
            return Image.FromStream(stream);
        }

        /// <summary>
        /// Builds one ImageList from every resource whose name starts with the folder prefix. The
        /// result includes deeper subfolders and resources with any extension, since each match is
        /// decoded with Image.FromStream.
        /// </summary>
        private static ImageList GetImages(string subPath)
        {
            // The trailing dot keeps sibling folders apart: the prefix for "x16.Button" is
            // "...x16.Button.", which does not match "...x16.ButtonIcons.save.png".
            var resourcePath = $"{NAMESPACE}.Resources.Images.{subPath}.";
            // Names come straight from the snapshot set, so every path opened below is known to
            // exist. Their order follows the set's enumeration, and that order fixes each image's
            // index in the list.
            var resourcePathList = resurcePathSet.Where(x => x.StartsWith(resourcePath)).ToList();
            if (resourcePath.Length < 1) return null;
            var imageList = new ImageList();
            foreach (var path in resourcePathList)
            {
                var stream = assembly.GetManifestResourceStream(path);
                var image = Image.FromStream(stream);
                // The first image fixes ImageSize for the whole list. ImageList draws every image
                // at that size, so a file with other dimensions in the same folder is scaled to
                // it.
                if (imageList.Images.Count == 0) imageList.ImageSize = image.Size;
                // The key is the segment just before the extension, e.g. "ok" for
                // "...StatusIcons.ok.png".
                var name = GetFileName(path);
                imageList.Images.Add(name, image);
            }
            return imageList;
        }



        /// <summary>
        /// E.g. Size.x32 gives
        /// "ValvaRia.SharedResources.Resources.Images.missing.general-missing-32x32.png". If that
        /// placeholder is not embedded the result is null, so the public getters can return null
        /// too.
        /// </summary>
        private static Image GetImageMissing(Size size)
        {
            var resourcePath = $"{NAMESPACE}.Resources.Images.missing.general-missing-{GetSymetricSize(size)}.png";
            if (!IsResourceValid(resourcePath)) return null;
            var stream = assembly.GetManifestResourceStream(resourcePath);
            return Image.FromStream(stream);
        }

        /// <summary>
        /// An exact, case-sensitive match against the names captured in the static constructor; no
        /// partial or suffix matching.
        /// </summary>
        private static bool IsResourceValid(string resourcePath)
        {
            return resurcePathSet.Contains(resourcePath);
        }

        /// <summary>
        /// Produces the "NxN" suffix used in placeholder names. Tracing Size.x48: the name is
        /// "x48", removing the "x" gives "48", and the result is "48x48".
        /// </summary>
        private static string GetSymetricSize(Size size)
        {
            // Size.any, or an integer cast to Size that has no named member, falls back to x16.
            // Without this, ToString on an unnamed value returns digits and the placeholder path
            // would not exist.
            if (size == Size.any || !Enum.IsDefined(typeof(Size), size))
                size = Size.x16;
            var name = size.ToString();
            return $"{name.Replace("x", "")}{name}";
        }

        /// <summary>
        /// A string with no separator splits into a single piece, so the result is an empty string.
        /// The resource paths GetImages passes in always contain several dots.
        /// </summary>
        private static string GetFileName(string filePath, char separator = '.')
        {
            var splitted = filePath.Split(separator);
            // Takes the second-to-last dot-separated segment as the image key, e.g.
            // "ValvaRia.SharedResources.Resources.Images.x16.StatusIcons.ok.png" gives "ok". A
            // name that itself contains a dot keeps only its last part before ".png", so two such
            // files can end up with the same key in the list.
            return splitted.Length >= 2 ? splitted[splitted.Length - 2] : string.Empty;
        }
    }
}
