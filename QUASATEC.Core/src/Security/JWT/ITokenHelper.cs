using System.Security.Claims;
using QUASATEC.Core.Security.Entities;

namespace QUASATEC.Core.Security.JWT;

public interface ITokenHelper
{
    AccessToken CreateToken(User user, IList<OperationClaim> operationClaims, string name = "",
        string email = "", ICollection<Claim>? claims = null);

    /// <summary>
    /// Fills the given token for the user: owner, a new random value, creation time, expiry and the
    /// requesting IP address.
    /// </summary>
    void CreateRefreshToken(RefreshToken refreshToken, User user, string ipAddress);
}
