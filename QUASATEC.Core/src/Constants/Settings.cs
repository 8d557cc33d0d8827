using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QUASATEC.Core.Constants;

public static class Settings
{
    /// <summary>
    /// Used for error response bodies: camelCase names, nulls left out, loops not followed.
    /// </summary>
    public static JsonSerializerSettings DefaultJsonSetting { get; } = new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(),
        NullValueHandling = NullValueHandling.Ignore,
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
    };
}
