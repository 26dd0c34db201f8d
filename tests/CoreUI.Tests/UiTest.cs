using System;
using System.Reflection;
using System.Windows.Forms;

namespace CoreUI.Tests
{
    /// <summary>Helpers to drive WinForms controls the way a user does (under Xvfb).</summary>
    internal static class UiTest
    {
        static UiTest()
        {
            // The program's root is the folder it runs from; the translations are looked up there.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Runs the static setup above.</summary>
        public static void Init() { }

        public static Form Show(params Control[] controls)
        {
            var form = new Form { Width = 700, Height = 400 };
            foreach (var c in controls)
                form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Raises a protected On... event method, as the control does for user input.</summary>
        public static void Raise(Control control, string method, params object[] args)
        {
            var m = control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                Array.ConvertAll(args, a => a.GetType()), null);
            m.Invoke(control, args);
            Application.DoEvents();
        }

        /// <summary>Runs the action once the modal dialog is up.</summary>
        public static void WhenShown(Form dialog, Action action)
        {
            dialog.Shown += (s, e) => dialog.BeginInvoke(action);
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];
    }
}
