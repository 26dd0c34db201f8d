/*
 * Base classes for INotifyPropertyChanged, raising the event by a name given either as a string or
 * through a lambda over a property.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    [Serializable]
    public abstract class NotifyObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With CallerMemberName, a call from inside a property setter passes that property's name.
        /// Nothing happens when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// The lambda's body must be a member access: () =&gt; ProjectStatus yields
        /// "ProjectStatus". Any other body fails the cast with InvalidCastException.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> memberExpression)
        {
            var expression = (MemberExpression)memberExpression.Body;
            RaisePropertyChanged(expression.Member.Name);
        }
    }

    [Serializable]
    public abstract class NotifyObject<T> : NotifyObject
    {

        /// <summary>
        /// This overload accepts only lambdas returning T. Lambdas returning another type, such as
        /// a property value, bind to the generic base method instead.
        /// </summary>
        protected void RaisePropertyChanged(Expression<Func<T>> memberExpression)
        => RaisePropertyChanged<T>(memberExpression);
    }
}
