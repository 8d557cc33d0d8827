/*
 * Provides RSA encryption and decryption with OAEP SHA-256 padding. Keys and ciphertext are passed
 * as Base64 strings. Keys use the SubjectPublicKeyInfo format (public) and the PKCS#8 format
 * (private), which are the formats GenerateKeysRsa exports.
 */
using System.Security.Cryptography;
using System.Text;
using QUASATEC.Core.Exceptions.CustomExceptions;

namespace QUASATEC.Core.Utilities;

public static class CryptographyTools
{
    public static string EncryptRsa(string plainText, string publicKey)
    {
        using var rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
        var data = new UTF8Encoding().GetBytes(plainText);
        // OAEP SHA-256 limits the plaintext to the key size in bytes minus 66. For a 2048-bit key
        // that is 256 - 66 = 190 UTF-8 bytes; longer input throws CryptographicException.
        return Convert.ToBase64String(rsa.Encrypt(data, RSAEncryptionPadding.OaepSHA256));
    }

    public static string DecryptRsa(string encrypted, string privateKey)
    {
        using var rsa = RSA.Create();
        rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(privateKey), out _);
        // Decoded Base64 is always shorter than its text, so this buffer is large enough. For
        // example, 344 characters decode to 256 bytes.
        var encryptBuffer = new byte[encrypted.Length];
        if (!Convert.TryFromBase64String(encrypted , encryptBuffer, out var bytesWritten))
            throw new ValidationException("Şifrelenmiş metin yanlış.");
        // Trims the buffer to the bytes actually decoded, because Decrypt needs exactly the
        // ciphertext length.
        var data = new byte[bytesWritten];
        Array.Copy(encryptBuffer, data, bytesWritten);
        var decryptedData = rsa.Decrypt(data, RSAEncryptionPadding.OaepSHA256);
        return new UTF8Encoding().GetString(decryptedData);
    }

    public static string GenerateKeysRsa()
    {
        using var rsa = RSA.Create();
        var privateKey =  Convert.ToBase64String(rsa.ExportPkcs8PrivateKey());
        var publicKey =  Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
        // Both keys come back in one labelled string, so a caller must split out each Base64 part
        // before using it with the methods above.
        return $"Public Key: {publicKey}\nPrivate Key: {privateKey}";
    }
}
