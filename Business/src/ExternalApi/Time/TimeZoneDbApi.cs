/*
 * Gets the current Istanbul time from TimeZoneDB and returns the DateTime field of the JSON reply.
 * The key, output format and zone all travel in the query string.
 */
using Newtonsoft.Json;

namespace Business.ExternalApi.Time;
public sealed class TimeZoneDbApi : ITimeApi, IExternalApi
{
    private HttpClient _httpClient;
    public TimeZoneDbApi(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<DateTime> GetTime()
    {
        string apiUrl = $"https://api.timezonedb.com/v2.1/get-time-zone?key=<TIMEZONEDB_API_KEY>&format=json&by=zone&zone=Europe%2FIstanbul";

        HttpResponseMessage response = await _httpClient.GetAsync(apiUrl);
        // A non-success status throws HttpRequestException here, before the body is read or
        // parsed.
        response.EnsureSuccessStatusCode();

        string content = await response.Content.ReadAsStringAsync();
        TimeZoneDbApiModel result = JsonConvert.DeserializeObject<TimeZoneDbApiModel>(content);
        return result.DateTime;
    }
}
