/*
 * View contract that shows a WorkOrderWizardViewModel and displays a message string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
  public interface IWorkOrderWizardView
  {
    void Show(WorkOrderWizardViewModel model);
    void ShowMessageToUser(string message);
  }
}
