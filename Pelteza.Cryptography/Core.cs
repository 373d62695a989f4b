/*
 * Encryption and decryption both build the cipher through CreateAes, so the same password and the
 * salt stored in the buffer always rebuild the same key. The salt and IV are read back at fixed
 * offsets, and nothing else about the format is stored. Changing SaltSize, KeySize or Iterations
 * makes buffers written earlier unreadable. A null password throws ArgumentNullException from
 * Convertor.ToUnsecureString before any cipher work.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;

using Pelteza.Helper;

namespace Pelteza.Cryptography
{
    /// <summary>
    /// Password-based encryption of byte buffers: AES-256 in CBC mode with a key derived from the
    /// password by PBKDF2 over a random salt. The output is salt, IV, then the cipher text, so
    /// DecryptBytes needs only the buffer and the password. A wrong password fails on padding.
    /// </summary>
    public class Core
    {
        private const int SaltSize = 16;
        private const int KeySize = 32;
        private const int Iterations = 10000;

        public static byte[] EncryptBytes(byte[] data, SecureString password, EncryptParameters parameters)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            using (Aes aes = CreateAes(password, salt))
            {
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(salt, 0, salt.Length);
                    output.Write(aes.IV, 0, aes.IV.Length);
                    // The CryptoStream must be disposed before ToArray, because disposing writes
                    // the final padded block. For example, 100 bytes of data give 16 salt, 16 IV
                    // and 112 cipher bytes, 144 in all.
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(data, 0, data.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        public static byte[] DecryptBytes(byte[] data, SecureString password, EncryptParameters parameters)
        {
            byte[] salt = new byte[SaltSize];
            // A buffer shorter than the salt makes Array.Copy throw.
            Array.Copy(data, salt, SaltSize);
            using (Aes aes = CreateAes(password, salt))
            {
                // AES has a 128-bit block, so the IV is 16 bytes and the cipher text starts at
                // offset 32.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                }
            }
        }

        private static Aes CreateAes(SecureString password, byte[] salt)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // This constructor uses HMAC-SHA1. The returned Aes is disposed by the caller's using
            // block.
            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(Convertor.ToUnsecureString(password), salt, Iterations))
            {
                aes.Key = keyBytes.GetBytes(KeySize);
            }
            return aes;
        }
    }
}
