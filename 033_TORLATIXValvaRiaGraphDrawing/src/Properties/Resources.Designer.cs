namespace TORLATIX.ValvaRia.GraphDrawing.Properties;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;
	private static CultureInfo resourceCulture;

	internal Resources()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("TORLATIX.ValvaRia.GraphDrawing.Properties.Resources", typeof(Resources).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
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

	internal static Bitmap icon_85_rotate_right
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("icon_85_rotate_right", resourceCulture);
		}
	}

	internal static Bitmap North_Arrow
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("North_Arrow", resourceCulture);
		}
	}
}
