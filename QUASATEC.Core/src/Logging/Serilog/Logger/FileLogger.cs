/*
 * Builds a Serilog file logger from the SeriLogConfigurations:FileLogConfiguration section and
 * throws when the configuration or that section cannot be read.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Logging.Serilog.ConfigurationModels;
using QUASATEC.Core.Utilities;
using Serilog;

namespace QUASATEC.Core.Logging.Serilog.Logger
{
    public class FileLogger : SerilogServiceBase
    {
        public FileLogger()
        {
            var logConfiguration = (ServiceTools.ServiceProvider.GetService<IConfiguration>() ??
                                    throw new Exception("Log ayarlamaları geçersiz"))
                                       .GetSection("SeriLogConfigurations:FileLogConfiguration")
                                       .Get<FileLogConfiguration>() ??
                                   throw new Exception("Log ayarlamaları geçersiz");

            // The file name is only the extension, so with daily rolling Serilog names each file
            // by its date in yyyyMMdd form inside that folder.
            var logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logConfiguration.FolderName ?? "Logs",
                ".txt");

            // Each entry is just the rendered message plus a comma and a newline, and neither file
            // size nor file count is capped.
            Logger = new LoggerConfiguration()
                .WriteTo.File(logFilePath, outputTemplate: "{Message},{NewLine}", fileSizeLimitBytes: null,
                    rollingInterval: RollingInterval.Day, retainedFileCountLimit: null)
                .CreateLogger();
        }
    }
}
