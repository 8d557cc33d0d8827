/*
 * Trims a user's permissions to what the cached licence allows. ModuleControl reads the shared
 * static LastLicenceData, which must be set before it is called, and replaces the user's claim and
 * screen lists in place with filtered copies.
 */
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Exceptions.CustomExceptions;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;

namespace Domain.Aldara.Constants
{
    public sealed class AppStatic 
    {
        public static DateTime LastModuleControl { get; set; } //extension activation
        public static LicenceResponse LastLicenceData { get; set; } //extension activation

        public static void ModuleControl(User user)
        {
            if (LastLicenceData == null || !LastLicenceData.Status)
                throw new AuthenticationException();
            // The user is left unchanged only when both lists are exactly "ALL".
            if (LastLicenceData.Data.Screens == "ALL" && LastLicenceData.Data.OperationClaims == "ALL")
                return;
            // Example: OperationClaims "3,7" keeps a user's claims 3 and 7 and drops 5. An empty
            // string gives an empty array, which leaves the user no claims.
            var operationClaims = LastLicenceData.Data.OperationClaims.Split(',').Where(x => x.IsNotEmpty()).ToArray().Length>0 ? Array.ConvertAll(LastLicenceData.Data.OperationClaims.Split(','), int.Parse): Array.Empty<int>();
            var screens = LastLicenceData.Data.Screens.Split(',').Where(x => x.IsNotEmpty()).ToArray().Length>0 ? Array.ConvertAll(LastLicenceData.Data.Screens.Split(','), x => (ScreenId)Enum.Parse(typeof(ScreenId), x)):Array.Empty<ScreenId>();


            user.UserOperationClaims = user.UserOperationClaims.Where(x => operationClaims.Contains(x.OperationClaimId)).ToList();
            user.UserScreens = user.UserScreens.Where(x => screens.Contains(x.ScreenId)).ToList();
        }
    }
}
