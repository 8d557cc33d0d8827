/*
 * Converts between objects and XML strings with System.Xml.Serialization, producing output with no
 * XML declaration and no namespace attributes.
 */
using System.Xml;
using System.Xml.Serialization;

namespace QUASATEC.Core.Utilities;

public class XmlSerializer : IXmlSerializer
{
    public T Deserializer<T>(string value)
    {
        var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        StringReader reader = new StringReader(value);
        // A null deserialization result is turned into an exception instead of being returned.
        return (T)(xmlSerializer.Deserialize(reader) ?? throw new Exception("Xml Çözülemiyor."));
    }

    public string Serializer(object value)
    {
        var ns = new XmlSerializerNamespaces();
        // Mapping the empty prefix to the empty namespace stops the serializer from adding the
        // default xsi and xsd namespace attributes.
        ns.Add("", "");

        var stringWriter = new StringWriter();
        var xmlWriterSettings = new XmlWriterSettings() { OmitXmlDeclaration = true };
        using var writer = XmlWriter.Create(stringWriter, xmlWriterSettings);
        // Uses the runtime type, so a derived object is serialized with its own members and root
        // element.
        var xmlSerializer = new System.Xml.Serialization.XmlSerializer(value.GetType());
        xmlSerializer.Serialize(writer, value, ns);
        return stringWriter.ToString();
    }
}
