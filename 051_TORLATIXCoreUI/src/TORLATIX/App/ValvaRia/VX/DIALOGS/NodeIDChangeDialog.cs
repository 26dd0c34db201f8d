using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI.MessageDialogs;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Decides whether a changed node ID renames the node or creates a new one, optionally reusing
    /// a stored choice instead of asking.
    /// </summary>
    public class NodeIDChangeDialog
    {
        public enum NodeIDChangeDialogResult
        {
            ChangeNodeID = 0,
            CreateNewNode = 1,
            Cancel = 2
        }
       
        /// <summary>
        /// This class displays a dialog to the users letting them choose which action they want to perform if they changed the sewer node's name:
        /// If they choose to update the name of the episode node, the node's name node will be updated to match the new name
        /// If they choose to create a new node, a new node with the new name will be created.
        /// </summary>
        
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.NodeIDChangeDialog";
        private const string CONFIG_KEY_REMEMBERMYCHOICE = "NodeIDChangeDialog_ChangeNodeID";
        private const string RENAME_CONFIG_VALUE = "Rename";
        private const string CREATE_CONFIG_VALUE = "Create";

        /// <summary>
        /// The stored value is "Rename", "Create" or an empty string, under a single fixed config
        /// key.
        /// </summary>
        private static readonly Action<Action<string, string>, string> _saveOptionRememberMyChoice = (setConfigOptionAction, rememberMyChoice) =>
        {
            setConfigOptionAction(CONFIG_KEY_REMEMBERMYCHOICE, rememberMyChoice);
        };
        
        private static readonly Func<Func<string, string>, string> _getOptionRememberMyChoice = (getConfigOptionAction) =>
        {
            return getConfigOptionAction(CONFIG_KEY_REMEMBERMYCHOICE);
        };
        
        
        private static NodeIDChangeDialogResult TranslateDialogResult(DialogResult result)
        {
            switch (result) 
            {
                case DialogResult.Yes:
                    return NodeIDChangeDialogResult.ChangeNodeID;
                case DialogResult.No:
                    return NodeIDChangeDialogResult.CreateNewNode;
                default:
                    return NodeIDChangeDialogResult.Cancel;
            }
        }

        
        /// <summary>
        /// Displays a dialog to the user asking them what action to take when the node ID was changed
        /// </summary>
        /// <param name="parentWindow">Parent window</param>
        /// <param name="setConfigOption">Delegate des Connectors für setConfigOption</param>
        /// <param name="getConfigOption">Delegate des Connectors für getConfigOption</param>
        /// <param name="forceShowPopup">Decides if the popup should be shown, even if the 'don't show again' value is set</param>
        /// <returns>The choice the user made</returns>
        public static NodeIDChangeDialogResult AskToChangeNodeID(IWin32Window parentWindow, Action<string, string> setConfigOption, Func<string, string> getConfigOption, bool forceShowPopup)
        {
            // A stored choice is only honoured when the popup is not forced; forcing always shows
            // the dialog.
            if (!forceShowPopup)
            {
                var rememberMyChoice = _getOptionRememberMyChoice(getConfigOption);
                
                if (!string.IsNullOrEmpty(rememberMyChoice))
                {
                    // Any stored value other than the two known ones falls through and the dialog
                    // is shown as if nothing were stored.
                    switch (rememberMyChoice) {
                        case RENAME_CONFIG_VALUE:
                            return NodeIDChangeDialogResult.ChangeNodeID;
                        case CREATE_CONFIG_VALUE:
                            return NodeIDChangeDialogResult.CreateNewNode;
                    }
                }
            }

            // Yes maps to rename and No to create new node; the checkbox result carries the
            // "remember my choice" state.
            var res = VXMessageBox.Show(parentWindow,
                Core.Translation.Txt(CLASS_NAME, "lblMessage", "Would you like to change the node ID, add a new node, or cancel?"),
                Core.Translation.Txt(CLASS_NAME, "lblTitle", "Node ID changed"),
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                new VxMessageBoxCustomOptions
                {
                    ButtonYesImage = new Bitmap(Resources.ButtonIcon32x32("icon-data-rename-32x32")),
                    ButtonNoImage = new Bitmap(Resources.ButtonIcon32x32("New")),
                    ButtonYesToolTip = Core.Translation.Txt(CLASS_NAME, "cmdRename", "Change Node ID"),
                    ButtonNoToolTip = Core.Translation.Txt(CLASS_NAME, "cmdCreateNew", "Create New Node")
                },
                true, 
                Core.Translation.Txt(CLASS_NAME, "chkRememberChoice", "Remember my choice"),
                false               
            );

            // Save the choice if rememberMyChoice is true
            if (res.CheckboxResult)  {
                // Cancel is never remembered, even with the checkbox ticked, so the next call asks
                // again.
                switch (res.DialogResult){
                    case DialogResult.Yes:
                        _saveOptionRememberMyChoice(setConfigOption, RENAME_CONFIG_VALUE);
                        break;
                    case DialogResult.No:
                        _saveOptionRememberMyChoice(setConfigOption, CREATE_CONFIG_VALUE);
                        break;
                }
            } else {
                // If not rememberMyChoice, remove the key
                setConfigOption(CONFIG_KEY_REMEMBERMYCHOICE, "");
            }
            
			// translate to own enum
            return TranslateDialogResult(res.DialogResult);
        }
    }
}
