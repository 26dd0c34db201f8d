using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Input;

namespace ValvaRia.Draw.EventsHandling
{
    /// <summary>
    /// Custom Interaction where you can specify a named Command, or a bindable Command property. The Command is executed
    /// with the parameter of the firing trigger, provided that it can execute.
    /// </summary>
    public class InvokeCommandWithArgsAction : TriggerAction<DependencyObject>
    {
        #region properties

        /// <summary>
        /// Registered with no metadata, so the default value is null and ResolveCommand falls back
        /// to CommandName.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandWithArgsAction), null);

        private string commandName;
        public string CommandName
        {
            get
            {
                ReadPreamble();
                return commandName;
            }
            set
            {
                // Compares through the getter, so ReadPreamble runs first; assigning the same name
                // is a no-op and raises no change notification.
                if (CommandName != value)
                {
                    WritePreamble();
                    commandName = value;
                    WritePostscript();
                }
            }
        }

        [Browsable(false)]
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }

            set
            {
                SetValue(CommandProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            if (AssociatedObject != null)
            {
                var command = ResolveCommand();
                // CanExecute is asked with the same trigger parameter that Execute gets.
                if (command != null && command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
            }
        }

        /// <summary>
        /// Eventually retrieves the ICommand bound to the CommandProperty property
        /// </summary>
        /// <returns></returns>
        private ICommand ResolveCommand()
        {
            ICommand command = null;
            // A bound Command always wins; CommandName is consulted only when Command is null.
            if (Command != null)
            {
                command = Command;
            }
            else if (AssociatedObject != null)
            {
                // Only public instance properties of type ICommand whose name matches CommandName
                // exactly, case-sensitive, are considered; with no match the result stays null and
                // Invoke does nothing.
                foreach (PropertyInfo candidatePropertyInfo in AssociatedObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (typeof(ICommand).IsAssignableFrom(candidatePropertyInfo.PropertyType)
                        && string.Equals(candidatePropertyInfo.Name, CommandName, StringComparison.Ordinal))
                    {
                        // The loop does not stop at a match, so the last matching property
                        // returned by reflection is used.
                        command = (ICommand)candidatePropertyInfo.GetValue(AssociatedObject, null);
                    }
                }
            }

            return command;
        }
    }
}
