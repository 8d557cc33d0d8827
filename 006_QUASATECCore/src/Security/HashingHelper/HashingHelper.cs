using System.Security.Cryptography;
using System.Text;

namespace QUASATEC.Core.Security.HashingHelper;

public class HashingHelper
{
    public static void CreatePasswordHash(string password, out byte[] passwordHash, out byte[] passwordSalt)
    {
        using var Hmac = new HMACSHA512();
        passwordSalt = Hmac.Key;
        passwordHash = Hmac.ComputeHash(Encoding.UTF8.GetBytes(password));
    }

    public static bool VerifyPasswordHash(string password, byte[] passwordHash, byte[] passwordSalt)
    {
        using var Hmac = new HMACSHA512(passwordSalt);
        var computedHash = Hmac.ComputeHash(Encoding.UTF8.GetBytes(password));
        return computedHash.SequenceEqual(passwordHash);
    }
}
