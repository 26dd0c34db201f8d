// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): the common base of the text
// and combo editors that carry editor buttons (ButtonsRight, EditorButtonClick come from the masked base); the
// buttons of ButtonsLeft and ButtonsRight are shown at the editor's edges and a click raises EditorButtonClick.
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

        protected UltraWinEditorMaskedControlBase()
        {
            ButtonsLeft.Changed += (s, e) => ShowEditorButtons(ButtonsLeft, System.Windows.Forms.DockStyle.Left);
            ButtonsRight.Changed += (s, e) => ShowEditorButtons(ButtonsRight, System.Windows.Forms.DockStyle.Right);
        }

        private void ShowEditorButtons(EditorButtonsCollection buttons, System.Windows.Forms.DockStyle side)
        {
            foreach (var old in System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<System.Windows.Forms.Button>(Controls)))
                if (old.Dock == side && old.Tag is EditorButtonBase)
                    Controls.Remove(old);
            foreach (EditorButtonBase button in buttons)
            {
                var shown = new System.Windows.Forms.Button
                {
                    Text = (button as EditorButton)?.Text ?? "...",
                    Tag = button,
                    Dock = side,
                    Width = button.Width > 0 ? button.Width : 24,
                    Visible = button.Visible,
                    Enabled = button.Enabled
                };
                shown.Click += (s, e) => PerformEditorButtonClick(button);
                Controls.Add(shown);
            }
        }
    }
}
