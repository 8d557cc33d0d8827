/*
 * Carries a licence check result: Status and the comma-separated Screens and OperationClaims text
 * are what AppStatic.ModuleControl reads.
 */
namespace Domain.Aldara.Constants
{
    public sealed class LicenceResponse
    {
        public LicenceData Data { get; set; }
        public bool Status { get; set; }
        public string Message { get; set; }
    }

    public sealed class LicenceData
    {
        public string Name { get; set; }
        public string Screens { get; set; }
        public string OperationClaims { get; set; }
    }
}
