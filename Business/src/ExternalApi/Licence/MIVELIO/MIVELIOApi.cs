/*
 * Fetches licence module data for a tax number from the configured licence service. It caches the
 * result in static state on AppStatic, so calls within ten days of the last successful check skip
 * the network.
 */
using System.Net.Http.Json;
using Business.ExternalApi.Time;
using Domain.Aldara.Constants;
using QUASATEC.Core.Exceptions.CustomExceptions;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;

namespace Business.ExternalApi.Licence.MIVELIO;
public sealed class MIVELIOApi : ILicenceApi, IExternalApi
{
    private HttpClient _httpClient;
    private readonly string _domain;
    public MIVELIOApi(HttpClient httpClient, ITimeApi timeApi, IConfiguration configuration)
    {
        this._httpClient = httpClient;
        _domain = configuration.GetValue<string>("LicenceApiUrl") ?? "http://portal.vendor.example:2022";
    }

    public async Task<LicenceResponse> GetModule(string taxNumber)
    {
        DateTime time = DateTime.Now;
        Console.WriteLine(time);
        // The cache is used while LastModuleControl plus ten days is not before today's date. A
        // check made on the 1st therefore serves cached data through the 11th.
        if (AppStatic.LastLicenceData != null && AppStatic.LastModuleControl.AddDays(10) >= time.Date)
            return AppStatic.LastLicenceData;

        string apiUrl = _domain + "/Licence/ModuleControl";

        var response = await _httpClient.PostAsJsonAsync(apiUrl, taxNumber);
        string content = await response.Content.ReadAsStringAsync();

        // The body is parsed before the status check so that a failed call can raise the service's
        // own Message.
        var result = JsonConvert.DeserializeObject<LicenceResponse>(content);
        if (!response.IsSuccessStatusCode)
            throw new BusinessException(result.Message);
        
        AppStatic.LastModuleControl = DateTime.Now.Date;
        AppStatic.LastLicenceData = result;
        return result;
    }
}
