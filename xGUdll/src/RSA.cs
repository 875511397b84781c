/*
 * Wraps RSACryptoServiceProvider to generate key pairs, encrypt and decrypt, and sign and verify
 * UTF-8 text with SHA-1, passing keys around as XML strings. Each operation creates its own
 * provider of the requested size, imports the XML key and disposes the provider when done. The
 * text methods convert between UTF-8 strings and Base64 around the byte-level Encrypt and Decrypt.
 * Those two methods check their arguments first and use the shared padding flag.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace xGUdll {
    internal class RSA {
        /// <summary>
        /// publicKey holds only the public parameters, while publicAndPrivateKey also carries the
        /// private ones that Decrypt and SignData need.
        /// </summary>
        public static void GenerateKeys(int keySize, out string publicKey, out string publicAndPrivateKey) {
            using (var rsa = new RSACryptoServiceProvider(keySize)) {
                publicKey = rsa.ToXmlString(false);
                publicAndPrivateKey = rsa.ToXmlString(true);
            }
        }
        public static string EncryptText(string text, int keySize, string publicKeyXml){
            var encrypted = Encrypt(Encoding.UTF8.GetBytes(text), keySize, publicKeyXml);
            return Convert.ToBase64String(encrypted);
        }
        public static bool VerifyData(string text, string signature, int keySize, string publicKeyXml) {
            // These argument checks throw, but a bad signature string returns false further down.
            if (text == null || text.Length == 0) throw new ArgumentException("Data are empty", "data");
            if (!IsKeySizeValid(keySize)) throw new ArgumentException("Key size is not valid", "keySize");
            if (String.IsNullOrEmpty(publicKeyXml)) throw new ArgumentException("Key is null or empty", "publicAndPrivateKeyXml");
            var data = new UTF8Encoding().GetBytes(text);   
            byte[] signBytes = null;

            // A signature that is not valid Base64 is logged and reported as a failed
            // verification, so callers treat it the same as a mismatch.
            try {
                signBytes = Convert.FromBase64String(signature);

            }catch(Exception ex){
                Log.write(1, "VerifyData", ex.Message);
                return false;
            }

            using (var rsa = new RSACryptoServiceProvider(keySize)) {
                rsa.FromXmlString(publicKeyXml);

                // The UTF-8 bytes are hashed with SHA-1 and checked against the imported public
                // key, so a signature only matches if SignData produced it with the same hash.
                return rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signBytes);
            }
        }
        public static string SignData(string data, int keySize, string publicAndPrivateKeyXml) {
            var dataBytes = new UTF8Encoding().GetBytes(data);

            using (var rsa = new RSACryptoServiceProvider(keySize)) {
                rsa.FromXmlString(publicAndPrivateKeyXml);

                // Signing needs the private parameters in the imported XML.
                byte[] sign = rsa.SignData(dataBytes, new SHA1CryptoServiceProvider());

                return Convert.ToBase64String(sign);
            }
        }

        public static byte[] Encrypt(byte[] data, int keySize, string publicKeyXml) {
            if (data == null || data.Length == 0) throw new ArgumentException("Data are empty", "data");
            // The length limit comes from keySize before keySize itself is validated, so an
            // invalid size can still produce the length error first.
            int maxLength = GetMaxDataLength(keySize);
            if (data.Length > maxLength) throw new ArgumentException(String.Format("Maximum data length is {0}", maxLength), "data");
            if (!IsKeySizeValid(keySize)) throw new ArgumentException("Key size is not valid", "keySize");
            if (String.IsNullOrEmpty(publicKeyXml)) throw new ArgumentException("Key is null or empty", "publicKeyXml");

            using (var provider = new RSACryptoServiceProvider(keySize)) {
                provider.FromXmlString(publicKeyXml);
                return provider.Encrypt(data, _optimalAsymmetricEncryptionPadding);
            }
        }
        public static string DecryptText(string text, int keySize, string publicAndPrivateKeyXml) {
            // The input is the Base64 ciphertext that EncryptText returns.
            var decrypted = Decrypt(Convert.FromBase64String(text), keySize, publicAndPrivateKeyXml);
            return Encoding.UTF8.GetString(decrypted);
        }
        public static byte[] Decrypt(byte[] data, int keySize, string publicAndPrivateKeyXml) {
            if (data == null || data.Length == 0) throw new ArgumentException("Data are empty", "data");
            if (!IsKeySizeValid(keySize)) throw new ArgumentException("Key size is not valid", "keySize");
            if (String.IsNullOrEmpty(publicAndPrivateKeyXml)) throw new ArgumentException("Key is null or empty", "publicAndPrivateKeyXml");
            using (var provider = new RSACryptoServiceProvider(keySize)) {
                provider.FromXmlString(publicAndPrivateKeyXml);
                return provider.Decrypt(data, _optimalAsymmetricEncryptionPadding);
            }
        }
        public static int GetMaxDataLength(int keySize) {
            if (_optimalAsymmetricEncryptionPadding) {
                // For keySize 2048 with the flag off: (2048 - 384) / 8 + 37 = 208 + 37 = 245
                // bytes. With the flag on the same size gives 208 + 7 = 215.
                return ((keySize - 384) / 8) + 7;
            }
            return ((keySize - 384) / 8) + 37;
        }
        public static bool IsKeySizeValid(int keySize) {
            // 2048 passes. 1020 fails because 1020 % 8 is 4, and 32768 is above the upper bound.
            return (keySize >= 384 && keySize <= 16384 && keySize % 8 == 0);
        }
        /// <summary>
        /// The flag is static and is read by Encrypt, Decrypt and GetMaxDataLength. At false,
        /// Encrypt and Decrypt use PKCS#1 v1.5 padding and the larger length limit.
        /// </summary>
        static bool _optimalAsymmetricEncryptionPadding = false;

    }
}
