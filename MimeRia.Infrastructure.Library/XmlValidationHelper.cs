using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace MimeRia.Infrastructure.Library
{
    static class XmlValidationHelper
    {
        /// <summary>
        /// Deserializes an XML string into a strongly typed class, and validates it against the specified schema.
        /// </summary>
        /// <typeparam name="TRootElement">The root element of the xml - this will be the output type.</typeparam>
        /// <param name="xml">The xml text to be validated and deserialized.</param>
        /// <param name="xsdResourceName">The name of the embedded XSD resource.</param>
        /// <param name="schemaUri">The target namespace (uri) for the xml text.</param>
        public static TRootElement DeserializeXml<TRootElement>(string xml, string xsdResourceName, string schemaUri)
        {
            // The reader is disposed once deserialization finishes.
            XmlSerializer serializer = new XmlSerializer(typeof(TRootElement));

            using (XmlReader reader = GetValidatingReader(xml, xsdResourceName, schemaUri))
            {
                return (TRootElement)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Gets a validating reader for the specified xml and schema.
        /// </summary>
        /// <param name="xml">The xml text to be validated.</param>
        /// <param name="xsdResourceName">The name of the embedded XSD resource.</param>
        /// <param name="schemaUri">The target namespace (uri) for the xml text.</param>
        public static XmlReader GetValidatingReader(string xml, string xsdResourceName, string schemaUri)
        {
            // The resource name is built as namespace plus resource name, so "Foo.xsd" becomes
            // "MimeRia.Infrastructure.Library.Foo.xsd". The XSD must be embedded under that
            // exact name.
            Stream xsdStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{1}.{0}", xsdResourceName, typeof(XmlValidationHelper).Namespace));
            XmlTextReader schemaReader = new XmlTextReader(xsdStream);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;

            // schemaUri is the target namespace the schema is registered under.
            settings.Schemas.Add(schemaUri, schemaReader);
            schemaReader.Close();
            xsdStream.Dispose();

            StringReader stringReader = new StringReader(xml);
            // The caller owns the returned reader and must dispose it; DeserializeXml does this
            // with a using block.
            return XmlReader.Create(stringReader, settings);
        }
    }
}
