/*
 * Attaches a handler to an object's PropertyChanged that runs an action whenever a notice names
 * the property picked by the lambda, or names none, which means all properties changed. The name
 * is worked out once, when the handler is attached, and the handler stays attached.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace playlistfinder.helper.extensions
{
    public static class NotifyPropertyChanged
    {
        public static void ExecuteOnChange<T, TProperty>(this T obj, Expression<Func<T, TProperty>> property, Action executeAction)
            where T : INotifyPropertyChanged
        {
            string modelPropertyName = PropertyName.For(property);

            obj.PropertyChanged +=
                delegate(object s, PropertyChangedEventArgs e)
                {
                    if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals(modelPropertyName))
                    {
                        executeAction();
                    }
                };
        }
    }
}
