/*
 * Declares an external API that asynchronously fetches a LicenceResponse for a tax number.
 */
using Domain.Aldara.Constants;

namespace Business.ExternalApi.Licence;

public interface ILicenceApi : IExternalApi
{
    Task<LicenceResponse> GetModule(string taxNumber);
}
