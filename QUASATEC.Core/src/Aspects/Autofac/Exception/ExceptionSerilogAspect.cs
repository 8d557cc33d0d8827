/*
 * When an intercepted call throws, pairs each argument's parameter name with its value (hidden
 * names masked by PropertyInterception) and its runtime type name, adds the declaring type with
 * the method name and the exception message, and writes this record as an error through a Serilog
 * service built from the constructor's logger type.
 */
using Castle.DynamicProxy;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Logging;
using QUASATEC.Core.Logging.Serilog;

namespace QUASATEC.Core.Aspects.Autofac.Exception;

/// <summary>
/// Logs a failing call with its arguments (hidden names masked) and the exception message, then
/// lets the exception go on to the caller.
/// </summary>
public sealed class ExceptionSerilogAspect : MethodInterception
{
    private readonly SerilogServiceBase _serilogService;
    private readonly string[] _hidePropertyName;

    public ExceptionSerilogAspect(Type loggerService, params string[] hidePropertyName)
    {
        // Only a type whose direct base class is SerilogServiceBase passes, and the next step
        // needs it to have a public parameterless constructor.
        if (loggerService.BaseType != typeof(SerilogServiceBase))
            throw new System.Exception("Yanlış logger tipi");

        _serilogService = (SerilogServiceBase)Activator.CreateInstance(loggerService);
        _hidePropertyName = hidePropertyName;
    }

    protected override void OnException(IInvocation invocation, System.Exception e)
    {
        var logParameters = new List<LogParameter>();
        var parameters = invocation.Method.GetParameters();
        for (var i = 0; i < invocation.Arguments.Length; i++)
            logParameters.Add(new LogParameter
            {
                Name = parameters[i].Name,
                Value = PropertyInterception.PropertyValueHide(invocation, i, _hidePropertyName),
                Type = invocation.Arguments[i]?.GetType().Name ?? "Null"
            });

        // Only one level of inner exception is read: a message "Save failed" with inner "Timeout"
        // gives "Save failed Inner: Timeout".
        var logDetail = new LogDetailWithException
        {
            MethodName = $"{invocation.Method.DeclaringType}.{invocation.Method.Name}",
            LogParameters = logParameters,
            ExceptionMessage = e.InnerException == null ? e.Message : $"{e.Message} Inner: {e.InnerException.Message}"
        };

        _serilogService.Error(new SerializableLogMessage(logDetail).ToString());
    }
}
