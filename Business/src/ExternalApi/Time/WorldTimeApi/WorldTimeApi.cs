/*
 * Asks worldtimeapi.org for the current Istanbul time and returns the DateTime field of the
 * deserialized reply. A non-success status throws.
 */
using Newtonsoft.Json;

namespace Business.ExternalApi.Time.WorldTimeApi;
public sealed class WorldTimeApi : ITimeApi, IExternalApi
{
    private HttpClient _httpClient;
    public WorldTimeApi(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<DateTime> GetTime()
    {
        // Here the zone is a path segment with a plain slash, unlike the encoded %2F the other
        // time providers send.
        string apiUrl = "http://worldtimeapi.org/api/timezone/Europe/Istanbul";
        HttpResponseMessage response = await _httpClient.GetAsync(apiUrl);
        response.EnsureSuccessStatusCode();

        string content = await response.Content.ReadAsStringAsync();
        WorldTimeApiModel result = JsonConvert.DeserializeObject<WorldTimeApiModel>(content);
        return result.DateTime;
    }
}
