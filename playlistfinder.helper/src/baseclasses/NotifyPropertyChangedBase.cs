/*
 * Keeps property values in a dictionary keyed by the name taken from a lambda such as x =>
 * x.Title, and raises PropertyChanged with that name. Set writes the value and then notifies; Get
 * reads it back. NotifyOnChange ties a property of another object to a property of this one, so a
 * change there raises a notice here. T is the derived class, which lets the lambdas reach its
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.ComponentModel;

namespace playlistfinder.helper.baseclasses
{
    public abstract class NotifyPropertyChangedBase<T> : INotifyPropertyChanged
        where T : class, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        /// <summary>
        /// Holds every value written through Set, keyed by property name; a property never set has
        /// no entry.
        /// </summary>
        internal readonly Dictionary<string, object> backingDictionary;

        protected NotifyPropertyChangedBase()
        {
            this.backingDictionary = new Dictionary<string, object>();
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;



        protected internal virtual void InvokePropertyChanged(string propertyName)
        {
            // Reads the event once, so the null check and the call use the same delegate list.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected internal virtual string GetPropertyName<TProperty>(Expression<Func<T, TProperty>> prop)
        {
            return playlistfinder.helper.extensions.PropertyName.For<T, TProperty>(prop);
        }

        protected internal virtual void InvokePropertyChanged<TProperty>(Expression<Func<T, TProperty>> prop)
        {
            InvokePropertyChanged(this.GetPropertyName(prop));
        }

        protected internal virtual TProperty Get<TProperty>(
            Expression<Func<T, TProperty>> prop)
        {
            var propertyName = this.GetPropertyName(prop);

            // A property never set yields default, so an int reads 0 and a string null until its
            // first Set.
            if (this.backingDictionary.ContainsKey(propertyName))
                return (TProperty)this.backingDictionary[propertyName];
            return default(TProperty);
        }

        protected internal virtual void Set<TProperty>(
            Expression<Func<T, TProperty>> prop,
           TProperty value)
        {
            var propertyName = this.GetPropertyName(prop);
            // The indexer adds or overwrites, and the notice is raised on every call even when the
            // value is unchanged.
            this.backingDictionary[propertyName] = value;
            this.InvokePropertyChanged(propertyName);
        }

        protected internal virtual void NotifyOnChange<TChangedObjekt, TChangedProperty, TPropertyToNotify>(
            TChangedObjekt changedObjekt,
            Expression<Func<TChangedObjekt, TChangedProperty>> changedProperty,
            Expression<Func<T, TPropertyToNotify>> propertyToNotify)
            where TChangedObjekt : class, INotifyPropertyChanged
        {
            string changedPropertyName = playlistfinder.helper.extensions.PropertyName.For<TChangedObjekt, TChangedProperty>(changedProperty);

            // Fires for the one watched name and for a notice with no name, which means all
            // properties changed; other notices from changedObjekt are ignored.
            PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals(changedPropertyName))
                    {
                        InvokePropertyChanged(propertyToNotify);
                    }
                };

            changedObjekt.PropertyChanged += handler;
        }

        #endregion INotifyPropertyChanged
    }

}
