/*
 * Hashes passwords with HMAC-SHA512, using the HMAC key as salt; the salt returned by
 * CreatePasswordHash must be stored for VerifyPasswordHash.
 */
using System.Security.Cryptography;
using System.Text;

namespace QUASATEC.Core.Security.HashingHelper;

public class HashingHelper
{
    public static void CreatePasswordHash(string password, out byte[] passwordHash, out byte[] passwordSalt)
    {
        using var hmac = new HMACSHA512();
        // A parameterless HMACSHA512 generates a random 128-byte key.
        passwordSalt = hmac.Key;
        passwordHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(password));
    }

    public static bool VerifyPasswordHash(string password, byte[] passwordHash, byte[] passwordSalt)
    {
        using var hmac = new HMACSHA512(passwordSalt);
        var computedHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(password));
        return computedHash.SequenceEqual(passwordHash);
    }
}
