/*
 * Defines a value-type key made of a command type, a mouse action and a click count. Equals and
 * GetHashCode compare all three, so two keys built separately from the same values match. The
 * static factories build keys from either a Type argument or a generic parameter.
 */
using System;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering.Input
{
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
            // Keys are equal when their command type, action and click count are.
            if (!(obj is MouseActionKey))
                return false;
            MouseActionKey other = (MouseActionKey)obj;
            return commandType == other.commandType && action == other.action && clickCount == other.clickCount;
        }

        public override int GetHashCode()
        {
            // A null command type adds 0. The action is shifted 8 bits left so that it sits apart
            // from a small click count. For example, with a null type, an action of value 2 and a
            // click count of 1 give 512 ^ 1 = 513.
            return (commandType == null ? 0 : commandType.GetHashCode()) ^ ((int)action << 8) ^ (int)clickCount;
        }

        public static MouseActionKey Create<T>(MouseAction action, MouseClickCount clickCount = MouseClickCount.None)
        {
            return new MouseActionKey(typeof(T), action, clickCount);
        }

        /// <summary>
        /// The click count is left at MouseClickCount.None.
        /// </summary>
        public static MouseActionKey ForAction(Type commandType, MouseAction action)
        {
            return new MouseActionKey(commandType, action);
        }

        public static MouseActionKey ForAction<T>(MouseAction action)
        {
            return new MouseActionKey(typeof(T), action);
        }

        /// <summary>
        /// The action is always MouseAction.Click; only the click count varies.
        /// </summary>
        public static MouseActionKey ForClick(Type commandType, MouseClickCount clickCount)
        {
            return new MouseActionKey(commandType, MouseAction.Click, clickCount);
        }

        public static MouseActionKey ForClick<T>(MouseClickCount clickCount)
        {
            return new MouseActionKey(typeof(T), MouseAction.Click, clickCount);
        }
    }
}
