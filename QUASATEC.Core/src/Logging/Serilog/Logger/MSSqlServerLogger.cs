/*
 * Builds a Serilog logger that writes to the SQL Server table named in the
 * SeriLogConfigurations:MSSqlLogConfiguration section and throws when the configuration or that
 * section cannot be read. When AutoCreateSqlTable is true, the sink creates the table if it does
 * not exist.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Logging.Serilog.ConfigurationModels;
using QUASATEC.Core.Utilities;
using Serilog;
using Serilog.Sinks.MSSqlServer;

namespace QUASATEC.Core.Logging.Serilog.Logger
{
    public class MSSqlServerLogger : SerilogServiceBase
    {
        public MSSqlServerLogger()
        {
            var logConfiguration = (ServiceTools.ServiceProvider.GetService<IConfiguration>() ??
                                    throw new Exception("Log ayarlamaları geçersiz"))
                                       .GetSection("SeriLogConfigurations:MSSqlLogConfiguration")
                                       .Get<MSSqlLogConfiguration>() ??
                                   throw new Exception("Log ayarlamaları geçersiz");

            // Tablo için gerekli ayarları yapın
            var tableOptions = new MSSqlServerSinkOptions
            {
                TableName = logConfiguration.TableName,
                AutoCreateSqlTable = logConfiguration.AutoCreateSqlTable
            };

            // Removing MessageTemplate, TraceId and LogEvent from the stored set means rows keep
            // the rendered message and the other standard columns.
            var columnOptions = new ColumnOptions();
            columnOptions.Store.Remove(StandardColumn.MessageTemplate);
            columnOptions.Store.Remove(StandardColumn.TraceId);
            columnOptions.Store.Remove(StandardColumn.LogEvent);

            // Log yapısını oluşturun
            Logger = new LoggerConfiguration()
                .WriteTo.MSSqlServer(logConfiguration.ConnectionString!, tableOptions, columnOptions: columnOptions)
                .CreateLogger();
        }
    }
}
