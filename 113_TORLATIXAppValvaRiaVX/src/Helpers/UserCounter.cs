/*
 * Maps shortcut key actions to OSD panel functions that start a new section note, nanotech rate or
 * annotation; all other actions are ignored.
 */
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.UISettings;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

internal class UserCounter
{
    public static void OnShortCutPressed(RegisteredKeyActions action)
    {
        if (action == RegisteredKeyActions.AddNoteSection)
            Super.CurrentOSDPanel.ExecutePanelFunction(
                ValvaRiaCOMM.PanelFunctions.ActivateSectionNewNote);
        if (action == RegisteredKeyActions.AddNanotechRate)
            Super.CurrentOSDPanel.ExecutePanelFunction(
                ValvaRiaCOMM.PanelFunctions.ActivateSectionNanotechRateNew);
        if (action == RegisteredKeyActions.AddAnnotationSection)
            Super.CurrentOSDPanel.ExecutePanelFunction(
                ValvaRiaCOMM.PanelFunctions.ActivateSectionNewAnnotation);
    }
}
