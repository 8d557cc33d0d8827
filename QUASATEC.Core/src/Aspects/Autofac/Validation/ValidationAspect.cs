using Castle.DynamicProxy;
using FluentValidation;
using QUASATEC.Core.Interceptors;

namespace QUASATEC.Core.Aspects.Autofac.Validation;

/// <summary>
/// Validates, before the method runs, every argument of the type the validator is written for.
/// A failure throws the project's ValidationException (400) listing every message.
/// </summary>
public sealed class ValidationAspect : MethodInterception
{
    private readonly Type _validatorType;
    private readonly Type _entityType;

    public ValidationAspect(Type validatorType)
    {
        if (!typeof(IValidator).IsAssignableFrom(validatorType))
            throw new System.Exception("Bu bir doğrulama sınıfı değil.");

        _validatorType = validatorType;
        _entityType = validatorType.GetInterfaces()
            .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IValidator<>))
            .GetGenericArguments()[0];
    }

    protected override void OnBefore(IInvocation invocation)
    {
        var entities = invocation.Arguments.Where(x => x != null && _entityType.IsInstanceOfType(x)).ToList();
        if (entities.Count == 0)
            return;

        var validator = (IValidator)Activator.CreateInstance(_validatorType);
        foreach (var entity in entities)
            ValidationTool.Validate(validator, entity);
    }
}
