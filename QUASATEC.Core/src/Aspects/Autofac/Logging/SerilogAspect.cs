/*
 * Logs each intercepted call before it runs. GetLogDetail builds a LogDetail from the declaring
 * type and method name plus one LogParameter per argument. OnBefore wraps that LogDetail in
 * SerializableLogMessage and writes it at Info level through a SerilogServiceBase created from the
 * type passed to the constructor.
 */
using Castle.DynamicProxy;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Logging;
using QUASATEC.Core.Logging.Serilog;

namespace QUASATEC.Core.Aspects.Autofac.Logging;

public sealed class SerilogAspect : MethodInterception
{
    private readonly SerilogServiceBase _serilogService;

    private readonly string[] _hidePropertyName;

    public SerilogAspect(Type loggerService, params string[] hidePropertyName)
    {
        // Only the direct base type is checked, so a logger that derives from SerilogServiceBase
        // through an intermediate class is rejected.
        if (loggerService.BaseType != typeof(SerilogServiceBase))
            throw new System.Exception("Yanlış logger tipi");

        // The logger type needs a public parameterless constructor for Activator.CreateInstance to
        // build it.
        _serilogService = (SerilogServiceBase)Activator.CreateInstance(loggerService);
        _hidePropertyName = hidePropertyName;
    }

    protected override void OnBefore(IInvocation invocation)
    {
        var logDetail = GetLogDetail(invocation);

        _serilogService.Info(new SerializableLogMessage(logDetail).ToString());
    }

    private LogDetail GetLogDetail(IInvocation invocation)
    {
        var logParameters = new List<LogParameter>();

        // Parameter names are read from the concrete method by the same index as Arguments. A null
        // argument is recorded with the type name "Null", and its value goes through
        // PropertyValueHide with the configured names.
        for (var i = 0; i < invocation.Arguments.Length; i++)
            logParameters.Add(new LogParameter
            {
                Name = invocation.GetConcreteMethod().GetParameters()[i].Name,
                Value = PropertyInterception.PropertyValueHide(invocation, i, _hidePropertyName),
                Type = invocation.Arguments[i]?.GetType().Name ?? "Null"
            });

        return new LogDetail
        {
            MethodName = $"{invocation.Method.DeclaringType}.{invocation.Method.Name}",
            LogParameters = logParameters
        };
    }
}
