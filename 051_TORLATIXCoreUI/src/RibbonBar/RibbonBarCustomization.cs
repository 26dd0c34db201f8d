/*
 * Saves and restores a ribbon's layout as an XML file at DataRoot/FileName, then sets up the
 * ribbon's customization provider. UpdateRibbonCustomization restores the layout once per
 * instance, never in viewer mode, and takes the saved show/hide flag into RibbonAllowShowHide
 * before applying that flag to ribbon and QAT customization. TerminateRibbonCustomization writes
 * the layout and flag back unless in viewer mode. Subclasses supply DataRoot and IsViewerMode.
 */
using System.Data;
using System.IO;
using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;
using Infragistics.Win.UltraWinToolbars;
using SerializationFormat = Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.SerializationFormat;

namespace TORLATIX.Core.UI.RibbonBar
{
	public class RibbonBarCustomization
	{
		private const string CLASS_NAME = "TORLATIX.Core.UI.RibbonBar.RibbonBarCustomization";
		private const StockItemModificationOption RibbonStockItemModificationOptions = (StockItemModificationOption)32702;
		private readonly UltraToolbarsManager tlbrManager;
		/// <summary>
		/// Set after a successful restore, so later updates don't reload the file over the live
		/// ribbon.
		/// </summary>
		private bool ribbonLoaded;
		/// <summary>
		/// The restore overwrites this field, and the save writes out whatever it holds at
		/// termination.
		/// </summary>
		public bool RibbonAllowShowHide;

		protected virtual bool IsViewerMode { get { return false; } }
		protected virtual string DataRoot { get { return ""; } }

		private string fileName = "ribbon.xml";
		public string FileName { get { return this.fileName; } set { this.fileName = value; } }

		public RibbonBarCustomization(UltraToolbarsManager toolbar)
		{
			this.tlbrManager = toolbar;
		}

		protected void SerializeRibbon()
		{
			string path = Path.Combine(DataRoot, FileName);

			// Creates the folder first so the save has a place to write.
			if (!Directory.Exists(DataRoot))
				Directory.CreateDirectory(DataRoot);

			RibbonBarModel.SaveXml(this.tlbrManager, path, this.RibbonAllowShowHide);
		}

		private bool DeserializeRibbon()
		{
			if (this.ribbonLoaded || IsViewerMode)
				return false;

			string path = Path.Combine(DataRoot, FileName);
			// With no saved file, RibbonAllowShowHide keeps its current value.
			if (!File.Exists(path))
				return false;

			// load as serialized.
			bool customizationStatus;
			RibbonBarModel.RestoreXml(tlbrManager, path, out customizationStatus);

			// grab the persisted value so that we can handle it appropriately
			this.RibbonAllowShowHide = customizationStatus;

			this.ribbonLoaded = true;

			return true;
		}

		public void UpdateRibbonCustomization()
		{
			// The result is ignored, so the provider settings below are applied whether or not
			// anything loaded.
			DeserializeRibbon();

			UltraRibbonCustomizationProvider ribbonProvider =
				this.tlbrManager.Ribbon.RibbonCustomizationProvider as UltraRibbonCustomizationProvider;
			// If the provider is some other type, no customization settings are applied.
			if (ribbonProvider != null)
			{
				ribbonProvider.DefaultSerializationFormat = SerializationFormat.Binary;
				ribbonProvider.StockItemModificationOptions = RibbonStockItemModificationOptions;
				ribbonProvider.AllowRibbonCustomization = RibbonAllowShowHide;
				ribbonProvider.AllowQATCustomization = RibbonAllowShowHide;
			}
		}

		public void TerminateRibbonCustomization()
		{
			if (!IsViewerMode)
			{
				SerializeRibbon();
			}
		}

	}
}
