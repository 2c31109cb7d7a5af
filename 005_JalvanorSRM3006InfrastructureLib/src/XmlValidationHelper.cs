/*
 * Deserializes XML text into a given type while validating it against an XSD embedded in this
 * assembly. DeserializeXml builds an XmlSerializer and reads through the reader from
 * GetValidatingReader. That reader first loads the schema into its settings and then wraps the XML
 * string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalvanor.SRM3006.Infrastructure.Library
{
    internal static class XmlValidationHelper
    {
        public static TRootElement DeserializeXml<TRootElement>(string xml, string xsdResourceName, string schemaUri)
        {
            XmlSerializer ser = new XmlSerializer(typeof(TRootElement));
            // The using block disposes the validating reader once deserialization ends, including
            // when validation fails and throws.
            using (XmlReader xr = GetValidatingReader(xml, xsdResourceName, schemaUri))
                return (TRootElement)ser.Deserialize(xr);
        }

        public static XmlReader GetValidatingReader(string xml, string xsdResourceName, string schemaUri)
        {
            // The resource is looked up in this assembly only, namespace first: "X.xsd" becomes
            // "Jalvanor.SRM3006.Infrastructure.Library.X.xsd".
            Stream sMESchema = Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("{1}.{0}", xsdResourceName, typeof(XmlValidationHelper).Namespace));
            XmlTextReader xtrMESchemaReader = new XmlTextReader(sMESchema);

            XmlReaderSettings xrs = new XmlReaderSettings();
            xrs.ValidationType = ValidationType.Schema;
            // The schema is read in full here, which is why its stream can be disposed on the next
            // line.
            xrs.Schemas.Add(schemaUri, xtrMESchemaReader);
            sMESchema.Dispose();

            StringReader xsrProfileReader = new StringReader(xml);
            // Validation happens lazily as this reader is consumed; the caller owns it and must
            // dispose it.
            XmlReader xrValidator = XmlReader.Create(xsrProfileReader, xrs);
            return xrValidator;
        }
    }
}
