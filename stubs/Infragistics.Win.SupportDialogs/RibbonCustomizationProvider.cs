// Stand-in for Infragistics.Win.SupportDialogs.RibbonCustomizationProvider (not served by any
// registry): the component a ribbon names as its customization provider; it holds whether a
// user may customize the ribbon and the quick access toolbar, and in which format layouts are kept.
using System;
using System.ComponentModel;

namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    public enum SerializationFormat { Binary, Xml }

    [Flags]
    public enum StockItemModificationOption
    {
        None = 0,
        AddTab = 1,
        RemoveTab = 2,
        RenameTab = 4,
        MoveTab = 8,
        AddGroup = 16,
        RemoveGroup = 32,
        RenameGroup = 64,
        MoveGroup = 128,
        AddTool = 256,
        RemoveTool = 512,
        RenameTool = 1024,
        MoveTool = 2048,
        HideTab = 4096,
        HideGroup = 8192,
        HideTool = 16384,
    }

    public partial class UltraRibbonCustomizationProvider : Component
    {
        public UltraRibbonCustomizationProvider() { }

        public UltraRibbonCustomizationProvider(IContainer container) { container?.Add(this); }

        public SerializationFormat DefaultSerializationFormat { get; set; }

        public StockItemModificationOption StockItemModificationOptions { get; set; }

        public bool AllowRibbonCustomization { get; set; }

        public bool AllowQATCustomization { get; set; }

        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager { get; set; }
    }
}

namespace Infragistics.Win.SupportDialogs.MsgBoxEx { internal static class NamespaceMarker { } }
namespace Infragistics.Win.SupportDialogs.MessageDialog { internal static class NamespaceMarker { } }

namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    // The stand-in shows no customization dialog: AfterCustomizationDialogClosed is declared for its handlers
    // and raised by nothing here.
    public partial class AfterCustomizationDialogClosedEventArgs : EventArgs
    {
    }

    public delegate void AfterCustomizationDialogClosedEventHandler(object sender, AfterCustomizationDialogClosedEventArgs e);

    public partial class UltraRibbonCustomizationProvider
    {
        public event AfterCustomizationDialogClosedEventHandler AfterCustomizationDialogClosed;
    }
}
