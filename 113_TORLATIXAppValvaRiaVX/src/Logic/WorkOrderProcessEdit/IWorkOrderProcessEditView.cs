/*
 * View contract that shows a WorkOrderProcessEditViewModel and displays a message string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
  public interface IWorkOrderProcessEditView
  {
    void Show(WorkOrderProcessEditViewModel model);
    void ShowMessageToUser(string message);
  }
}
