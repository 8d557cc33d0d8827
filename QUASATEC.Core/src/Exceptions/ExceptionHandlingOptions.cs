using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace QUASATEC.Core.Exceptions;

/// <summary>
/// Settings for ConfigureExceptionHandling. A handler in ExceptionHandlersDictionary is chosen by
/// the exact exception type; anything else goes to ExceptionHandler, or to the default handler when
/// that is null. The dictionary is never null.
/// </summary>
public class ExceptionHandlingOptions
{
    private Dictionary<Type, Func<HttpContext, Exception, ILogger, Task>> _exceptionHandlersDictionary = new();

    public Dictionary<Type, Func<HttpContext, Exception, ILogger, Task>> ExceptionHandlersDictionary
    {
        get => _exceptionHandlersDictionary;
        set => _exceptionHandlersDictionary = value ?? new Dictionary<Type, Func<HttpContext, Exception, ILogger, Task>>();
    }

    public Func<HttpContext, Exception, ILogger, Task> ExceptionHandler { get; set; }

    /// <summary>
    /// When true the response carries the message, stack trace and inner message with status 500.
    /// </summary>
    public bool UseExceptionDetails { get; set; }

    public ILogger Logger { get; set; }

    public bool LoggingEnabled { get; set; }

    public ExceptionHandlingOptions UseLogger(bool enabled)
    {
        LoggingEnabled = enabled;
        return this;
    }
}
