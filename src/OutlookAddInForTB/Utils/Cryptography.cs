/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, returning Base64 text. Both methods
 * rebuild the same key and IV from the constants below, so text from Encrypt can only be read back
 * by Decrypt while every constant stays unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OutlookAddInForTB.Utils
{
    public class Cryptography
    {

        /// <summary>
        /// Changing any of these values makes every string encrypted earlier fail to decrypt or
        /// decrypt to garbage.
        /// </summary>
        private const string PassPhrase = "<PASS_PHRASE>";          // can be any string
        private const string SaltValue = "<SALT_VALUE>";            // can be any string
        private const string HashAlgorithm = "SHA1";                // can be "MD5"
        private const int PasswordIterations = 2;                  // can be any number
        private const string InitVector = "IV_PLACEHOLDER16"; // must be 16 bytes
        private const int KeySize = 256;                            // can be 192 or 128

        /// <summary>
        /// A null plainText fails when it is converted to bytes; an empty string still yields one
        /// full padded block of ciphertext.
        /// </summary>
        public static string Encrypt(string plainText)
        {

            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(SaltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(PassPhrase, saltValueBytes, HashAlgorithm, PasswordIterations);
            // KeySize / 8 turns 256 bits into a 32-byte key taken from the password-derived byte
            // stream.
            byte[] keyBytes = password.GetBytes(KeySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform Encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // Writes the final padded block; without it the last block is missing from
            // memoryStream and Decrypt fails.
            cryptoStream.FlushFinalBlock();
            byte[] cipherTextBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            string cipherText = Convert.ToBase64String(cipherTextBytes);
            return cipherText;

        }
        /// <summary>
        /// Input that is not valid Base64 throws FormatException before any decryption is
        /// attempted.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(SaltValue);
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(PassPhrase, saltValueBytes, HashAlgorithm, PasswordIterations);
            byte[] keyBytes = password.GetBytes(KeySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform Decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);
            // Padding only makes ciphertext longer, so a buffer the size of the ciphertext always
            // holds the plaintext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();
            // Only decryptedByteCount bytes are decoded, which drops the unused zero bytes left at
            // the end of the buffer.
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            return plainText;
        }

    }

}
