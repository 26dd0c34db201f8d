// Stand-in for System.Windows.Interactivity (Blend SDK, not served by NuGet here): XAML triggers. An EventTrigger
// listens to the named event of the object it is attached to and runs its actions with the event's arguments.
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Interaction.GetTriggers makes an object's collection on its first call. Each trigger added
    /// after that is attached to the object, and the trigger then attaches its actions.
    /// EventTrigger subscribes to the named event by reflection and passes each event's args to its
    /// actions. InvokeCommandAction runs Command with CommandParameter, or with those args when no
    /// parameter is set.
    /// </summary>
    public class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : AttachableObject
    {
        public TriggerActionCollection Actions { get; } = new TriggerActionCollection();

        protected override void OnAttached()
        {
            foreach (TriggerAction action in Actions)
                action.Attach(AssociatedObjectBase);
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
                action.CallInvoke(parameter);
        }
    }

    public class EventTrigger : TriggerBase
    {
        public string EventName { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            // The event is looked up only on the attached object itself. Unlike the Blend SDK,
            // this stub has no SourceName or SourceObject to point the trigger at another element.
            EventInfo info = AssociatedObjectBase.GetType().GetEvent(EventName);
            if (info == null)
                throw new ArgumentException("No event " + EventName + " on " + AssociatedObjectBase.GetType().Name);
            MethodInfo handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            info.AddEventHandler(AssociatedObjectBase, Delegate.CreateDelegate(info.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(e);
        }
    }

    public class TriggerCollection : FreezableCollection<TriggerBase>
    {
        internal DependencyObject Owner { get; set; }

        public TriggerCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (Owner != null && e.NewItems != null)
                    foreach (TriggerBase trigger in e.NewItems)
                        trigger.Attach(Owner);
            };
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        /// <summary>The triggers of an object; the collection is made on first use and attaches what is added.</summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection { Owner = obj };
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    /// <summary>Runs a command (if it can run) with CommandParameter, or with the trigger's parameter when none is set.</summary>
    public class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), null);

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            object argument = CommandParameter ?? parameter;
            if (Command != null && Command.CanExecute(argument))
                Command.Execute(argument);
        }
    }
}
