/*
 * Extends a log detail with the message of the raised exception.
 */
namespace QUASATEC.Core.Logging
{
    public class LogDetailWithException : LogDetail
    {
        public string ExceptionMessage { get; set; }
    }
}
