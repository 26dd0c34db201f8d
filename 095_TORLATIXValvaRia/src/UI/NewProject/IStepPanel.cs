using System.Drawing;

namespace TORLATIX.ValvaRia.UI.NewProject
{
  /// <summary>
  /// defines members of the panels that are displayed in the NewProjectWizard
  /// </summary>
  public interface IStepPanel
  {
    /// <summary>
    /// ValidateStep and ValidateOnNextClick are separate checks. The second one is the check tied
    /// to the Next click.
    /// </summary>
    bool ValidateStep();
    bool ValidateOnNextClick();
    /// <summary>
    /// Gets the panel's controls ready.
    /// </summary>
    void PrepareControls();
    bool Visible { get; set; }
    Point Location { get; set; }
  }
}
