/*
 * Wraps a value so a list control shows the value's own ToString text while keeping the typed
 * value, and defines an exception type that passes a message and inner exception to Exception.
 */
using System;


namespace PELTERA.Stan {
    /// <summary>
    /// Useable in ComboBox
    /// </summary>
    public class ComboBoxItem<T> {
        public T Value {
            get;
            // Set only by the constructor.
            private set;
        }

        public ComboBoxItem(T t) {
            Value = t;
        }

        public override string ToString() {
            // A null Value makes this call throw NullReferenceException.
            return Value.ToString();
        }
    }
    /// <summary>
    /// Stan Exception
    /// </summary>
    public class StanException : Exception {
        public StanException() { }
        public StanException(string message) : base(message) { }
        public StanException(string message, Exception inner)
            : base(message, inner) { }
    }

}
