// Stand-in for System.Windows.Interactivity (Blend SDK, not served by NuGet here): a behaviour or trigger action
// is attached to one object, keeps it as AssociatedObject and is told when it is attached and detached.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class AttachableObject : Animatable
    {
        private DependencyObject m_associatedObject;

        protected DependencyObject AssociatedObjectBase => m_associatedObject;

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == m_associatedObject)
                return;
            if (m_associatedObject != null)
                throw new InvalidOperationException("Already attached to another object.");
            WritePreamble();
            m_associatedObject = dependencyObject;
            WritePostscript();
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            WritePreamble();
            m_associatedObject = null;
            WritePostscript();
        }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : AttachableObject where T : DependencyObject
    {
        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    public abstract class TriggerAction : AttachableObject
    {
        /// <summary>Runs the action for a firing trigger with the trigger's parameter.</summary>
        public void CallInvoke(object parameter)
        {
            if (AssociatedObjectBase != null)
                Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected T AssociatedObject => (T)AssociatedObjectBase;
    }
}
