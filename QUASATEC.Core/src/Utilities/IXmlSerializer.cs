namespace QUASATEC.Core.Utilities;

public interface IXmlSerializer
{
    T Deserializer<T>(string value);
    string Serializer(object value);
}
