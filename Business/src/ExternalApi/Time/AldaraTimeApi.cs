/*
 * Reads the current Istanbul time from a key-protected time-zone service and returns the DateTime
 * field of its JSON reply. A non-success status throws HttpRequestException.
 */
using Newtonsoft.Json;

namespace Business.ExternalApi.Time;
public sealed class AldaraTimeApi : ITimeApi, IExternalApi
{
    private HttpClient _httpClient;
    public AldaraTimeApi(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<DateTime> GetTime()
    {
        string apiKey = "<TIME_API_KEY>";
        string apiUrl = "http://timezoneapi.vendor.example:8705/api/TimeZone/Europe%2FIstanbul";
        // Default headers live on the injected HttpClient. Clearing them first avoids adding
        // X-API-Key twice on repeated calls, but it also removes any other defaults set there.
        _httpClient.DefaultRequestHeaders.Clear();
        _httpClient.DefaultRequestHeaders.Add("X-API-Key", apiKey);
        HttpResponseMessage response = await _httpClient.GetAsync(apiUrl);
        response.EnsureSuccessStatusCode();

        string content = await response.Content.ReadAsStringAsync();
        AldaraTimeApiModel result = JsonConvert.DeserializeObject<AldaraTimeApiModel>(content);
        return result.DateTime;
    }
}
