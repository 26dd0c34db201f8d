using TORLATIX.ValvaRia.ResourcesPool.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.ResourcesPool
{
/// <summary>
/// Static facade over one shared ImageResourcesBox, so every caller gets the same ImageList
/// instances; changing an image in a returned list changes it for every window that uses it.
/// </summary>
public static class ImageResources
  {
		/// <summary>
		/// Created once when the class is first touched; all properties and lookup methods below
		/// read from this single instance.
		/// </summary>
		private static ImageResourcesBox m_imageResources = new ImageResourcesBox();

		/// <summary> 
		/// Icons for project types.
		/// </summary>
		[ReadOnly(true)]
		public static ImageList TYPE_PRJTYPE_16x16 { get => m_imageResources.imageTYPE_PRJTYPE_16x16; }

    /// <summary> 
    /// Icons for text types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList TYPE_TEATYPE_16x16 { get => m_imageResources.imageTYPE_TEATYPE_16x16; }

    /// <summary> 
    /// Icons for unit types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList TYPE_UGRTYPE_16x16 { get => m_imageResources.imageTYPE_UGRTYPE_16x16; }

    /// <summary> 
    /// Icons for object types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList TYPE_OBJTYPE_16x16 {  get => m_imageResources.imageTYPE_OBJTYPE_16x16; }

    /// <summary> 
    /// Icons for location types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList TYPE_LOCTYPE_16x16 { get => m_imageResources.imageTYPE_LOCTYPE_16x16; }

    /// <summary> 
    /// Icons for part types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList TYPE_PARTTYPE_16x16 { get => m_imageResources.imageTYPE_PARTTYPE_16x16; }

    /// <summary> 
    /// Icons for option types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList TYPE_OPTYPE_16x16 { get => m_imageResources.imageTYPE_OPTYPE_16x16; }

		/// <summary> 
		/// Icons for equipment types.
		/// </summary>
		[ReadOnly(true)]
		public static ImageList TYPE_EQTYPE_16x16 { get => m_imageResources.imageTYPE_EQTYPE_16x16; }

    /// <summary>
    /// Icons for country types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList TYPE_COUNTRY_16x16 {  get => m_imageResources.imageTYPE_CTRYTYPE_16x16; }


    /// <summary> 
    /// Icons for language types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList TYPE_LANGUAGE_16x16 {  get => m_imageResources.imageTYPE_LANGTYPE_16x16; }

    /// <summary> 
    /// List of icons for server or file types.
    /// </summary>
    [ReadOnly(true)]
		public static ImageList ServerOrFileTypeIconsList_16x16 => m_imageResources.imageServerOrFileType_16x16;

		/// <summary> 
		/// Icon for server or file type by there name.
		/// </summary>
		/// <param name="typeName">Type name.</param>
		/// <returns></returns>
		public static System.Drawing.Image ServerOrFileTypeIcon16x16(string typeName)
    {
			// Lookup by key: an unknown or null name gives null from the indexer instead of
			// throwing, which is what the fallback below relies on.
			System.Drawing.Image image = m_imageResources.imageServerOrFileType_16x16.Images[typeName];
			// Unknown names fall back to the first image, so the list must hold at least one image
			// or the indexer throws.
			if (image == null)
				image = m_imageResources.imageServerOrFileType_16x16.Images[0];
			// The image comes from the shared list, so callers should not dispose it.
			return image;
    }

    /// <summary> 
    /// List of icons for authentication types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList AuthenticationTypeIconsList_16x16 => m_imageResources.imageAuthentication_16x16;

		/// <summary> 
		/// Icon for authentication type by there name.
		/// </summary>
		/// <param name="authName">Authentication name.</param>
		/// <returns></returns>
		public static System.Drawing.Image AuthenticationTypeIcon16x16(string authName)
    {
			// Same rule as the other lookups: an unknown name falls back to the first
			// authentication icon.
			System.Drawing.Image image = m_imageResources.imageAuthentication_16x16.Images[authName];
			if (image == null)
				image = m_imageResources.imageAuthentication_16x16.Images[0];
			return image;
    }

    /// <summary>
    /// List of icons for user group types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList UserGroupTypeIconsList_16x16 => m_imageResources.imageUserGroups_16x16;
      
    /// <summary>
    /// Icon for user group type by there name.
    /// </summary>
    /// <param name="groupName">user group name.</param>
    /// <returns></returns>
		public static System.Drawing.Image UserGroupTypeIcon16x16(string groupName)
    {
			// Unknown group names fall back to the first icon of the user group list.
			System.Drawing.Image image = m_imageResources.imageUserGroups_16x16.Images[groupName];
			if (image == null)
				image = m_imageResources.imageUserGroups_16x16.Images[0];
			return image;
    }

    /// <summary>
    /// List of icons for tool strip buttons.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList ToolStripIconsList_16x16 => m_imageResources.imageToolStripIcons_16x16;

    /// <summary>
    /// Icon for tool strip button by there name.
    /// </summary>
    /// <param name="buttonName">Button name.</param>
    /// <returns></returns>
		public static System.Drawing.Image ToolStripIcon16x16(string buttonName)
    {
			// Unknown button names fall back to the first toolbar icon, so a typo shows a wrong
			// icon rather than none.
			System.Drawing.Image image = m_imageResources.imageToolStripIcons_16x16.Images[buttonName];
			if (image == null)
				image = m_imageResources.imageToolStripIcons_16x16.Images[0];
			return image;
    }

    /// <summary>
    /// Icons for project types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList TYPE_PRJTYPE_32x32 => m_imageResources.imageTYPE_PRJTYPE_32x32;

    /// <summary>
    /// Icon for project button.
    /// </summary>
    /// <param name="buttonName">Button name.</param>
    /// <returns></returns>
		public static System.Drawing.Image ProjectButtonIcon32x32(string buttonName)
    {
			// Unknown names fall back to the first 32x32 project icon.
			System.Drawing.Image image = m_imageResources.imageTYPE_PRJTYPE_32x32.Images[buttonName];
			if (image == null)
				image = m_imageResources.imageTYPE_PRJTYPE_32x32.Images[0];
			return image;
    }

    /// <summary>
    /// Icons for job types.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList TYPE_JOBTYPE_32x32 => m_imageResources.imageTYPE_JOBTYPE_32x32;

    /// <summary>
    /// Icon for job button.
    /// </summary>
    /// <param name="buttonName">Button name.</param>
    /// <returns></returns>
		public static System.Drawing.Image JobButtonIcon32x32(string buttonName)
    {
			// Unknown names fall back to the first 32x32 job icon.
			System.Drawing.Image image = m_imageResources.imageTYPE_JOBTYPE_32x32.Images[buttonName];
			if (image == null)
				image = m_imageResources.imageTYPE_JOBTYPE_32x32.Images[0];
			return image;
    }

    /// <summary>
    /// List of button icons.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList ButtonIconsList_32x32 => m_imageResources.imageButtonIcons_32x32;

    /// <summary> 
    /// Get icon for a button.
    /// </summary>
    /// <param name="buttonName">The button name in English.</param>
    /// <returns>The icon image.</returns>
		public static System.Drawing.Image ButtonIcon32x32(string buttonName)
    {
			// Keys are the English button names; a localized caption would miss and give the first
			// icon.
			System.Drawing.Image image = m_imageResources.imageButtonIcons_32x32.Images[buttonName];
			if (image == null)
				image = m_imageResources.imageButtonIcons_32x32.Images[0];
			return image;
    }

    /// <summary>
    /// List of ValvaRia icons.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList ValvaRiaIconsList_32x32 => m_imageResources.imageValvaRiaIcons_32x32;

    /// <summary> 
    /// Get icon for a item.
    /// </summary>
    /// <param name="itemName">The item name in English.</param>
    /// <returns>The icon image of the item.</returns>
		public static System.Drawing.Image ValvaRiaIcon32x32(string itemName)
    {
			// Keys are English item names; an unknown one yields the first icon of the list.
			System.Drawing.Image image = m_imageResources.imageValvaRiaIcons_32x32.Images[itemName];
			if (image == null)
				image = m_imageResources.imageValvaRiaIcons_32x32.Images[0];
			return image;
    }

    /// <summary> 
    /// Get multimedia icon.
    /// </summary>
    /// <param name="itemName">The item name in English.</param>
    /// <returns>The icon image of the item.</returns>
		public static System.Drawing.Image Multimedia_16x16(string itemName)
    {
			// No list property is exposed for these icons; this lookup is the only way in here,
			// with the same fallback to the first image.
			System.Drawing.Image image = m_imageResources.imageMultimedia_16x16.Images[itemName];
			if (image == null)
				image = m_imageResources.imageMultimedia_16x16.Images[0];
			return image;
    }

    /// <summary>
    /// List of dialog icons.
    /// </summary>
    [ReadOnly(true)]
    public static ImageList DialogIconsList_48x48 => m_imageResources.imageDialogIcons_48x48;

    /// <summary>
    /// Get dialog icon by dialog name.
    /// </summary>
    /// <param name="dialogName">Dialog name.</param>
    /// <returns></returns>
    public static System.Drawing.Image DialogIcon48x48(string dialogName)
    {
      // Unknown dialog names fall back to the first 48x48 icon.
      System.Drawing.Image image = m_imageResources.imageDialogIcons_48x48.Images[dialogName];
      if (image == null)
        image = m_imageResources.imageDialogIcons_48x48.Images[0];
      return image;
    }

    /// <summary>
    /// Returns the picture box's current image, which may be null if none is set.
    /// </summary>
    public static System.Drawing.Image ValvaRiaDesktop_1024x768()
    {
      return m_imageResources.pictureValvaRiaDesktop_1024x768.Image;
    }

    /// <summary>
    /// Assembly name, location and Version.
    /// </summary>
    [ReadOnly(true)]
    public static string[] AssemblyInfo
    {
      get
      {
        // Order is fixed: name, file location, version; callers index into this array by position.
        return new string[]
        {
          System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
          System.Reflection.Assembly.GetExecutingAssembly().Location,
          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
        };
      }
    }

    /// <summary>
    /// Static method named like object.GetType; it hides the inherited name and always returns the
    /// type of this class.
    /// </summary>
    public static Type GetType()
    {
      return typeof(ImageResources);
    }

  }
}
