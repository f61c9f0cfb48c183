/*
 * Gives late-bound access to classes in the core library assembly through reflection. Create loads
 * the assembly by name on each call and builds an instance of a type in the Mercury.Library
 * namespace. The other methods get or set public instance properties, or call public instance
 * methods, on any object by name.
 */
using System;
using System.Reflection;

namespace Mercury.DeliveryPlugin.Common
{
    public static class CoreLibraryFactory
    {
        public static object Create(string strClassName, params object[] args)
        {
            Assembly coreLibrary = Assembly.Load("eldefen.Mercury.Library");
            // Passing true makes a missing class throw TypeLoadException instead of returning
            // null; for example "Order" is looked up as "Mercury.Library.Order".
            Type type = coreLibrary.GetType("Mercury.Library." + strClassName, true);

            // The public constructor is chosen from the runtime types of args; when none matches,
            // MissingMethodException is thrown.
            return Activator.CreateInstance(type, args);
        }

        public static void SetProperty(object obj, string strPropertyName, params object[] args)
        {
            obj.GetType().InvokeMember(strPropertyName, BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance,
                null, obj, args);
        }

        public static TProperty GetProperty<TProperty>(object obj, string strPropertyName)
        {
            // The cast throws InvalidCastException when the property has another type, and
            // NullReferenceException when a null result is cast to a value type.
            return (TProperty)obj.GetType().InvokeMember(strPropertyName,
                BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, obj, null);
        }

        public static TResult InvokeMethod<TResult>(object obj, string strMethodName, params object[] args)
        {
            return (TResult)obj.GetType().InvokeMember(strMethodName,
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, obj, args);
        }

        /// <summary>
        /// Unlike the generic overload, the method's return value is discarded.
        /// </summary>
        public static void InvokeMethod(object obj, string strMethodName, params object[] args)
        {
            obj.GetType().InvokeMember(strMethodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                null, obj, args);
        }
    }
}
