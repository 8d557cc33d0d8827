/*
 * Generates and checks TOTP secrets with the OtpNet library, returning completed tasks.
 */
using OtpNet;

namespace QUASATEC.Core.Security.OtpAuthenticator.OtpNet;

public class OtpNetOtpAuthenticatorHelper : IOtpAuthenticatorHelper
{
    public Task<byte[]> GenerateSecretKey()
    {
        // 20 bytes are 160 bits, a multiple of five, so the Base32 round trip returns the same
        // bytes.
        var secretKey = KeyGeneration.GenerateRandomKey(20);
        var secretKeyBase32 = Base32Encoding.ToString(secretKey);
        var convertedSecretKey = Base32Encoding.ToBytes(secretKeyBase32);
        return Task.FromResult(convertedSecretKey);
    }

    public Task<string> ConvertSecretKeyToString(byte[] secretKey)
    {
        return Task.FromResult(Base32Encoding.ToString(secretKey));
    }

    public Task<bool> VerifyCode(byte[] secretKey, string code)
    {
        // Only the current time step's code matches, by exact string comparison, with no allowance
        // for adjacent steps or clock drift.
        var totp = new Totp(secretKey).ComputeTotp(DateTime.UtcNow);
        if (totp == code) return Task.FromResult(true);
        return Task.FromResult(false);
    }
}
