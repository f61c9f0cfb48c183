// Stand-in for the dznets BindDirect helper (not served): sets a named public property or field of an object by reflection and hands the object back.
using System;
using System.Reflection;

namespace dznets
{
    public static class BindDirect
    {
        public static object BindPublicMemberToID(object target, string memberName, string value)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            PropertyInfo property = target.GetType().GetProperty(memberName, flags);
            if (property != null && property.CanWrite)
                property.SetValue(target, Convert.ChangeType(value, property.PropertyType), null);
            else
            {
                FieldInfo field = target.GetType().GetField(memberName, flags);
                if (field != null)
                    field.SetValue(target, Convert.ChangeType(value, field.FieldType));
            }
            return target;
        }
    }
}
