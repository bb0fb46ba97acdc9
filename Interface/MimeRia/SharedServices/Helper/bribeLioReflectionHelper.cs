using System;
using System.Reflection;

namespace MimeRia.Infrastructure.bribeLioSharedServices.Helper
{
    /// <summary>Reads, writes and calls members by name through reflection.</summary>
    public static class bribeLioReflectionHelper
    {
        /// <summary>Calls the public parameterless method of that name and returns its result.</summary>
        public static object InvokeMethod(object target, string methodName)
        {
            return target.GetType().GetMethod(methodName, Type.EmptyTypes).Invoke(target, null);
        }

        /// <summary>The value of the public property, or null when the object has no such property.</summary>
        public static object GetPropertyValue(object target, string propertyName)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            return property == null ? null : property.GetValue(target, null);
        }

        /// <summary>Sets the public property; nothing happens when the object has no such property.</summary>
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            if (property != null)
                property.SetValue(target, value, null);
        }

        /// <summary>Whether the property carries an attribute of that name, with or without the "Attribute" suffix.</summary>
        public static bool IsAttributeAvailable(PropertyInfo property, string attributeName)
        {
            foreach (object attribute in property.GetCustomAttributes(true))
            {
                string name = attribute.GetType().Name;
                if (name == attributeName || name == attributeName + "Attribute")
                    return true;
            }
            return false;
        }

        /// <summary>A new instance made with the parameterless constructor (the zero value for an enum).</summary>
        public static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>The field's first attribute of the type, or null when it has none.</summary>
        public static Attribute GetAttribute(FieldInfo field, Type attributeType)
        {
            object[] attributes = field.GetCustomAttributes(attributeType, true);
            return attributes.Length > 0 ? (Attribute)attributes[0] : null;
        }
    }
}
