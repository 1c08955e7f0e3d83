/*
 * Turns a string into Base64 Triple DES ciphertext and back. The key is derived on every call as
 * the MD5 hash of the INIT constant's ASCII bytes. Each static method builds its own hash and
 * cipher objects, and the two share no state. As a result, decrypt returns the input to Encrypt
 * unchanged for ASCII text, while Encoding.ASCII turns any other character into '?' before
 * encryption.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace myDesktop_Online
{
    public class Encryption
    {
        private const string INIT = "ENCRYPTION_KEY_PLACEHOLDER";

        private Encryption() { }

        public static string Encrypt(string original)
        {
            String final;
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            // MD5 gives 16 bytes, which is a key length Triple DES accepts.
            byte[] TDESKey = MD5.ComputeHash(Encoding.ASCII.GetBytes(INIT));

            MD5 = null;

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            // Make the key the MD5 of Init
            des.Key = TDESKey;

            // Use ECB
            des.Mode = System.Security.Cryptography.CipherMode.ECB;


            byte[] buffer = Encoding.ASCII.GetBytes(original);

            // Default padding rounds the input up to whole 8-byte blocks, so 5 input bytes become
            // 8 cipher bytes, or 12 Base64 characters.
            final = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(buffer, 0, buffer.Length));
            des = null; 
            return final;
        }

        public static string decrypt(string encrypted)
        {
            String final;
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            byte[] TDESKey = MD5.ComputeHash(Encoding.ASCII.GetBytes(INIT));

            MD5 = null;

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            // Make the key the MD5 of Init
            des.Key = TDESKey;

            // Use ECB
            des.Mode = System.Security.Cryptography.CipherMode.ECB;


            // Input that is not valid Base64 throws FormatException here.
            byte[] buffer = Convert.FromBase64String(encrypted);


            final = Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(buffer, 0, buffer.Length));
            des = null;
            return final;
        }
    }
}
