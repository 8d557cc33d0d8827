/*
 * Serves as the base for Serilog-backed loggers: a subclass constructor sets Logger, and each
 * level method forwards a plain message to it, doing nothing while it is null.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Extensions.Logging;

namespace QUASATEC.Core.Logging.Serilog
{
    public abstract class SerilogServiceBase
    {
        protected global::Serilog.ILogger? Logger { get; set; }

        public void Verbose(string message) => Logger?.Verbose(message);

        public void Fatal(string message) => Logger?.Fatal(message);

        public void Info(string message) => Logger?.Information(message);

        public void Warn(string message) => Logger?.Warning(message);

        public void Debug(string message) => Logger?.Debug(message);

        public void Error(string message) => Logger?.Error(message);

        /// <summary>
        /// Exposes Logger as a Microsoft.Extensions.Logging logger under the category QUASATEC.Core.
        /// Throws if Logger is unset.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger ConvertMicrosoftLogger()
        {
            ArgumentNullException.ThrowIfNull(Logger);

            // A new factory is made on each call, and the returned logger writes through the same
            // Serilog logger.
            var serilogLoggerFactory = new SerilogLoggerFactory(Logger );
            return serilogLoggerFactory.CreateLogger("QUASATEC.Core");
        }
    }
}
