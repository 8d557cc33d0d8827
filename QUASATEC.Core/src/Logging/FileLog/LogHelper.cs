/*
 * Writes each log line to the console and appends it, tab-separated with a local timestamp, to a
 * per-day text file in a Logs folder beside the application.
 */
namespace QUASATEC.Core.Logging.FileLog
{
    public sealed class LogHelper
    {
        static readonly object _fileLock = new object();

        /// <summary>
        /// This is evaluated on every write, so lines go to the file of the current local day.
        /// </summary>
        private static string FileName => DateTime.Now.ToString("yyyyMMdd") + ".txt";

        static string PathCreate()
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return Path.Combine(dir, FileName);
        }

        public static void WriteFileLog(string className,
            string methodName, string logMessage)
        {
            Console.WriteLine($"{className} - {methodName} - {logMessage}");
            // The lock keeps writers in this process from interleaving lines, while the console
            // echo stays outside it.
            lock (_fileLock)
            {
                using (StreamWriter streamWriter = new StreamWriter(PathCreate(), true))
                    streamWriter.WriteLine($"{DateTime.Now:yyyy.MM.dd HH:mm:ss}\t{className}\t{methodName}\t{logMessage}");
            }
        }
    }
}
