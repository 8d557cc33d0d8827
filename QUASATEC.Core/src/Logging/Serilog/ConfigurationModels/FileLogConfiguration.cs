/*
 * Bound from configuration, this names the folder for file logs, and Logs is used when it is null.
 */
namespace QUASATEC.Core.Logging.Serilog.ConfigurationModels
{
    public class FileLogConfiguration
    {
        public string? FolderName { get; set; }
    }
}
