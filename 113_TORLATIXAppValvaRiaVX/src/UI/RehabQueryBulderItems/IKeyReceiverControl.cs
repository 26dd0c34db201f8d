/*
 * Lets a control forward a typed character to a control matched by text, or check for a word.
 */
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public interface IKeyReceiverControl
    {
        void FindControlByTextAndSendChar(string text, char c);

        bool FindWord(string wordToCheck);
    }
}
