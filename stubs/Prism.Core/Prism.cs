// Stand-in for Prism.Core (not served by NuGet here): delegate commands and the event aggregator with its
// publish/subscribe events, called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Prism
{
    /// <summary>Marks an object that knows whether it is the active one.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}

namespace Prism.Commands
{
    /// <summary>A command that runs a method and can run whenever canExecuteMethod (if given) says so.</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_executeMethod;
        private readonly Func<bool> m_canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            m_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        public bool CanExecute() => m_canExecuteMethod();
        public void Execute() => m_executeMethod();

        bool ICommand.CanExecute(object parameter) => CanExecute();
        void ICommand.Execute(object parameter) => Execute();
    }

    /// <summary>A command whose methods take the command parameter as T.</summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_executeMethod;
        private readonly Func<T, bool> m_canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, _ => true)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            m_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        public bool CanExecute(T parameter) => m_canExecuteMethod(parameter);
        public void Execute(T parameter) => m_executeMethod(parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter is T t ? t : default(T));
        /// <summary>
        /// A parameter that is not a T reaches the command as default(T) here, unlike Prism, whose
        /// DelegateCommand&lt;T&gt; casts the parameter and so throws on a mismatched type.
        /// </summary>
        void ICommand.Execute(object parameter) => Execute(parameter is T t ? t : default(T));
    }
}

namespace Prism.Events
{
    public abstract class EventBase
    {
    }

    /// <summary>An event that subscribers receive on the publisher's thread, in the order they subscribed.</summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> m_subscribers = new List<Action<TPayload>>();

        /// <summary>The subscriber is kept (strongly referenced) until it unsubscribes.</summary>
        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive = false)
        {
            // keepSubscriberReferenceAlive is ignored in this stub, and each subscriber is held
            // strongly whatever its value. Prism instead holds a subscriber through a weak
            // reference when the flag is false, and its Subscribe returns a SubscriptionToken,
            // which this one does not.
            lock (m_subscribers)
                m_subscribers.Add(action);
        }

        public void Subscribe(Action<TPayload> action) => Subscribe(action, false);

        public void Unsubscribe(Action<TPayload> action)
        {
            lock (m_subscribers)
                m_subscribers.Remove(action);
        }

        public bool Contains(Action<TPayload> action)
        {
            lock (m_subscribers)
                return m_subscribers.Contains(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (m_subscribers)
                subscribers = m_subscribers.ToArray();
            foreach (Action<TPayload> subscriber in subscribers)
                subscriber(payload);
        }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>Hands out one event object per event type.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> m_events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (m_events)
            {
                if (!m_events.TryGetValue(typeof(TEventType), out EventBase e))
                {
                    e = new TEventType();
                    m_events[typeof(TEventType)] = e;
                }
                return (TEventType)e;
            }
        }
    }
}
