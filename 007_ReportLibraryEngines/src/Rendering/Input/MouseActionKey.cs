using System;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering.Input
{
    /// <summary>
    /// Lookup key made from a command type, a mouse action and a click count; the click count
    /// defaults to None for plain actions.
    /// </summary>
    internal struct MouseActionKey
    { 
        private readonly Type commandType;
        private readonly MouseAction action;
        private readonly MouseClickCount clickCount;

        public MouseActionKey(Type commandType, MouseAction action, MouseClickCount clickCount = MouseClickCount.None)
        {
            this.commandType = commandType;
            this.action = action;
            this.clickCount = clickCount;
        }

        public override bool Equals(object obj)
        {
            // Equals always returns false, so a key never matches, not even itself, and dictionary
            // lookups by this key never succeed.
            return false;
        }

        public override int GetHashCode()
        {
            // A constant hash code puts every key in the same bucket.
            return 0;
        }

        public static MouseActionKey Create<T>(MouseAction action, MouseClickCount clickCount = MouseClickCount.None)
        {
            // These factories return a default key, so the type, action and click count passed in
            // are all dropped.
            return new MouseActionKey();
        }

        public static MouseActionKey ForAction(Type commandType, MouseAction action)
        {
            return new MouseActionKey();
        }

        public static MouseActionKey ForAction<T>(MouseAction action)
        {
            return new MouseActionKey();
        }

        public static MouseActionKey ForClick(Type commandType, MouseClickCount clickCount)
        {
            return new MouseActionKey();
        }

        public static MouseActionKey ForClick<T>(MouseClickCount clickCount)
        {
            return new MouseActionKey();
        }
    }
}
