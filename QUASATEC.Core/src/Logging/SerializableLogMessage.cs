/*
 * Wraps a log detail with a local timestamp and a user name for JSON output. When the current HTTP
 * user is authenticated, the name comes from their user-name claim. Otherwise it comes from a
 * userName property on a logged parameter object, and failing both, from a fixed fallback text.
 * Services are read from the static ServiceTools provider.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using QUASATEC.Core.Security.Extensions;
using QUASATEC.Core.Utilities;

namespace QUASATEC.Core.Logging
{
    [Serializable]
    public class SerializableLogMessage
    {
        public SerializableLogMessage(LogDetail logDetail)
        {
            var accessor =
                ServiceTools.ServiceProvider.GetService<IHttpContextAccessor>();

            var isAuthenticated = accessor.HttpContext?.User.Identity?.IsAuthenticated ??
                         false;
            var userName = "Bilinmeyen veya giriş yapmayan kullanıcı";
            if (isAuthenticated == true)
            {
                userName = accessor.HttpContext.User.Claims
                            .FirstOrDefault(x => x.Type == CustomClaimTypes.UserName)
                            ?.Value! ?? "Bilinmeyen veya giriş yapmayan kullanıcı";
            }
            else if (logDetail.LogParameters?.Count > 0)
            {

                // Scans the runtime types of the class-valued parameters for a property named
                // userName in any letter case and takes the first one found. It reads that
                // property from the first parameter that is an instance of the property's
                // declaring type, and a null value falls back to the default text. For example, a
                // parameter object with UserName "demo" gives "demo".
                userName = (logDetail.LogParameters
                                    .Select(x => x.Value?.GetType())
                                    .Where(t => t is { IsClass: true })
                                    .SelectMany(t => t!.GetProperties())
                                    .FirstOrDefault(p =>
                                        p.Name.Equals("userName", StringComparison.OrdinalIgnoreCase)) is { } property
                                ? property.GetValue(logDetail.LogParameters
                                    .First(x => property.DeclaringType!.IsInstanceOfType(x.Value)).Value)?.ToString()
                                : null) ?? "Bilinmeyen veya giriş yapmayan kullanıcı";
            }

            this.Message = logDetail;
            this.AddedDateTime = DateTime.Now;
            this.UserName = userName;
        }

        /// <summary>
        /// Because this is typed as object, Newtonsoft writes the runtime type's properties, such
        /// as ExceptionMessage.
        /// </summary>
        public object Message { get; set; }
        public DateTime AddedDateTime { get; set; }
        public string UserName { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
