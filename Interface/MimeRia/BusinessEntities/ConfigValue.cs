using System.Collections;
using System.Xml.Serialization;

namespace MimeRia.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// A node of the legacy settings tree, as kept in the legacy settings file (XML).
    /// </summary>
    public class ConfigValue
    {
        public static ConfigValue GetInstance()
        {
            return new ConfigValue();
        }

        public string Key { get; set; }

        /// <summary>The keys from the root down, joined by "|", e.g. "Root|Label|Priority".</summary>
        public string FullPathKey { get; set; }

        public string Value { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>The kind of value, e.g. "Str", "Bool", "Int32" or "Dbl".</summary>
        public string ValueType { get; set; }

        public string Description { get; set; }

        public bool ExternalChildren { get; set; }

        private ArrayList children = new ArrayList();

        [XmlArrayItem(typeof(ConfigValue))]
        public ArrayList Children
        {
            get { return children; }
            set { children = value; }
        }
    }

    /// <summary>A setting as the settings service shows it: name, value and default value.</summary>
    public class CutConfigValue
    {
        public string NewName { get; set; }

        public string NewValue { get; set; }

        public string NewDefaultValue { get; set; }
    }
}
