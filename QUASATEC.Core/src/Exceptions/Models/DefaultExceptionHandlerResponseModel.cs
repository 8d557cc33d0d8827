/*
 * Pairs an integer status code with a message in one record; the constructor sets both, and both
 * stay settable afterward.
 */
namespace QUASATEC.Core.Exceptions.Models
{
    /// <summary>
    /// As a record, two instances are equal when their status codes and messages match.
    /// </summary>
    public record DefaultExceptionHandlerResponseModel
    {
        public int StatusCode { get; set; }

        public string Message { get; set; }

        public DefaultExceptionHandlerResponseModel(int statusCode, string message)
        {
            StatusCode = statusCode;
            Message = message;
        }
    }
}
