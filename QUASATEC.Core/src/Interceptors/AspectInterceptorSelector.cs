/*
 * Builds the interceptor list for each proxied method call from attributes: those on the target
 * type, inherited ones included, then the global attributes given at construction, then those on
 * the matching method, all sorted by Priority.
 */
using Castle.DynamicProxy;
using System.Reflection;

namespace QUASATEC.Core.Interceptors
{
    public class AspectInterceptorSelector : IInterceptorSelector
    {
        private readonly MethodInterceptionBaseAttribute[] _globalAttributes;

        public AspectInterceptorSelector(params MethodInterceptionBaseAttribute[] globalAttributes)
        {
            _globalAttributes = globalAttributes;
        }
        public IInterceptor[] SelectInterceptors(Type type, MethodInfo method, IInterceptor[] interceptors)
        {
            var classAttributes = type.GetCustomAttributes<MethodInterceptionBaseAttribute>(true).ToList();

            foreach (var methodInterceptionBaseAttribute in _globalAttributes)
            {
                classAttributes.Add(methodInterceptionBaseAttribute);
            }

            // The method is looked up by name and parameter types on the type itself, so the
            // attributes of the overload called are included.
            var methodAttributes = type.GetMethod(method.Name, method.GetParameters().Select(p => p.ParameterType).ToArray())
                ?.GetCustomAttributes<MethodInterceptionBaseAttribute>(true);

            // This is null when no public method on the type matches that name and signature, so
            // only type-level and global attributes apply.
            if (methodAttributes != null)
                classAttributes.AddRange(methodAttributes);

            // OrderBy is stable, so equal priorities keep the type, global, method order.
            return classAttributes.OrderBy(x => x.Priority).ToArray();

        }
    }
}
