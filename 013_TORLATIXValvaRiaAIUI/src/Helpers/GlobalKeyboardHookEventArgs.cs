/*
 * Event data that carries one low-level keyboard input record and the keyboard state. It inherits
 * a Handled flag, which handlers can set.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.AI.UI.Helpers
{
    internal class GlobalKeyboardHookEventArgs : HandledEventArgs
    {
        public GlobalKeyboardHook.KeyboardState KeyboardState { get; private set; }
        public GlobalKeyboardHook.LowLevelKeyboardInputEvent KeyboardData { get; private set; }


        public GlobalKeyboardHookEventArgs(
          GlobalKeyboardHook.LowLevelKeyboardInputEvent keyboardData, GlobalKeyboardHook.KeyboardState keyboardState)
        {
            KeyboardData = keyboardData;
            KeyboardState = keyboardState;
        }
    }
}
