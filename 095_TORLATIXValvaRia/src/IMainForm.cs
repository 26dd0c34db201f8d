using System.Windows.Forms;

namespace TORLATIX.ValvaRia
{
  /// <summary>
  /// ValvaRia main form interface
  /// </summary>
  public interface IMainForm
  {
    /// <summary>
    /// if a player is in viewer mode and the player is currently in the folder
    /// "iTORLATIX" folder, then close file to prevent in-use  errors 
    /// </summary>
    void ResetVideoContainerIfPlayingFile(string file);

    /// <summary>
    /// Runs the ValvaRia UI Function that opens the Section Editor 
    /// </summary>
    void RunFunction_SectionEditor();

    /// <summary>
    /// Runs the ValvaRia UI Function that opens the Lateral Editor 
    /// </summary>
    void RunFunction_LSEditor();

    /// <summary>
    /// Runs the ValvaRia UI Function that opens the Node Editor 
    /// </summary>
    void RunFunction_NodeEditor();
  }
}
