/*
 * Turns an exception into a JSON error response: CreateResponse picks a status code and message,
 * then Handle logs the exception message and writes that model with its status through
 * WriteResponseAsync.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using QUASATEC.Core.Constants;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Exceptions.Models;
using QUASATEC.Core.Logging;

namespace QUASATEC.Core.Exceptions;

public static class DefaultExceptionHandler
{
    internal static async Task Handle(HttpContext context, Exception exception, ILogger logger, bool useExceptionDetails = false)
    {
        var response = CreateResponse(exception, useExceptionDetails);
        // The null-conditional call skips logging when no logger was resolved; only the exception
        // message goes into the log detail.
        logger?.LogError("{Message}", new SerializableLogMessage(new LogDetailWithException
        {
            ExceptionMessage = exception.Message
        }).ToString());
        await context.WriteResponseAsync(response, response.StatusCode);
    }

    private static DefaultExceptionHandlerResponseModel CreateResponse(Exception exception, bool useExceptionDetails = false)
    {
        // With details on, every exception type gets 500 and a body joining message, stack trace
        // and inner exception message; the type mapping below is skipped.
        if (useExceptionDetails)
        {
            return new DefaultExceptionHandlerResponseModel(500,
                $"{exception.Message}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine}Inner: {exception.InnerException?.Message}");
        }

        Console.WriteLine(exception.Message);
        
        // Arms are tried top to bottom and type patterns also match subclasses; any other
        // exception, e.g. a NullReferenceException, gets 500 with a fixed message instead of its
        // own text.
        return exception switch
        {
            AuthenticationException => new DefaultExceptionHandlerResponseModel(401, exception.Message),
            ValidationException => new DefaultExceptionHandlerResponseModel(400, exception.Message),
            AuthorizationException => new DefaultExceptionHandlerResponseModel(403, exception.Message),
            BusinessException => new DefaultExceptionHandlerResponseModel(400, exception.Message),
            ExternalApiException => new DefaultExceptionHandlerResponseModel(400, exception.Message),
            _ => new DefaultExceptionHandlerResponseModel(500, "Dahili server hatası (Internal Server Error)")
        };
    }
}
