/*
 * Swagger XML documentation settings; a non-empty XmlFilePath turns XmlDocEnabled on, while
 * clearing the path leaves the flag unchanged.
 */
namespace QUASATEC.Core.Swagger.Configs;

public class SwaggerDocConfig
{
    private string _xmlFilePath;

    public bool XmlDocEnabled { get; set; } = false;

    public string XmlFilePath
    {
        get => _xmlFilePath;
        set
        {
            _xmlFilePath = value;
            if (!string.IsNullOrEmpty(value))
                XmlDocEnabled = true;
        }
    }
}
