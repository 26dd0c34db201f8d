// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): the common base of the text
// and combo editors that carry editor buttons (ButtonsRight, EditorButtonClick come from the masked base).
namespace Infragistics.Win.UltraWinEditors
{
    public abstract partial class EditorButtonControlBase : UltraWinEditorMaskedControlBase
    {
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public abstract partial class UltraWinEditorMaskedControlBase
    {
        /// <summary>The character a mask shows for an empty position; the stand-in editors show no mask and keep it only.</summary>
        public char PromptChar { get; set; } = '_';
    }
}
