/*
 * Contract supplying a process step, a post-process step, dialog title, label text and a popup
 * flag.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces
{
  public interface IProgressBarDialogUser
  {
    void PerformProcess();
    void PerformPostProcess();
    string GetDialogTitle();
    string GetLabelText();
    bool ShowResultPopup { get; }
  }
}
