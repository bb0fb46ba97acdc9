using System;
using System.Data;
using System.Security.Principal;

namespace MimeRia.Infrastructure.Interface
{
    /// <summary>The user's own settings, kept in isolated storage.</summary>
    [Serializable]
    public class UserSettings
    {
    }

    /// <summary>Names the entity property that a control field maps to.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EntityMapperAttribute : Attribute
    {
        public EntityMapperAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    /// <summary>A display text for an enum field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>The signed-in user, with the rows of the user's policy.</summary>
    public interface IiLevelPrincipal : IPrincipal
    {
        /// <summary>Rows with AttributeName, PermissionLevel, PropertyKey and PropertyValue.</summary>
        DataTable UserPolicy { get; }
    }

    /// <summary>Names the policy attribute that governs the marked item.</summary>
    public abstract class PermissionBase : Attribute
    {
        protected PermissionBase(string attributeValue)
        {
            AttributeValue = attributeValue;
        }

        public string AttributeValue { get; private set; }
    }

    /// <summary>Marks a module's ModuleInit with the policy attribute that lets it load.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ModulePermission : PermissionBase
    {
        public ModulePermission(string attributeValue) : base(attributeValue)
        {
        }
    }

    /// <summary>Marks a control field with the policy attribute applied to it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ControlPermission : PermissionBase
    {
        public ControlPermission(string attributeValue) : base(attributeValue)
        {
        }
    }
}
