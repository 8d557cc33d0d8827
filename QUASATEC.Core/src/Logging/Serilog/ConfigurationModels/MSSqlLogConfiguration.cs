/*
 * Bound from configuration, this names the target table and connection for the SQL Server log
 * sink.
 */
namespace QUASATEC.Core.Logging.Serilog.ConfigurationModels
{
    public class MSSqlLogConfiguration
    {
        public string? TableName { get; set; }
        public string? ConnectionString { get; set; }
        public bool AutoCreateSqlTable { get; set; }
    }
}
