/*
 * View contract for a login dialog: settable credentials, remember-me flag and avatar image, plus
 * methods that set the dialog result, show a message box and display a LoginDialogModel.
 */
namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
  public interface ILoginDialogView
  {
    string UserName { get; set; }
    string Password { get; set; }
    bool RememberMe { get; set; }

    System.Drawing.Image AvatarImage { get; set; }

    void SetDialogResult(System.Windows.Forms.DialogResult result);
    void DisplayMessage(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);

    void ShowData(LoginDialogModel model);
  }
}
