/*
 * Gives the user's flat settings two shapes of the same XML. ConfigValues is a list that
 * XmlSerializer reads and writes as a ConfigValues element holding ConfigValue elements.
 * ConfigXmlValues is a data set whose names match those elements, so an XmlDataDocument loaded
 * with that XML fills its ConfigValue table with typed rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace MimeRia.Infrastructure.PersistenceManager.ConfigManager
{
    /// <summary>The user's settings in flat form: element ConfigValues holding ConfigValue elements.</summary>
    [XmlRoot("ConfigValues")]
    public class ConfigValues : List<ConfigValueNew>
    {
    }

    /// <summary>One setting of the flat form.</summary>
    [XmlType("ConfigValue")]
    public class ConfigValueNew
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string DefaultValue { get; set; }
    }

    /// <summary>The flat form as a typed data set: table ConfigValue (Key, Value, DefaultValue) in ConfigValues.</summary>
    public class ConfigXmlValues : DataSet
    {
        public ConfigXmlValues()
        {
            // The data set name, the table name and the column names must match the element names
            // of the flat form; with other names, LoadXml on an XmlDataDocument would not map the
            // elements to rows.
            DataSetName = "ConfigValues";
            Tables.Add(new ConfigValueDataTable());
        }

        public ConfigValueDataTable ConfigValue
        {
            get { return (ConfigValueDataTable)Tables["ConfigValue"]; }
        }

        public class ConfigValueDataTable : DataTable, IEnumerable
        {
            public ConfigValueDataTable() : base("ConfigValue")
            {
                Columns.Add("Key");
                Columns.Add("Value");
                Columns.Add("DefaultValue");
            }

            /// <summary>
            /// Lets foreach run over the rows, as in SynchronizeUserSettingDefaultValues, which
            /// casts each row to ConfigValueRow.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            /// <summary>
            /// This override and the next make the rows the table creates ConfigValueRow instances,
            /// which keeps those casts valid.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ConfigValueRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ConfigValueRow(builder);
            }
        }

        public class ConfigValueRow : DataRow
        {
            internal ConfigValueRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>The key; null when the setting has none.</summary>
            public string Key
            {
                // The as string cast turns DBNull into null, so callers can test a missing Key
                // against null.
                get { return this["Key"] as string; }
            }

            public string Value
            {
                get { return this["Value"] as string; }
                set { this["Value"] = value; }
            }
        }
    }
}
