using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// A command of the data windows (new, edit, delete, save...) together with the buttons and
    /// menu items that run it: activating, deactivating, showing or hiding the function does the
    /// same to all of them. Registered functions are found again by their id.
    /// </summary>
    public class Function
    {
        private static readonly Dictionary<int, Function> s_registered = new Dictionary<int, Function>();
        private readonly List<Control> _controls = new List<Control>();
        private readonly List<ToolStripItem> _menuItems = new List<ToolStripItem>();

        public Function(int id, string description, string caption, NamedGeneralFunctions generalFunction)
        {
            Id = id;
            Description = description;
            Caption = caption;
            GeneralId = (int)generalFunction;
        }

        public Function(NamedFunctions id, string description, string caption, NamedGeneralFunctions generalFunction)
            : this((int)id, description, caption, generalFunction)
        {
        }

        public int Id { get; }

        public string Description { get; }

        public string Caption { get; }

        /// <summary>The general command (NamedGeneralFunctions) this function is a case of.</summary>
        public int GeneralId { get; }

        public bool IsActive { get; private set; }

        /// <summary>A later registration with the same id replaces the earlier one.</summary>
        public static void RegisterFunction(Function function)
        {
            s_registered[function.Id] = function;
        }

        /// <summary>The registered function; the id must have been registered.</summary>
        public static Function GetFunction(NamedFunctions id)
        {
            return s_registered[(int)id];
        }

        public void AssignControl(Control control)
        {
            if (control == null || _controls.Contains(control))
                return;
            _controls.Add(control);
            control.Enabled = IsActive;
        }

        public void AssignControl(ToolStripMenuItem menuItem)
        {
            if (menuItem == null || _menuItems.Contains(menuItem))
                return;
            _menuItems.Add(menuItem);
            menuItem.Enabled = IsActive;
        }

        public void RemoveControl(Control control)
        {
            _controls.Remove(control);
        }

        public void RemoveControl(ToolStripMenuItem menuItem)
        {
            _menuItems.Remove(menuItem);
        }

        public void Enable(bool enable)
        {
            IsActive = enable;
            foreach (var control in _controls)
                control.Enabled = enable;
            foreach (var menuItem in _menuItems)
                menuItem.Enabled = enable;
        }

        public void Activate() => Enable(true);

        public void Deactivate() => Enable(false);

        /// <summary>Activates the given functions; null entries are skipped.</summary>
        public static void Activate(params Function[] functions)
        {
            foreach (var function in functions)
                function?.Activate();
        }

        /// <summary>Deactivates the given functions; null entries are skipped.</summary>
        public static void Deactivate(params Function[] functions)
        {
            foreach (var function in functions)
                function?.Deactivate();
        }

        /// <summary>Shows the buttons and menu items of the given functions; null entries are skipped.</summary>
        public static void Show(params Function[] functions)
        {
            SetVisible(true, functions);
        }

        /// <summary>Hides the buttons and menu items of the given functions; null entries are skipped.</summary>
        public static void Hide(params Function[] functions)
        {
            SetVisible(false, functions);
        }

        private static void SetVisible(bool visible, Function[] functions)
        {
            foreach (var function in functions)
            {
                if (function == null)
                    continue;
                foreach (var control in function._controls)
                    control.Visible = visible;
                foreach (var menuItem in function._menuItems)
                    menuItem.Visible = visible;
            }
        }
    }
}
