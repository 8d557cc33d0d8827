/*
 * Trims the public string instance properties of an object in place and then validates it with a
 * FluentValidation validator. On failure it throws the project's ValidationException, whose
 * message lists each error.
 */
using System.Collections.Concurrent;
using System.Reflection;
using FluentValidation;
using QUASATEC.Core.Exceptions.CustomExceptions;
using ValidationException = QUASATEC.Core.Exceptions.CustomExceptions.ValidationException;

namespace QUASATEC.Core.Aspects.Autofac.Validation;

public static class ValidationTool
{
    // Temiz kodlama açısından reflection kullanımı daha yavaş kod için performans problemini önlemek için tutuluyormuş.
    private static readonly ConcurrentDictionary<Type, IEnumerable<PropertyInfo>> _propertyCache = new();

    public static void Validate(IValidator validator, object entity)
    {
        // Trimming runs first, so the rules see trimmed values and the caller's object keeps them.
        TrimStringProperties(entity);
        var context = new ValidationContext<object>(entity);
        var result = validator.Validate(context);
        if (!result.IsValid)
        {
            var message = "";
            // For example, errors "Name required" and "Age invalid" give "- Name required" and "-
            // Age invalid" on separate lines, each followed by a newline.
            foreach (var error in result.Errors) message += "- " + error.ErrorMessage + Environment.NewLine;

            throw new ValidationException(message);
        }
    }

    private static void TrimStringProperties(object entity)
    {
        // A null entity skips trimming, but it is still handed to the validator.
        if (entity == null) return;

        var type = entity.GetType();
        var properties = Enumerable.Empty<PropertyInfo>();
        if (_propertyCache.TryGetValue(type, out var cachedProperties))
        {
            properties = cachedProperties;
        }
        else
        {
            // A property is kept only when its type name equals "String", ignoring case.
            properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.PropertyType.Name.Equals(nameof(String), StringComparison.OrdinalIgnoreCase));
            // If two threads fill the same type at once, TryAdd keeps the first entry.
            _propertyCache.TryAdd(type, properties);
        }

        foreach (var propertyInfo in properties)
        {
            var value = (string)propertyInfo.GetValue(entity);
            // Null values are left as they are.
            if (value != null) propertyInfo.SetValue(entity, value.Trim());
        }
    }
}
