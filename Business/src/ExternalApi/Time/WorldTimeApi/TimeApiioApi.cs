/*
 * Queries timeapi.io for the current Istanbul time and returns the DateTime field of the
 * deserialized JSON reply. It throws if the status is not a success.
 */
using Newtonsoft.Json;

namespace Business.ExternalApi.Time.WorldTimeApi;
public sealed class TimeApiioApi : ITimeApi, IExternalApi
{
    private HttpClient _httpClient;
    public TimeApiioApi(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<DateTime> GetTime()
    {
        string apiUrl = "https://timeapi.io/api/time/current/zone?timeZone=Europe%2FIstanbul";
        HttpResponseMessage response = await _httpClient.GetAsync(apiUrl);
        response.EnsureSuccessStatusCode();

        string content = await response.Content.ReadAsStringAsync();
        // Newtonsoft fills TimeApiioApiModel from the reply text, and only its DateTime value is
        // returned.
        TimeApiioApiModel result = JsonConvert.DeserializeObject<TimeApiioApiModel>(content);
        return result.DateTime;
    }
}
