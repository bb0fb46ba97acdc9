using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Security;
using System.Text;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;
using MimeRia.Infrastructure.PersistenceManager.ConfigManager;
using System.Xml.Serialization;
using MimeRia.Infrastructure.Interface.BusinessEntities;

namespace MimeRia.Infrastructure.Library.Helper
{
    /// <summary>
    /// Summary description for ConfigUtil.
    /// </summary>
    public class ConfigUtil
    {
        public ConfigUtil()
        {
        }

        // Pass in 2 xmlDoc in ConfigValue format.
        // src = new XML
        // dest = old XML
        // purpose: 1. remove whats not in newxml & old XML
        //          2. add whats in newxml & not in oldXML
        //          3. make sure existing config in Oldxml not gets over written by newxml

        public static XmlDataDocument SynchronizeXmlDoc(XmlDataDocument src, XmlDataDocument dest)
        {
            // Hashtable.Add throws on a duplicate key in dest, so stored keys must be unique.
            Hashtable ht = new Hashtable();
            ConfigXmlValues destCXV = (ConfigXmlValues)(dest.DataSet);
            foreach (ConfigXmlValues.ConfigValueRow r in destCXV.ConfigValue)
            {
                ht.Add(r.Key, r);
            }
            ConfigXmlValues.ConfigValueRow oldRow;
            ConfigXmlValues srcCXV = (ConfigXmlValues)(src.DataSet);
            foreach (ConfigXmlValues.ConfigValueRow r in srcCXV.ConfigValue)
            {
                oldRow = (ConfigXmlValues.ConfigValueRow)(ht[r.Key]); // get key values from oldxml
                // Only Value carries over; DefaultValue and the key set come from src. Keys found
                // only in dest are dropped.
                if (oldRow != null) r.Value = oldRow.Value;   // if found in oldxml, carry its value over to src
            }
            // AcceptChanges marks the edits as the new baseline, so the dataset reports no pending
            // changes afterwards.
            src.DataSet.AcceptChanges();
            return src;
        }

        // This is to populate new config which will be used as destination
        public static XmlDataDocument GetDefaultConfig()
        {
            // Builds the same XML as the facade's PopulateDefaults, with Name and Tag escaped.
            StringBuilder defaultXml = new StringBuilder();
            defaultXml.Append("<ConfigValues>\n");

            IEnumerator ie = Configs.ISFT.Enumerator();

            while (ie.MoveNext())
            {
                defaultXml.Append("<ConfigValue>\n");

                SFTPrototype sftprototype = (SFTPrototype)ie.Current;
                defaultXml.Append("<Key>" + SecurityElement.Escape(sftprototype.Name) + "</Key>\n");
                defaultXml.Append("<Value>" + SecurityElement.Escape(Convert.ToString(sftprototype.Tag)) + "</Value>\n");
                defaultXml.Append("<DefaultValue>" + SecurityElement.Escape(Convert.ToString(sftprototype.Tag)) + "</DefaultValue>\n");

                defaultXml.Append("</ConfigValue>\n");
            }

            defaultXml.Append("</ConfigValues>\n");

            // Convert the xml to a strongly typed dataset for synchronization with the database settings
            ConfigXmlValues cxv = new ConfigXmlValues();
            XmlDataDocument xmlDataDocument = new XmlDataDocument(cxv);
            xmlDataDocument.LoadXml(defaultXml.ToString());
            return xmlDataDocument;
        }
        /// <summary>
        /// Populate NewRootConfigValue after doing deserialization of datadocument values 
        /// </summary>
        public static ConfigValues SynchronizeXMLDataDocumentWithNewRootConfigValue(XmlDataDocument dataDocument)
        {
            ConfigValues configValues = null;
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigValues));
            using (StringReader reader = new StringReader(dataDocument.InnerXml))
            {
                // Throws InvalidOperationException when the XML does not match the ConfigValues
                // schema.
                configValues = (ConfigValues)serializer.Deserialize(reader);
            }
            return configValues;
        }

    }
}
