using System;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Provides data for changes made to state items on the
    /// <see cref="Mercury.DeliveryPlugin.Common.IDeliveryPluginHost"/> instance.
    /// </summary>
    public class StateItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the key associated with the state item.
        /// </summary>
        public string Key
        {
            // Read-only: the key is fixed at construction and cannot change after the event is
            // raised. Handlers therefore see the key that was actually changed, even if state is
            // modified again later.
            get { return _strKey; }
        } string _strKey;

        /// <summary>
        /// Gets the type of change that occurred.
        /// </summary>
        public StateItemChangeType ChangeType
        {
            // Tells handlers whether the key was added, changed or removed. Removed is the only
            // case where NewValue is documented to be null, so it is the case handlers should
            // check before reading the value.
            get { return _changeType; }
        } StateItemChangeType _changeType;

        /// <summary>
        /// Gets the new state item object. If the Action is "Removed",
        /// this property will be null.
        /// </summary>
        public object NewValue
        {
            // Stored as object because state items are generic on the host (SetStateItem<T>).
            // Handlers must cast the value to the expected type themselves. A null may also mean a
            // null was stored under Added or Changed, so null on its own does not prove the item
            // was removed.
            get { return _value; }
        } object _value;

        /// <summary>
        /// Initializes a new instance of the StateItemChangedEventArgs class.
        /// </summary>
        /// <param name="strKey">The key associated with the state item.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        /// <param name="value">The new state item object. If the 
        /// <paramref name="changeType"/> is "Removed", this property will be null</param>
        public StateItemChangedEventArgs(string strKey, StateItemChangeType changeType, object value)
        {
            // The constructor does no validation, so a null key or a null value is accepted as
            // given. The only thing keeping the documented null-on-Removed rule true is the caller
            // that constructs the event args.
            _strKey = strKey;
            _changeType = changeType;
            _value = value;
        }
    }

    /// <summary>
    /// Determines the type of change that occurred with a change made to state.
    /// </summary>
    public enum StateItemChangeType
    {
        /// <summary>
        /// A new state item was added.
        /// </summary>
        Added,

        /// <summary>
        /// An existing state item was changed to a new value.
        /// </summary>
        Changed,

        /// <summary>
        /// A state item was removed.
        /// </summary>
        Removed
    }

}
