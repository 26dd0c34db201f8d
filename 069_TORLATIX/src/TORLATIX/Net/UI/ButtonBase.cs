using System.ComponentModel;
using System.Drawing;

using App.Resources;

using Infragistics.Win;
using Infragistics.Win.Misc;

using TORLATIX.Net.UI.RESOURCEPOOL;


using System.Windows.Forms;
using System.Resources;
using Newtonsoft.Json.Linq;
using static TORLATIX.Net.UI.ButtonBase;

namespace TORLATIX.Net.UI
{
	/// <summary>
	/// Hämtar ikoner för alla funktionsknappar till .NET-komponenteren som knappresursenheter.
	/// </summary>
	public class ButtonBase : UltraButton
	{
		/// <summary>
		/// Anger funktionstypen för aktuell knappyta.
		/// </summary>
		public enum FunctionType
		{
			Unknown,
			OkButton,
			CancelButton,
			HelpButton,
			ClipboardCopyButton,
			SaveButton,
			DeleteButton,
			OpenButton,
			NoButton,
		}

		public const string CLASS_NAME = "TORLATIX.Net.UI.ButtonBase";

		private FunctionType _function;
		private Image _img;

		public ButtonBase()
		{
			InitializeDesign();
		}

		/// <summary>
		/// Initialisera ett designobjekt för klassen.
		/// </summary>
		private void InitializeDesign()
		{
			// Sizes the image area from the 32x32 icon list so that the icons set in
			// SetFunctionIcon show without scaling.
			ImageSize = ImageResources.ButtonIconsList_32x32.ImageSize;
		}

		/// <summary>
		/// Sätter grafisk bild på knappyta med element i lista genom ett predefinierat funktionstyp.
		/// </summary>
		/// <param name="function">Funktionstyp från listan med ikonelement.</param>
		private void SetFunctionIcon(FunctionType function)
		{
			_function = function;
			_img = null;

			switch (function)
			{
				case FunctionType.OkButton:
					_img = ImageResources.Icon32x32(StringTable.GetCachedString507());
					break;
				case FunctionType.CancelButton:
					_img = ImageResources.Icon32x32(StringTable.GetCachedString508());
					break;
				case FunctionType.HelpButton:
					_img = ImageResources.ButtonIcon32x32(StringTable.GetCachedString509());
					break;
				case FunctionType.SaveButton:
					_img = ImageResources.ButtonIcon32x32(StringTable.GetCachedString510());
					break;
				case FunctionType.DeleteButton:
					_img = ImageResources.ButtonIcon32x32(StringTable.GetCachedString511());
					break;
				case FunctionType.ClipboardCopyButton:
					_img = ImageResources.ButtonIcon32x32(StringTable.GetCachedString512());
					break;
				case FunctionType.OpenButton:
					_img = ImageResources.ButtonIcon32x32(StringTable.GetCachedString513());
					break;
				// NoButton reuses the cancel icon key but takes its tooltip from its own entries.
				case FunctionType.NoButton:
					_img = ImageResources.Icon32x32(StringTable.GetCachedString508());
					break;
			} // switch function

			// Unknown and any value without a case leave _img null here, which clears a previously
			// set icon.
			Appearance.Image = _img;
		}

		/// <summary>
		/// Sätter en hjälptext som kan visas när musen flyttas markören in över knappytan.
		/// </summary>
		/// <param name="function">Funktionstyp från listan med ikon- och hjälpelement.</param>
		private void SetToolTipForFunction(FunctionType function)
		{
			// Unknown has no case and leaves the tooltip unchanged.
			switch (function)
			{
				case FunctionType.OkButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString515(), StringTable.GetCachedString516());

					break;
				case FunctionType.CancelButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString517(), StringTable.GetCachedString518());

					break;
				case FunctionType.HelpButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString519(), StringTable.GetCachedString509());

					break;
				case FunctionType.SaveButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString520(), StringTable.GetCachedString510());

					break;
				case FunctionType.DeleteButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString521(), StringTable.GetCachedString511());

					break;
				case FunctionType.ClipboardCopyButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString522(), StringTable.GetCachedString523());

					break;
				case FunctionType.OpenButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString524(), StringTable.GetCachedString525());

					break;
				case FunctionType.NoButton:
					TooltipText = NetTranslation.Txt(StringTable.GetCachedString514(), StringTable.GetCachedString526(), StringTable.GetCachedString527());

					break;
			}// end switch (function)
		}

		/// <summary>
		/// Sätter en hjälptext som kan visas när musen flyttas markören in över knappytan.
		/// </summary>
		/// <param name="text">Hjälptexten.</param>
		public void SetTooltip(string text)
		{
			// After this call the Function setter no longer replaces the tooltip, as long as the
			// text is not null.
			TooltipText = text;
		}

		/// <summary>
		/// Returnerar eller sätter funktionstyp från listan med elementen.
		/// </summary>
		[ DefaultValue(typeof(FunctionType), "Unknown")]
		public FunctionType Function
		{
			get { return _function; }
			set
			{
				// The icon is always replaced, even when the tooltip is left as it was.
				SetFunctionIcon(value);

				// A tooltip already set, whether by SetTooltip, the designer or an earlier
				// Function value, is kept; the function tooltip is applied only while TooltipText
				// is still null.
				if (TooltipText == null)
					SetToolTipForFunction(value);
			}
		}

		/// <summary>
		/// Returnerar eller sätter bildens horisontella justering på knappytan.
		/// </summary>
		[DefaultValue(typeof(HAlign), "Center")]
		public HAlign ImageAlign
		{
			get { return Appearance.ImageHAlign; }
			set { Appearance.ImageHAlign = value; }
		}


		private string tooltipTitle;
		/// <summary>
		/// Returnerar eller sätter titlen till en hjälptext.
		/// </summary>
		public string TooltipTitle
		{
			get { return tooltipTitle; }
			set
			{
				tooltipTitle = value;
				SetToolTip();
			}
		}

		private string tooltipText; 
		/// <summary>
		/// Returnerar eller sätter värdet till en hjälptext.
		/// </summary>
		public string TooltipText
		{
			get { return tooltipText; }
			// Every change to text or title is pushed to the tooltip manager at once, so the two
			// setters can be called in either order.
			set {
				tooltipText = value;
				SetToolTip();
			}
		}

		/// <summary>
		/// Sätter en hjälptext som kan visas när musen flyttas markören in över knappytan.
		/// </summary>
		private void SetToolTip()
		{
			// Both values are passed together, so setting only the title still shows the text
			// stored earlier, which may be null.
			ToolTipManager.Current.Set(this, this.tooltipText, this.tooltipTitle);

		}
	}
}
