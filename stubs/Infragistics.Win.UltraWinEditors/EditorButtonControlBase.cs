// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): the common base of the text
// and combo editors that carry editor buttons (ButtonsRight, EditorButtonClick come from the masked base).
namespace Infragistics.Win.UltraWinEditors
{
    public abstract partial class EditorButtonControlBase : UltraWinEditorMaskedControlBase
    {
    }
}
