/*
 * Base for every model and view model: properties store their values in a dictionary keyed by the
 * calling member's name, and Set raises PropertyChanged only when the value differs. CopyFrom and
 * Copy move values between objects by reflection, which the edit view models use to make and
 * commit drafts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ErpApp.Models
{
    /// <summary>Keeps property values by name and raises PropertyChanged when one changes.</summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A missing name gives default(T). A stored value of a different type throws
        /// InvalidCastException.
        /// </summary>
        protected T Get<T>([CallerMemberName] string name = null) => values.TryGetValue(name, out var value) ? (T)value : default;

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            // The first Set of a name always stores the value and notifies, even when that value
            // is the default. Later Sets with an equal value, compared by object.Equals, are
            // silent.
            if (values.ContainsKey(name) && Equals(values[name], value))
                return;
            values[name] = value;
            OnPropertyChanged(name);
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        /// <summary>Takes every writable property value of another object of the same kind.</summary>
        public void CopyFrom(ObservableObject other)
        {
            // Every public property that can be read and written is copied, including Index. The
            // values are copied as references, so a draft shares the same Brush object. other must
            // be of this type or derive from it, or GetValue throws.
            foreach (var property in GetType().GetProperties())
                if (property.CanWrite && property.CanRead)
                    property.SetValue(this, property.GetValue(other));
        }

        public T Copy<T>() where T : ObservableObject
        {
            // The runtime type needs a public parameterless constructor. Every model class here
            // has one.
            var copy = (T)Activator.CreateInstance(GetType());
            copy.CopyFrom(this);
            return copy;
        }
    }
}
