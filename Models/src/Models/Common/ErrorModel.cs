/*
 * Carries an error response as a numeric status code and an optional message.
 */
using Models.Abstract;

namespace Models.Common;

public sealed class ErrorModel : IResponseModel
{
    public int StatusCode { get; set; }
    public string? Message { get; set; }
}
