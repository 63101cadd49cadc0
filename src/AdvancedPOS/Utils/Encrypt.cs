/*
 * Turns a password into the Base64 form of the SHA-256 hash of its UTF-8 bytes, always 44
 * characters; a null password throws.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AdvancedPOS.Utils
{
    /// <summary>The stored form of a user's password (rx_user.Pass).</summary>
    public static class Encrypt
    {
        public static string encryptPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }
    }
}
