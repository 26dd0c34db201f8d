/*
 * Finds open WinForms forms and shows a dialog on its owner's thread.
 * GetLastOpenFormOnCurrentThread scans the call stack for the nearest method declared in a Form
 * subclass, then returns the first open form of that exact type, or null.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TORLATIX.Core.UI.DialogsV2
{
    public static class FormExtension
    {
        public static Form GetLastOpenForm()
        {
            return Application.OpenForms[Application.OpenForms.Count - 1];
        }


        public static Form GetLastOpenFormOnCurrentThread()
        {
            return GetOpenForm(GetLastFormCallerOnCurrentThread());
        }

        private static string GetLastFormCallerOnCurrentThread()
        {
            string name = null;

            var trace = new StackTrace();
            // Frames run from innermost outward, so the closest Form-derived caller wins.
            for (int i = 0; i < trace.FrameCount; i++)
            {
                var frame = trace.GetFrame(i);
                var method = frame.GetMethod();
                var declaringType = method.DeclaringType;

                if (declaringType == null || declaringType.AssemblyQualifiedName == null)
                    continue;

                // Reloading by assembly-qualified name yields null for a declaring type that cannot be
                // resolved by name, and that frame is skipped.
                var type = Type.GetType(declaringType.AssemblyQualifiedName, false);

                if (type == null)
                    continue;

                // IsSubclassOf excludes Form itself, so only derived form classes match.
                if (type.IsSubclassOf(typeof(Form)))
                {
                    name = type.FullName;
                    break;
                }
            }

            return name;
        }


        private static Form GetOpenForm(string name)
        {
            if (name == null)
                return null;

            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                var form = Application.OpenForms[i];
                // Matching is by type name, so with several open instances of one class, the first
                // in OpenForms order is returned.
                if (name == form.GetType().FullName)
                    return form;
            }

            return null;
        }


        public static DialogResult OnThreadOwner(this Form form, Form owner)
        {
            // Invoke runs ShowDialog on owner's creating thread and blocks until it closes.
            return (DialogResult)owner.Invoke(new Func<DialogResult>(() => form.ShowDialog(owner)));
        }
    }
}
