using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using MimeRia.Infrastructure.Interface.BusinessEntities;

namespace MimeRia.Infrastructure.PersistenceManager.ConfigManager
{
    /// <summary>
    /// The settings store: ConfigStore.xml beside the program, holding each user's settings (flat
    /// form), the products, the product groupings and the config validation rules. Every call
    /// reads the file, and every save writes it back.
    /// </summary>
    public class ConfigPersistenceManager
    {
        private static string StorePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigStore.xml"); }
        }

        /// <summary>The current user's settings; null when the store has none for this user.</summary>
        public XmlDataDocument GetCurrentUserConfig()
        {
            object xml = Find("UserConfig", Environment.UserName, "ConfigXml");
            return xml == null ? null : GetCurrentUserConfigFromString((string)xml);
        }

        /// <summary>Settings in flat form, read into a ConfigXmlValues data set.</summary>
        public XmlDataDocument GetCurrentUserConfigFromString(string xml)
        {
            XmlDataDocument document = new XmlDataDocument(new ConfigXmlValues());
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// Stores the settings (flat form) as the current user's; entries without a Key, such as
        /// the group nodes of a saved tree, are left out.
        /// </summary>
        public void SetCurrentUserConfig(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlNodeList keyless = document.SelectNodes("/ConfigValues/ConfigValue[not(Key)]");
            for (int i = keyless.Count - 1; i >= 0; i--)
            {
                document.DocumentElement.RemoveChild(keyless[i]);
            }
            DataSet store = Read();
            DataTable users = store.Tables["UserConfig"];
            DataRow user = users.Rows.Find(Environment.UserName);
            if (user == null)
            {
                user = users.Rows.Add(Environment.UserName);
            }
            user["ConfigXml"] = document.OuterXml;
            store.WriteXml(StorePath);
        }

        /// <summary>
        /// Makes the user's settings hold each key of the defaults once, with the defaults'
        /// DefaultValue: other keys are removed and missing ones added; the user's values are kept.
        /// </summary>
        public void SynchronizeUserSettingDefaultValues(string defaultXml, XmlDataDocument userConfig)
        {
            Dictionary<string, DataRow> defaults = new Dictionary<string, DataRow>();
            foreach (ConfigXmlValues.ConfigValueRow row in ((ConfigXmlValues)GetCurrentUserConfigFromString(defaultXml).DataSet).ConfigValue)
            {
                defaults[row.Key] = row;
            }
            ConfigXmlValues.ConfigValueDataTable table = ((ConfigXmlValues)userConfig.DataSet).ConfigValue;
            foreach (ConfigXmlValues.ConfigValueRow row in table.Select())
            {
                DataRow defaultRow;
                if (row.Key != null && defaults.TryGetValue(row.Key, out defaultRow))
                {
                    row["DefaultValue"] = defaultRow["DefaultValue"];
                    defaults.Remove(row.Key);
                }
                else
                {
                    row.Delete();
                }
            }
            foreach (DataRow defaultRow in defaults.Values)
            {
                table.Rows.Add(defaultRow.ItemArray);
            }
            table.AcceptChanges();
        }

        /// <summary>Table ProductSeries: ProductID and Series of each product.</summary>
        public DataSet GetProductSeriesValue()
        {
            return Result(Read().Tables["Product"].DefaultView.ToTable("ProductSeries", false, "ProductID", "Series"));
        }

        /// <summary>Stores the Series of each product in the first table.</summary>
        public UpdateResult SaveProductSeriesValue(DataSet ds)
        {
            return Save(delegate(DataSet store)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    store.Tables["Product"].Rows.Find(row["ProductID"])["Series"] = row["Series"];
                }
            });
        }

        /// <summary>The product's unit size; 0 for an unknown product.</summary>
        public int GetProductUnitSize(string productID)
        {
            return Convert.ToInt32(Find("Product", productID, "UnitSize"));
        }

        public string GetProductDimension(string productID)
        {
            return Find("Product", productID, "Dimension") as string;
        }

        public string GetDefaultProductDimension(string productID)
        {
            return Find("Product", productID, "DefaultDimension") as string;
        }

        public UpdateResult SaveProductDimension(string productID, string newDimension)
        {
            return Save(delegate(DataSet store)
            {
                store.Tables["Product"].Rows.Find(productID)["Dimension"] = newDimension;
            });
        }

        public string GetProductGroupingIDForProduct(string productID)
        {
            return Find("Product", productID, "ProductGroupingID") as string;
        }

        /// <summary>Whether the grouping's products are blocking panels by default; false for an unknown grouping.</summary>
        public bool GetProductDefaultBlockingPanelOption(int productGroupingID)
        {
            return Convert.ToBoolean(Find("ProductGrouping", productGroupingID.ToString(), "DefaultBlockingPanel"));
        }

        /// <summary>Whether the grouping's products are blocking panels; false for an unknown grouping.</summary>
        public bool GetProductBlockingPanelOption(int productGroupingID)
        {
            return Convert.ToBoolean(Find("ProductGrouping", productGroupingID.ToString(), "BlockingPanel"));
        }

        public UpdateResult SaveProductDefaultBlockingPanelOption(int productGroupingID, bool newDefaultBlockingPanelOption)
        {
            return Save(delegate(DataSet store)
            {
                store.Tables["ProductGrouping"].Rows.Find(productGroupingID.ToString())["DefaultBlockingPanel"] = XmlConvert.ToString(newDefaultBlockingPanelOption);
            });
        }

        /// <summary>Table ProductUnitSize: ProductID, UnitSize and the BlockingPanel option of the product's grouping.</summary>
        public DataSet GetProductUnitSizeANDBlockingPanels()
        {
            DataSet store = Read();
            DataTable table = new DataTable("ProductUnitSize");
            table.Columns.Add("ProductID");
            table.Columns.Add("UnitSize", typeof(int));
            table.Columns.Add("BlockingPanel", typeof(bool));
            foreach (DataRow product in store.Tables["Product"].Rows)
            {
                DataRow grouping = store.Tables["ProductGrouping"].Rows.Find(product["ProductGroupingID"]);
                table.Rows.Add(product["ProductID"], product["UnitSize"], grouping != null && Convert.ToBoolean(grouping["BlockingPanel"]));
            }
            return Result(table);
        }

        /// <summary>Table ConfigValidation: SFTKey, Validator and ValueRange of each rule.</summary>
        public DataSet GetConfigValidation()
        {
            return Result(Read().Tables["ConfigValidation"].Copy());
        }

        private static DataSet Result(DataTable table)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>The column of the row with that key; null when there is no such row.</summary>
        private static object Find(string table, string key, string column)
        {
            DataRow row = Read().Tables[table].Rows.Find(key);
            return row == null ? null : row[column];
        }

        /// <summary>Makes the change to the store and writes it; the message tells why it failed.</summary>
        private static UpdateResult Save(Action<DataSet> change)
        {
            UpdateResult result = new UpdateResult();
            try
            {
                DataSet store = Read();
                change(store);
                store.WriteXml(StorePath);
                result.Result = true;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        private static DataSet Read()
        {
            DataSet store = new DataSet("ConfigStore");
            AddTable(store, "UserConfig", "UserName", "ConfigXml");
            AddTable(store, "Product", "ProductID", "Series", "UnitSize", "Dimension", "DefaultDimension", "ProductGroupingID");
            AddTable(store, "ProductGrouping", "ProductGroupingID", "BlockingPanel", "DefaultBlockingPanel");
            AddTable(store, "ConfigValidation", "SFTKey", "Validator", "ValueRange");
            store.ReadXml(StorePath, XmlReadMode.IgnoreSchema);
            return store;
        }

        /// <summary>A table of text columns whose first column is the key.</summary>
        private static void AddTable(DataSet store, string name, params string[] columns)
        {
            DataTable table = store.Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            table.PrimaryKey = new DataColumn[] { table.Columns[0] };
        }
    }
}
